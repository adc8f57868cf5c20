/*
 * Opens the chat connection, sends the static token as soon as it is connected, and makes a
 * message row under its channel's group for each incoming ChatMsg. Awake must run before anything
 * uses Instance, and at must be set before the connection opens, because OnConnected reads it
 * then.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The chat connection: sends the token it was given and puts each chat message into its group.
/// </summary>
public class Network_Client : MonoBehaviour
{
	public static string at;
	public static Network_Client Instance;

	public GameObject MesajPrefab;

	private NetworkClient client;

	void Awake ()
	{
		Instance = this;
	}

	public void SetupClient ()
	{
		client = new NetworkClient ();
		client.RegisterHandler (MsgType.Connect, OnConnected);
		client.RegisterHandler (ChatMsg.MsgId, OnChatMsg);
		client.Connect (Processor.ip, Processor.chatport);
	}

	void OnConnected (NetworkMessage netMsg)
	{
		client.Send (ChatAt.MsgId, new ChatAt { at = at });
	}

	void OnChatMsg (NetworkMessage netMsg)
	{
		ChatMsg m = netMsg.ReadMessage<ChatMsg> ();
		Chat chat = UIManager.instance._chat;
		MesajPrefab mesaj = Instantiate (MesajPrefab).GetComponent<MesajPrefab> ();
		// Channel 2 goes to FiloGrup; every other value, 0 included, goes to GlobalGrup.
		mesaj.transform.SetParent ((m.kanal == 2 ? chat.FiloGrup : chat.GlobalGrup).transform);
		mesaj.GonderenId = m.uid;
		mesaj.TxtBaslik.text = m.nick;
		mesaj.TxtMesaj.text = m.text;
		mesaj.btn.onClick.AddListener (() => chat.PencereCagir (mesaj));
	}
}
