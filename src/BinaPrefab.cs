/*
 * Drives one building slot in the city view. The Tip value picks which building or construction
 * visual is shown. A click does one of three things: it opens the build list for an empty slot,
 * sends a resource collection request, or opens the bottom menu for the building in the slot. The
 * slot index comes from the GameObject's name, and the last chosen slot and type are kept in
 * static fields shared by every slot.
 */
using UnityEngine;
using System.Collections.Generic;
using RalvaVel;
using UnityEngine.UI;


public class BinaPrefab : MonoBehaviour
{
	public GameObject[] Binalar;
	public GameObject[] BinaYapim;
	public GameObject producted;
	public GameObject food;
	public GameObject wood;
	public GameObject gold;
	public GameObject seviye;
	public Text TxtSeviye;
	public BinaGelisimGrup GelisimGrup;

	/// <summary>
	/// Slot index of the last clicked slot, parsed from its name and shared by every instance.
	/// </summary>
	public static int sonslot;
	public int _tip;

	public int Tip {
		get {
			return _tip;
		}
		set {
			_tip = value;
			// Every visual is hidden first, so at most one stays active after a set.
			foreach (GameObject item in Binalar) {
				item.SetActive (false);
			}

			foreach (GameObject item in BinaYapim) {
				item.SetActive (false);
			}

			// Non-negative values show Binalar[value]; negative values show BinaYapim at index
			// |value+1|, so -1 shows BinaYapim[0] and -3 shows BinaYapim[2].
			if (value >= 0) {
				Binalar [value].SetActive (true);
			} else {
				BinaYapim [Mathf.Abs (value + 1)].SetActive (true);
			}
		}
	}

	public void BtnBeniSec ()
	{
		// Tip -1 marks an empty slot, so the build list is opened for it.
		if (Tip == -1) {
			// The GameObject's name must be an integer slot index, or int.Parse throws.
			sonslot = int.Parse (name);
			UIManager.instance.MenuPrefab.Tip = 1;
			BinaListele ();
			UIManager.instance.MenuPrefab.gameObject.SetActive (true);
		} else if (producted != null && producted.activeInHierarchy) {
			Collect sd = new Collect ();
			sd.coord = User.me.selectedCity;
			sd.resourcesType = Tip;
			Processor.conn.Send (Collect.MsgId, sd);
		} else if (Tip >= 0) {
			sonslot = int.Parse (name);
			sontip = Tip;
			UIManager.instance._altmenu.TxtBaslik.text = Lang.l ("bn" + sontip);
			// The level is read from the selected city's levels, indexed by building type.
			UIManager.instance._altmenu.TxtSeviye.text = City.cities [User.me.selectedCity].cf.lev [sontip] + ". Seviye";
			UIManager.instance._altmenu.gameObject.SetActive (true);
			// All optional bottom-menu buttons are hidden first, then only those matching this
			// building type are turned back on.
			UIManager.instance._altmenu.arastir.SetActive (false);
			UIManager.instance._altmenu.birlik.SetActive (false);
			UIManager.instance._altmenu.uret.SetActive (false);
			UIManager.instance._altmenu.harekat.SetActive (false);
			UIManager.instance._altmenu.istatistik.SetActive (false);
			UIManager.instance._altmenu.ittifakAra.SetActive (false);
			UIManager.instance._altmenu.ittifakIncele.SetActive (false);
			UIManager.instance._altmenu.ittifakKur.SetActive (false);
			if (Tip == 7) {
				UIManager.instance._altmenu.arastir.SetActive (true);
			}
			if (Tip == 10) {
				UIManager.instance._altmenu.uret.SetActive (true);
			}
			if (Tip == 6) {
				UIManager.instance._altmenu.birlik.SetActive (true);
			}

			if (Tip == 3) {
				UIManager.instance._altmenu.harekat.SetActive (true);
				UIManager.instance._altmenu.istatistik.SetActive (true);
			}
			// Type 9 always offers alliance search; it also offers inspect when the user's
			// alliance id is nonzero, otherwise create once this building's level is above 2.
			if(Tip == 9){
				UIManager.instance._altmenu.ittifakAra.SetActive(true);
				if(User.me.uf.aid != 0){
					UIManager.instance._altmenu.ittifakIncele.SetActive(true);
				}else if(City.cities[User.me.selectedCity].cf.lev[9] > 2 ){
					UIManager.instance._altmenu.ittifakKur.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Fills every entry of Building_List with its requirements, name, description, icon, price and
	/// build time, then shows only the buildings allowed in this slot that the city has not placed
	/// yet.
	/// </summary>
	private void BinaListele ()
	{
		int i = 0;
		foreach (GameObject item in UIManager.instance.Building_List) {
			ArastirmaPrefab arastirmaprv = item.GetComponent<ArastirmaPrefab> ();
			// Each entry is renamed to its list index, which is then used as the building id, so
			// list order must match building ids.
			arastirmaprv.name = i.ToString ();
			i++;
			int bina = int.Parse (arastirmaprv.name);
			arastirmaprv.Txtgerek.text = Processor.gereksinimtoString (Processor.gereksinim (bina));
			// A non-empty requirement text means requirements are unmet, and the upgrade button is
			// hidden.
			if (arastirmaprv.Txtgerek.text != string.Empty) {
				arastirmaprv.BtnYukselt.gameObject.SetActive (false);
			} else {
				arastirmaprv.BtnYukselt.gameObject.SetActive (true);
			}
			arastirmaprv.TxtBaslik.text = Lang.l ("bn" + bina);
			arastirmaprv.TxtAciklama.text = Lang.l ("bs" + bina);
			arastirmaprv.Simge.preserveAspect = true;
			arastirmaprv.Simge.sprite = UIManager.instance.Building_Images [bina];
			// Level 0 price; indexes 0, 1 and 2 fill the Et, Tahta and Altin price texts.
			int[] fiyatlar = I.buildingPrice ((I.Buildings)bina, 0);
			arastirmaprv.TxtEtUcret.text = fiyatlar [0].ToString ();
			arastirmaprv.TxtTahtaUcret.text = fiyatlar [1].ToString ();
			if (fiyatlar [2] > 0) {
				arastirmaprv.TxtAltinUcret.text = fiyatlar [2].ToString ();
			} else {
				arastirmaprv.TxtAltinUcret.text = string.Empty;
				arastirmaprv.altinsimge.gameObject.SetActive (false);
			}

			// Build time comes from the first two prices, the city's level of building 3 and the
			// user's first research value, formatted by Sayac.
			arastirmaprv.TxtSureDurumu.text = Sayac.CalculateFromSeconds (I.buildingtimeforsecond (fiyatlar [0], fiyatlar [1], City.cities [User.me.selectedCity].cf.lev [3], User.me.uf.research [0]), true);


		}

		foreach (GameObject item in UIManager.instance.Building_List) {
			item.SetActive (false);
		}
		int slot = int.Parse (name);
		List<int> Buildings;


		Buildings = new List<int>{ 6, 7, 5, 8, 9,10};
		// Slots 0 to 2 offer buildings 0, 1 and 2, slot 3 only 3, slot 4 only 4; any other slot,
		// such as 7, keeps the default list of 6, 7, 5, 8, 9 and 10.
		if (slot == 3) {
			Buildings = new List<int>{ 3};
		}
		if (slot == 4) {
			Buildings = new List<int>{ 4};
		}
		if (slot >= 0 && slot < 3) {
			Buildings = new List<int>{ 0, 1, 2 };
		}

		foreach (int item in Buildings) {
			// A pos of -1 means the building has no slot yet, so only unbuilt buildings are
			// listed.
			if (City.cities [User.me.selectedCity].cf.pos [item] == -1) {
				UIManager.instance.Building_List [item].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Building type of the last clicked built slot, set together with sonslot.
	/// </summary>
	public static int sontip = 0;
}
