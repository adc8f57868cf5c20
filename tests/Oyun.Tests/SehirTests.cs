/*
 * City tests: with Ankara, and sometimes Izmir, loaded, they check the building slots, the offers
 * of an empty slot, production collection, each building's submenu, troops, timers and camera
 * bounds. They also cover city switching and the helpers for prices, times, requirements and time
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SehirTests : Sahne
{
	static BinaPrefab Slot (int i)
	{
		return ui.Building_Slots [i].GetComponent<BinaPrefab> ();
	}

	[Fact]
	public void CityViewShowsResourcesSlotsAndTimers ()
	{
		Calistir (Giris, Ankara);
		Assert.False (ui.sehirSecim.activeSelf);
		Calistir (Izmir);
		Assert.True (ui.sehirSecim.activeSelf);
		Assert.Equal (0.1f, ui.resources_slider [2].fillAmount, 3);
		// Slots come from pos and levels from lev at the same index. pos[9] = 8 with lev[9] = 3
		// gives slot 8 level 3; no index has pos 4, so slot 4 is empty; building 6 is under
		// construction with lev[6] = 1, so it shows 2. Seviye.
		Assert.Equal ("3", Slot (8).TxtSeviye.text);
		Assert.False (Slot (4).seviye.activeSelf);
		Assert.True (Slot (4).BinaYapim [0].activeSelf);
		Assert.True (Slot (6).BinaYapim [1].activeSelf);
		Assert.Equal ("2. Seviye", Slot (6).GelisimGrup.TxtSeviye.text);
		// The expected 3. Seviye matches researching 1 with research[1] = 2 in Giris.
		Assert.Equal ("Tarım", Slot (7).GelisimGrup.TxtBaslik.text);
		Assert.Equal ("3. Seviye", Slot (7).GelisimGrup.TxtSeviye.text);
		Assert.False (ui.splash.activeSelf);
	}

	[Fact]
	public void EmptySlotListsTheUnplacedBuildingsItOffers ()
	{
		// Slot 9 is empty because no pos entry is 9. Of the buildings with lev -1 (4, 8 and 10),
		// it must offer 8 and 10, while slot 4 offers only 4.
		Calistir (Giris, Ankara, "click UIManager/Building_Slots/9 BinaPrefab.BtnBeniSec");
		Assert.True (ui.MenuPrefab.gameObject.activeSelf);
		Assert.Equal (new[] { 8, 10 }, Enumerable.Range (0, 11).Where (i => ui.Building_List [i].activeSelf));
		var pazar = ui.Building_List [8].GetComponent<ArastirmaPrefab> ();
		Assert.Equal ("Depo 2. Seviye", pazar.Txtgerek.text);
		Assert.False (pazar.BtnYukselt.gameObject.activeSelf);
		Assert.Equal ("2dk 00sn", pazar.TxtSureDurumu.text);
		var ciftlik = ui.Building_List [0].GetComponent<ArastirmaPrefab> ();
		// The farm's level-0 price has 0 gold (60, 40, 0, as checked below), so the gold text is
		// empty and its icon hidden.
		Assert.Equal ("", ciftlik.TxtAltinUcret.text);
		Assert.False (ciftlik.altinsimge.gameObject.activeSelf);
		Assert.True (ciftlik.BtnYukselt.gameObject.activeSelf);
		Calistir ("click UIManager/Building_Slots/4 BinaPrefab.BtnBeniSec");
		Assert.Equal (new[] { 4 }, Enumerable.Range (0, 11).Where (i => ui.Building_List [i].activeSelf));
	}

	[Fact]
	public void ReadyProductionIsCollected ()
	{
		Calistir (Giris, Ankara);
		// Ankara produces 12 of resource 0 only, so slot 0 shows food ready and slot 1 shows
		// nothing; clicking both must send exactly one Collect, of type 0.
		Assert.True (Slot (0).producted.activeSelf && Slot (0).food.activeSelf && !Slot (0).gold.activeSelf);
		Assert.False (Slot (1).producted.activeSelf);
		Calistir ("click UIManager/Building_Slots/0 BinaPrefab.BtnBeniSec", "click UIManager/Building_Slots/1 BinaPrefab.BtnBeniSec");
		Assert.Equal ("<- Collect {\"coord\":5005,\"resourcesType\":0}", Player.received.Last (l => l.Contains ("Collect")));
		Assert.Single (Player.received, l => l.Contains ("Collect"));
	}

	[Fact]
	public void BuiltSlotOpensItsSubMenuWithItsLevel ()
	{
		Calistir (Giris, Ankara, "click UIManager/Building_Slots/8 BinaPrefab.BtnBeniSec");
		var m = ui._altmenu;
		Assert.Equal ("Elçilik", m.TxtBaslik.text);
		Assert.Equal ("3. Seviye", m.TxtSeviye.text);
		Assert.True (m.ittifakAra.activeSelf && m.ittifakIncele.activeSelf);
		Assert.False (m.ittifakKur.activeSelf || m.arastir.activeSelf || m.harekat.activeSelf);
		// With aid 0 the same submenu must swap alliance review for alliance founding.
		User.me.uf.aid = 0;
		Calistir ("click UIManager/Building_Slots/8 BinaPrefab.BtnBeniSec");
		Assert.True (m.ittifakKur.activeSelf);
		Assert.False (m.ittifakIncele.activeSelf);
		Calistir ("click UIManager/Building_Slots/3 BinaPrefab.BtnBeniSec");
		Assert.True (m.harekat.activeSelf && m.istatistik.activeSelf);
		Assert.False (m.ittifakAra.activeSelf || m.birlik.activeSelf);
		Calistir ("click UIManager/Building_Slots/7 BinaPrefab.BtnBeniSec");
		Assert.True (m.arastir.activeSelf);
	}

	[Fact]
	public void TroopsListTheCitysSoldiers ()
	{
		Calistir (Giris, Ankara, "click UIManager/birlik BirlikPrefab.OpenBirlik");
		Assert.False (ui.birlik.listUid.GetChild (0).gameObject.activeSelf);
		// This army holds types 0, 15 and 16; the test expects soldier 16's row to use
		// Soldier_Images[15].
		Calistir ("ArmyFull {\"armystring\":\"7;0;5005;5005;0;0:20|15:1|16:2\"}", "click UIManager/birlik BirlikPrefab.OpenBirlik");
		Assert.Equal ("Ayse", Ekran ("UIManager/birlik/listUid/txtUidPrefab"));
		Assert.Equal ("Mızraklı", Ekran ("UIManager/birlik/soldiers/BirlikSoldier (0)/txtName"));
		Assert.Equal ("2", Ekran ("UIManager/birlik/listCount/birlikLine/txtNumber (16)"));
		Assert.Same (ui.Soldier_Images [15], Player.Find ("UIManager/birlik/soldiers/BirlikSoldier (16)").GetComponent<BirlikSoldierPrefab> ().soldierImg.overrideSprite);
		Calistir ("click UIManager/birlik BirlikPrefab.OpenHarekatTab");
		Assert.Equal ("Harekatlar", ui.MenuPrefab.TxtBaslik.text);
		Assert.False (ui.birlik.gameObject.activeSelf);
		ui.MenuPrefab.gameObject.SetActive (true);
		// Reloading Ankara with the menu open refreshes the barracks text, one line per soldier
		// type held.
		Calistir (Ankara);
		Assert.Equal ("Mızraklı: 20 | Kahraman: 1 | Tüccar: 2 | ", ui.MenuPrefab.KislaObjeGrubu.TxtAciklama.text.Replace ("\n", " | "));
		// An army without types 15 and 16 must hide their rows rather than keep the old counts.
		Calistir ("ArmyFull {\"armystring\":\"7;0;5005;5005;0;0:20\"}", "click UIManager/birlik BirlikPrefab.OpenBirlik");
		Assert.False (Player.Find ("UIManager/birlik/soldiers/BirlikSoldier (16)").activeSelf);
		Assert.False (Player.Find ("UIManager/birlik/listCount/birlikLine/txtNumber (16)").activeSelf);
	}

	[Fact]
	public void TimersCountDownAndHideAtZero ()
	{
		// The build timer starts at 3 seconds. After wait 1 the expected fill is 1 - 1.99/300,
		// about 0.99; after 2 more seconds the timer group hides while the 40-second research
		// stays.
		Calistir (Giris, Ankara.Replace ("\"remainingsecond\":120", "\"remainingsecond\":3"), "wait 1");
		var sayac = Slot (6).GelisimGrup.GetComponent<Sayac> ();
		Assert.Equal ("00:01", sayac.TxtSure.text);
		Assert.Equal (1 - 1.99f / 300, sayac.ProgressBar.fillAmount, 2);
		Assert.Equal ("00:38", Slot (7).GelisimGrup.TxtSure.text);
		Calistir ("wait 2");
		Assert.False (Slot (6).GelisimGrup.gameObject.activeSelf);
		Assert.True (Slot (7).GelisimGrup.gameObject.activeSelf);
	}

	[Fact]
	public void CameraPansAndZoomsWithinBounds ()
	{
		// Dragging from (640,360) to (0,360) moves the view to (-10, 240); a huge drag stops at
		// (360, -240), the bounds while the background keeps its size.
		Calistir (Giris, Ankara, "drag 640 360 0 360");
		var view = (RectTransform)ui.city.transform;
		Assert.Equal ((-10f, 240f), (view.anchoredPosition.x, view.anchoredPosition.y));
		Calistir ("drag 0 0 100000 -100000");
		Assert.Equal ((360f, -240f), (view.anchoredPosition.x, view.anchoredPosition.y));
		// After the chat panel is toggled, a 640-pixel drag must still stop at x 360.
		Calistir ("click UIManager/_chat Chat.ackapa", "drag 0 0 640 0");
		Assert.Equal (360, view.anchoredPosition.x);
		// The field of view starts at 60, the stub Camera's default; scroll 4 must give 40, and
		// large scrolls stop at 10 and 85.
		Calistir ("scroll 4");
		Assert.Equal (40, ui.city.GetComponent<CameraHandler> ().cam.fieldOfView);
		Calistir ("scroll 100");
		Assert.Equal (10, ui.city.GetComponent<CameraHandler> ().cam.fieldOfView);
		Calistir ("scroll -100");
		Assert.Equal (85, ui.city.GetComponent<CameraHandler> ().cam.fieldOfView);
		// Widening the background to 2400 moves the left bound to -560.
		ui.city.GetComponent<CameraHandler> ().background.sizeDelta = new Vector2 (2400, 600);
		Calistir ("click UIManager/_chat Chat.ackapa", "drag 100000 0 0 0");
		Assert.Equal ((-560f, 0f), (view.anchoredPosition.x, view.anchoredPosition.y));
	}

	[Fact]
	public void CityListGoesToTheChosenCity ()
	{
		// Izmir loads first, so it is list row 0 and Ankara row 1. Only Ankara has a building
		// under construction (building 6), so only its insaat mark shows.
		Calistir (Giris, Izmir, Ankara, "click SehirSecimi SehirSecimi.CreateCity", "click SehirSecimi SehirSecimi.ShowCity");
		Assert.Equal ("Ankara", Ekran ("SehirSecimi/list/1/txtIsim"));
		Assert.False (Player.Find ("SehirSecimi/list/0/insaat").activeSelf);
		Assert.True (Player.Find ("SehirSecimi/list/1/insaat").activeSelf);
		Assert.Equal (5005, User.me.selectedCity);
		ui.MenuPrefab.gameObject.SetActive (true);
		// Choosing row 0 and then ShowCity switches to Izmir (9002) and closes the menu; slot 5 is
		// absent from Izmir's pos, so it shows no level.
		Calistir ("click SehirSecimi/list/0/btn");
		Assert.True (Player.Find ("SehirSecimi/aciklama").activeSelf);
		Calistir ("click SehirSecimi SehirSecimi.ShowCity");
		Assert.Equal (9002, User.me.selectedCity);
		Assert.False (ui.MenuPrefab.gameObject.activeSelf);
		Assert.False (Slot (5).seviye.activeSelf);
	}

	[Fact]
	public void PricesTimesAndStorageGrowWithLevel ()
	{
		// Level -1, as lev uses for a building not yet built, is a valid input: it gives build
		// time 200 and gold capacity 500.
		Assert.Equal (new[] { 60, 40, 0 }, I.buildingPrice (I.Buildings.farm, 0));
		Assert.Equal (new[] { 540, 360, 60 }, I.buildingPrice (I.Buildings.barrack, 2));
		Assert.Equal (200, I.buildingtimeforsecond (60, 40, -1, 0));
		Assert.Equal (50, I.buildingtimeforsecond (60, 40, 2, 1));
		Assert.Equal (3000, I.getWareHouseCapacity (I.Resources.wood, 2));
		Assert.Equal (500, I.getWareHouseCapacity (I.Resources.gold, -1));
	}

	[Fact]
	public void RequirementsListOnlyWhatIsUnmet ()
	{
		Calistir (Giris, Ankara);
		// Building 10 needs building 6 at level 2, and Ankara has lev[6] = 1, so that single need
		// is listed as Kışla 2. Seviye; building 5 has nothing unmet.
		Assert.Equal (new Dictionary<int, int> { { 6, 2 } }, Processor.gereksinim (10));
		Assert.Equal ("Kışla 2. Seviye", Processor.gereksinimtoString (Processor.gereksinim (10)));
		Assert.Equal ("", Processor.gereksinimtoString (Processor.gereksinim (5)));
	}

	[Fact]
	public void TimeFormats ()
	{
		// 3725 seconds is 1 hour, 2 minutes and 5 seconds; zero keeps the minutes:seconds form
		// with no hours.
		Assert.Equal ("01:02:05", Sayac.CalculateFromSeconds (3725));
		Assert.Equal ("1sa 2dk 5sn", Sayac.CalculateFromSeconds (3725, true));
		Assert.Equal ("01:01:00:07", Sayac.CalculateFromSeconds (7 * 86400 + 86400 + 7));
		Assert.Equal ("00:00", Sayac.CalculateFromSeconds (0));
	}

	[Fact]
	public void SlotTypeShowsOneVariant ()
	{
		var b = Slot (2);
		// Setting Tip shows only the matching building variant; -2 shows the construction variant
		// BinaYapim[1] and no building.
		b.Tip = 4;
		Assert.Equal (new[] { 4 }, Enumerable.Range (0, 11).Where (i => b.Binalar [i].activeSelf));
		b.Tip = -2;
		Assert.True (b.BinaYapim [1].activeSelf);
		Assert.False (b.BinaYapim [0].activeSelf || b.Binalar [4].activeSelf);
	}
}
