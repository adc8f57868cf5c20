/*
 * Army tests: they decode army and battle strings, fill the map tiles, order war reports and
 * exercise the row pool, all through server lines and the simulated seconds given to Calistir.
 */
using UnityEngine;
using Xunit;

public class OrduTests : Sahne
{
	[Fact]
	public void ArmyFillsSoldiersAndOperations ()
	{
		// Armies are split by '#', their fields by ';' and their soldiers (type:count) by '|'. The
		// first army gives city 5005 20 of type 0 and 5 of type 3. The second has 30 seconds left,
		// so it shows 10+2 = 12 soldiers and 00:28 after wait 2.
		Calistir (Giris, Ankara, "ArmyFull {\"armystring\":\"7;0;5005;5005;0;0:20|3:5#7;1;5005;9002;30;0:10|6:2#8;6;3003;5005;50;2:4#7;0;9002;9002;0;1:9\"}", "wait 2");
		Assert.Equal (new[] { 20, 0, 0, 5 }, City.cities [5005].soldiers [0..4]);
		Assert.Equal (new[] { "Yağma", "5005", "9002", "12", "00:28" }, Satir ("UIManager/harekatlar/list/1"));
		Assert.Equal (new[] { "Konuşlanmış", "3003", "5005", "0", "00:48" }, Satir ("UIManager/harekatlar/list/2"));
		Assert.Equal (2, ui.harekatlar.list.childCount);
		// An empty armystring must zero the soldiers and only hide the rows, not remove them.
		Calistir ("ArmyFull {\"armystring\":\"\"}");
		Assert.Equal (0, City.cities [5005].soldiers [0]);
		Assert.False (ui.harekatlar.list.GetChild (0).gameObject.activeSelf || ui.harekatlar.list.GetChild (1).gameObject.activeSelf);
	}

	static string[] Satir (string yol)
	{
		return System.Array.ConvertAll (Player.Find (yol).GetComponent<StatInfo> ().texts, t => t.text);
	}

	[Fact]
	public void MapShowsTheCitiesOnVisibleTiles ()
	{
		// City keys are x*1000+y: Ankara at 5,5 is 5005 and Izmir at 9,2 is 9002. So this city
		// sits at 0, and the tiles are read as 1002, 1003 and 3004.
		Calistir (Giris, "CityFull {\"_x\":0,\"_y\":0,\"name\":\"Eski\",\"lev\":[],\"pos\":[],\"productedResources\":[0,0,0],\"warehouseResources\":[0,0,0],\"building\":-1,\"remainingsecond\":0}");
		Calistir ("mapResponse {\"c\":[{\"coord\":1002,\"name\":\"Bursa\",\"nick\":\"Veli\"},{\"coord\":3004,\"name\":\"Konya\",\"nick\":\"Can\"},{\"coord\":9009,\"name\":\"Van\",\"nick\":\"Ece\"}]}");
		Assert.True (ui.mapgo.activeSelf);
		Assert.Equal ("Van", City.citymaps [9009].name);
		Assert.Equal ("Bursa", Ekran ("CreateMaps/1002/TxtIsim"));
		Assert.Equal ("Can", Ekran ("CreateMaps/3004/TxtNick"));
		Assert.Equal ("", Ekran ("CreateMaps/1003/TxtIsim"));
		Assert.Equal (25, ui.mapgo.transform.childCount);
	}

	[Fact]
	public void BattleReplaysTurnByTurn ()
	{
		// Both strings hold one army per turn, split by '#'. After wait 1, the attacker's second
		// turn 6+4+2 gives 12 and the defender's gives 4; wait 5 reaches the last of the 3 turns.
		Calistir (Giris, "BattleReportP {\"attacker\":\"0:10|3:5|14:2#0:6|3:4|14:2#0:1|3:2|14:1\",\"defender\":\"1:8#1:4#1:0\",\"turn\":3}");
		var w = ui.CWM;
		Assert.True (w.gameObject.activeSelf && ui.city.activeSelf);
		Assert.True (w.saldiran.front [0].gameObject.activeSelf && w.saldiran.range [0].gameObject.activeSelf);
		Assert.False (w.saldiran.front [1].gameObject.activeSelf || w.saldiran.side [0].gameObject.activeSelf);
		Assert.Equal (0, w.saldiran.soldierLocRange [3]);
		Assert.Equal (1, w.savunan.soldierLocFront [1]);
		Assert.Equal (1, w.saldiran.reserve.childCount);
		Assert.Equal ("Mızraklı 10 Okçu 5 Casus 2", w.saldiranStat.texts [0].text);
		Assert.Equal ("Tur 1", w.TxtTur.text);
		Calistir ("wait 1");
		Assert.Equal ("12", w.saldiranStat.texts [1].text);
		Assert.Equal ("4", w.savunanStat.texts [1].text);
		Calistir ("wait 5");
		Assert.Equal ("Tur 3", w.TxtTur.text);
	}

	[Fact]
	public void WarReportsListNewestFirst ()
	{
		Calistir ("BattleReportList {\"bid\":[1,2],\"attackers\":[\"Ayse\",\"Ali\"],\"defenders\":[\"Veli\",\"Ayse\"],\"results\":[\"kazandi\",\"kaybetti\"],\"cityname\":[\"Bursa\",\"Ankara\"],\"date\":[\"1.12\",\"2.12\"]}");
		// Reports must be listed newest first, bid 2 before bid 1, each as
		// bid;attacker;defender;result;city;date# after the MSG|0|2| prefix that the scene sets.
		Assert.Equal ("MSG|0|2|2;Ali;Ayse;kaybetti;Ankara;2.12#1;Ayse;Veli;kazandi;Bursa;1.12#", message.warReport);
		Calistir ("click message");
		Assert.Equal (new[] { "Ali", "Ayse", "kaybetti", "Ankara", "2.12" }, Satir ("message/list/0"));
		Assert.Equal ("Bursa", Ekran ("message/list/1/texts/3"));
	}

	[Fact]
	public void PoolReusesWhatItHandedOut ()
	{
		var pool = new WarPool (new GameObject ("satir"));
		GameObject a = pool.GetFromPool ();
		// Removing an object the pool never handed out must be harmless. RemoveAll then hides a,
		// the next get reuses it, and the one after builds a new object.
		pool.RemoveFromPool (new GameObject ("yabanci"));
		pool.RemoveAll ();
		Assert.False (a.activeSelf);
		Assert.Same (a, pool.GetFromPool ());
		Assert.True (a.activeSelf);
		Assert.NotSame (a, pool.GetFromPool ());
	}
}
