/*
 * Opens the top banner and puts the given text in it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopNotification : MonoBehaviour
{
	public Text TxtMesaj;

	public void AddNotification (string text)
	{
		gameObject.SetActive (true);
		TxtMesaj.text = text;
	}
}
