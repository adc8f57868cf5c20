using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The private-message form.
/// </summary>
public class PrivateMessage : MonoBehaviour
{
	public Text txtKime;
	public string uidKime;

	public void SelectUserMsg ()
	{
		gameObject.SetActive (true);
	}
}
