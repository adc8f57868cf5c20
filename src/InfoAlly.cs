/*
 * Opens an alliance's page with its name, description and one row per member. Both message types
 * go through Goster, and only the private one shows the controls.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An alliance's page; its controls show only on the user's own alliance.
/// </summary>
public class InfoAlly : MonoBehaviour
{
	public Text TxtIsim;
	public Text TxtAciklama;
	public GameObject kontroller;
	public GameObject SatirPrefab;
	public Transform list;

	private WarPool pool;

	public void ShowPrivate (myAllPageFull a)
	{
		Goster (a.name, a.aciklama, a.uyeler, true);
	}

	public void ShowPublic (foreignForpageFull a)
	{
		Goster (a.name, a.aciklama, a.uyeler, false);
	}

	void Goster (string isim, string aciklama, string[] uyeler, bool kendi)
	{
		gameObject.SetActive (true);
		TxtIsim.text = isim;
		TxtAciklama.text = aciklama;
		kontroller.SetActive (kendi);
		// pool is null before rows were first made; emptying it keeps a new opening from adding to
		// the last list.
		if (pool != null) {
			pool.RemoveAll ();
		}
		foreach (string uye in uyeler) {
			StatInfo.Satir (ref pool, SatirPrefab, list, uye);
		}
	}
}
