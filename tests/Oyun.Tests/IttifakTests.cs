/*
 * Alliance tests for a user logged in as Ayse in alliance 3: statistics rows, alliance search, the
 * own and a foreign alliance page, server errors, the support address and a disconnect.
 */
using Xunit;

public class IttifakTests : Sahne
{
	public IttifakTests ()
	{
		Calistir (Giris);
	}

	[Fact]
	public void StatisticsMarkTheOwnAlliance ()
	{
		Calistir ("statFull {\"sira\":4,\"nick\":\"Ayse\",\"aid\":3,\"puan\":900}", "allstatFull {\"nick\":[\"Ali\",\"Can\",\"Ece\"],\"aid\":[3,0,5],\"puan\":[990,950,920]}");
		Assert.Equal ("4 Ayse 900", string.Join (" ", System.Array.ConvertAll (ui.stats.userStat.texts, t => t.text)).Trim ());
		var first = ui.stats.list.GetChild (0).GetComponent<StatInfo> ();
		Assert.Equal ("Ali", first.texts [1].text);
		Assert.True (first.bground.gameObject.activeSelf);
		Assert.False (ui.stats.list.GetChild (1).GetComponent<StatInfo> ().bground.gameObject.activeSelf);
		// With aid 0 no row matches the own alliance, and the shorter list must reuse the same row
		// objects: the list keeps its 3 children while Ece drops out of Player.Screen.
		User.me.uf.aid = 0;
		Calistir ("allstatFull {\"nick\":[\"Can\",\"Ali\"],\"aid\":[0,3],\"puan\":[999,990]}");
		Assert.Equal (3, ui.stats.list.childCount);
		Assert.Equal ("Can", first.texts [1].text);
		Assert.False (first.bground.gameObject.activeSelf);
		Assert.DoesNotContain ("Ece", Player.Screen ());
	}

	[Fact]
	public void SearchListsAlliances ()
	{
		// The second search response must replace the first, leaving only Aslan (aid 5, 4
		// members).
		Calistir ("searchAllResponse {\"aid\":[3,5],\"name\":[\"Kartal\",\"Aslan\"],\"uye\":[12,4]}", "searchAllResponse {\"aid\":[5],\"name\":[\"Aslan\"],\"uye\":[4]}");
		Assert.Contains ("UIManager/findAlly/list/SatirPrefab/texts/1: 4", Player.Screen ());
		Assert.DoesNotContain ("Kartal", Player.Screen ());
	}

	[Fact]
	public void AlliancePageShowsControlsOnlyForTheOwn ()
	{
		Calistir ("myAllPageFull {\"aid\":3,\"name\":\"Kartal\",\"aciklama\":\"Biz\",\"uyeler\":[\"Ayse\",\"Ali\"]}");
		Assert.True (ui.infoAlly.gameObject.activeSelf && ui.infoAlly.kontroller.activeSelf);
		Assert.Equal ("Ali", Ekran ("UIManager/infoAlly/list/1/texts/0"));
		// aid 5 is not the user's alliance 3, so the controls hide and the member rows are
		// replaced.
		Calistir ("foreignForpageFull {\"aid\":5,\"name\":\"Aslan\",\"aciklama\":\"Onlar\",\"uyeler\":[\"Ece\"]}");
		Assert.False (ui.infoAlly.kontroller.activeSelf);
		Assert.Equal ("Onlar", ui.infoAlly.TxtAciklama.text);
		Assert.Contains ("UIManager/infoAlly/list/SatirPrefab/texts/0: Ece", Player.Screen ());
		Assert.DoesNotContain ("Ali", Player.Screen ());
	}

	[Fact]
	public void ErrorsShowAsNotificationOrWindow ()
	{
		// With errorui 0, code 1 shows as notification text and the window stays closed; errorui 1
		// opens the window, and the unknown code 99 falls back to error99.
		Calistir ("ErrorMsg {\"errorui\":0,\"errorcode\":1}");
		Assert.Equal ("Yeterli kaynak yok.", ui.tn.TxtMesaj.text);
		Assert.False (ui.pn.gameObject.activeSelf);
		Calistir ("ErrorMsg {\"errorui\":1,\"errorcode\":99}");
		Assert.True (ui.pn.gameObject.activeSelf);
		Assert.Equal ("error99", ui.pn.TxtMesaj.text);
	}

	[Fact]
	public void SupportTicketOpensTheAddress ()
	{
		Calistir ("supportHash {\"hash\":\"abc\"}");
		// The expected address combines uid 7 and device cihaz-1 from the scene with the hash abc
		// from the message.
		Assert.Contains ("OpenURL https://www.support-site.example/destek/ticket.php?eden=7&did=cihaz-1&hash=abc", cikti.ToString ());
	}

	[Fact]
	public void DisconnectShowsTheSplash ()
	{
		Calistir ("disconnect");
		Assert.True (ui.splash.activeSelf);
		Assert.Null (Processor.conn);
		Assert.Null (Processor.socket);
	}
}
