/*
 * Chat tests on a logged-in scene that has already received a chat token. Each test feeds server
 * lines and clicks through Calistir, then checks which channel group a message lands in, how the
 * panel slides between x 0 and -717, and that a message's options report it or open a private
 * reply only when it has a sender uid.
 */
using UnityEngine;
using Xunit;

public class ChatTests : Sahne
{
	/// <summary>
	/// A channel-1 message from uid 42 (Ali) saying selam; the tests build their variants by text
	/// replacement instead of writing new lines.
	/// </summary>
	const string Ali = "ChatMsg {\"kanal\":1,\"uid\":\"42\",\"nick\":\"Ali\",\"text\":\"selam\"}";
	const string Satir = "UIManager/_chat/GlobalGrup/MesajPrefab";

	public ChatTests ()
	{
		Calistir (Giris, "ChatAt {\"at\":\"jeton\"}");
	}

	[Fact]
	public void ChatConnectsWithTheToken ()
	{
		Assert.Equal ("jeton", Network_Client.at);
		Assert.Contains ("<- ChatAt {\"at\":\"jeton\"}", Player.received);
	}

	[Fact]
	public void MessagesGoToTheirChannel ()
	{
		// The second line differs only in channel 2 and text filo, so it must land in FiloGrup and
		// leave GlobalGrup with its single row.
		Calistir (Ali, Ali.Replace ("\"kanal\":1", "\"kanal\":2").Replace ("selam", "filo"));
		Assert.Equal ("Ali", Ekran (Satir + "/TxtBaslik"));
		Assert.Equal ("selam", Ekran (Satir + "/TxtMesaj"));
		Assert.Equal ("filo", Ekran ("UIManager/_chat/FiloGrup/MesajPrefab/TxtMesaj"));
		Assert.Equal (1, ui._chat.GlobalGrup.transform.childCount);
	}

	[Fact]
	public void PanelSlidesOpenAndShut ()
	{
		Calistir ("click UIManager/_chat Chat.ackapa");
		Assert.Equal (0, ui._chat.transform.position.x);
		Assert.Equal ("<", Ekran ("UIManager/_chat/BtnClose/Txt"));
		// The options box is opened by hand so the test can check that the closing click hides it
		// too.
		ui._chat.MesajBilgiGrup.SetActive (true);
		Calistir ("click UIManager/_chat Chat.ackapa");
		Assert.Equal (-717, ui._chat.transform.position.x);
		Assert.Equal (">", Ekran ("UIManager/_chat/BtnClose/Txt"));
		Assert.False (ui._chat.MesajBilgiGrup.activeSelf);
	}

	[Fact]
	public void OptionsReportAndReply ()
	{
		Calistir (Ali, "click " + Satir + "/btn");
		Assert.True (ui._chat.MesajBilgiGrup.activeSelf);
		Assert.Equal (200, ui._chat.MesajBilgiGrup.transform.position.x);
		Calistir ("click UIManager/_chat Chat.SikayetEt");
		Assert.False (ui._chat.MesajBilgiGrup.activeSelf);
		Assert.Equal ("<- ReportMsg {\"uid\":\"42\",\"text\":\"selam\"}", Player.received [Player.received.Count - 1]);
		Calistir ("click UIManager/_chat Chat.WriteMessage");
		Assert.Equal ("Ali", ui.privateMessage.txtKime.text);
		Assert.Equal ("42", ui.privateMessage.uidKime);
		Assert.Equal ("Mesaj Yaz", ui.MenuPrefab.TxtBaslik.text);
		Assert.True (ui.privateMessage.gameObject.activeSelf && ui.mesajYaz.activeSelf && ui.MenuPrefab.gameObject.activeSelf);
	}

	[Fact]
	public void ReplyNeedsAMessageWithASender ()
	{
		// Replace turns uid 42 into an empty uid, so both WriteMessage clicks must leave the
		// writer shut: the first comes before any message, the second after opening that message's
		// options.
		Calistir ("click UIManager/_chat Chat.WriteMessage", Ali.Replace ("42", ""), "click " + Satir + "/btn", "click UIManager/_chat Chat.WriteMessage");
		Assert.False (ui.MenuPrefab.gameObject.activeSelf || ui.mesajYaz.activeSelf);
	}
}
