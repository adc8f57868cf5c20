using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu window: a title and content groups, one shown at a time.
/// </summary>
public class MenuPrefab : MonoBehaviour
{
	public Text TxtBaslik;
	public GameObject[] Gruplar;
	public BilgiObjeGrubu KislaObjeGrubu;

	private int _tip;

	/// <summary>
	/// Shows the content group of that index and hides the others; 1 is the build list.
	/// </summary>
	public int Tip {
		get {
			return _tip;
		}
		set {
			_tip = value;
			for (int i = 0; i < Gruplar.Length; i++) {
				Gruplar [i].SetActive (i == value);
			}
		}
	}

	/// <summary>
	/// Shows that building's image and the soldiers of the selected city in the barracks' info.
	/// </summary>
	public void askerbar (I.Buildings bu)
	{
		KislaObjeGrubu.Simge.sprite = UIManager.instance.Building_Images [(int)bu];
		int[] soldiers = City.cities [User.me.selectedCity].soldiers;
		string metin = string.Empty;
		for (int i = 0; i < soldiers.Length; i++) {
			if (soldiers [i] > 0) {
				metin += Lang.l ("bn" + (i + 100)) + ": " + soldiers [i] + "\n";
			}
		}
		KislaObjeGrubu.TxtAciklama.text = metin;
	}

	public void close ()
	{
		gameObject.SetActive (false);
	}
}
