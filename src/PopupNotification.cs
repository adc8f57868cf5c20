/*
 * Opens the warning window with Lang's "error" text for a code; an unknown code shows its key.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The warning window.
/// </summary>
public class PopupNotification : MonoBehaviour
{
	public Text TxtMesaj;

	public void ShowWarning (int code)
	{
		gameObject.SetActive (true);
		TxtMesaj.text = Lang.l ("error" + code);
	}
}
