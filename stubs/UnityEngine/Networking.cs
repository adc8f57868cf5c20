// Stand-in for the Unity engine's networking: an in-process loopback transport for 127.0.0.1 and localhost only.
// Messages are queued and delivered on the next frame, as the same objects; nothing is serialized.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
	public class MessageBase { }

	public class MsgType
	{
		public const short Connect = 32;
		public const short Disconnect = 33;
	}

	public delegate void NetworkMessageDelegate(NetworkMessage netMsg);

	public class NetworkMessage
	{
		public short msgType;
		public NetworkConnection conn;
		internal MessageBase message;
		public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new() { return (TMsg)message; }
	}

	public class NetworkConnection
	{
		internal NetworkConnection peer;
		internal Dictionary<short, NetworkMessageDelegate> handlers;

		public bool Send(short msgType, MessageBase msg)
		{
			if (peer == null) return false;
			NetworkTransport.Post(peer, msgType, msg);
			return true;
		}

		public void Disconnect()
		{
			if (peer == null) return;
			NetworkTransport.Post(peer, MsgType.Disconnect, null);
			NetworkTransport.Post(this, MsgType.Disconnect, null);
			peer.peer = null;
			peer = null;
		}
	}

	public static class NetworkTransport
	{
		internal static Dictionary<int, NetworkServerSimple> listeners = new Dictionary<int, NetworkServerSimple>();
		static Queue<NetworkMessage> queue = new Queue<NetworkMessage>();
		internal static int pending { get { return queue.Count; } }

		internal static void Post(NetworkConnection to, short msgType, MessageBase msg)
		{
			queue.Enqueue(new NetworkMessage { msgType = msgType, conn = to, message = msg });
		}

		internal static void Deliver()
		{
			var batch = queue.ToArray();
			queue.Clear();
			foreach (var m in batch) {
				NetworkMessageDelegate h;
				if (!m.conn.handlers.TryGetValue(m.msgType, out h)) continue;
				try {
					h(m);
				} catch (Exception e) {
					PlayerLoop.Fail(e);
				}
			}
		}

		internal static void Reset()
		{
			listeners.Clear();
			queue.Clear();
		}
	}

	public class NetworkServerSimple
	{
		internal Dictionary<short, NetworkMessageDelegate> handlers = new Dictionary<short, NetworkMessageDelegate>();
		public List<NetworkConnection> connections = new List<NetworkConnection>();

		/// <summary>
		/// Always succeeds and replaces any server already on that port; Unity's Listen returns
		/// false when the port cannot be opened.
		/// </summary>
		public bool Listen(int serverListenPort)
		{
			NetworkTransport.listeners[serverListenPort] = this;
			return true;
		}

		public void RegisterHandler(short msgType, NetworkMessageDelegate handler) { handlers[msgType] = handler; }
	}

	public class NetworkClient
	{
		Dictionary<short, NetworkMessageDelegate> handlers = new Dictionary<short, NetworkMessageDelegate>();
		public NetworkConnection connection;

		public void RegisterHandler(short msgType, NetworkMessageDelegate handler) { handlers[msgType] = handler; }

		// False when nothing listens there.
		public bool Connect(string serverIp, int serverPort)
		{
			NetworkServerSimple server;
			if (serverIp != "127.0.0.1" && serverIp != "localhost" || !NetworkTransport.listeners.TryGetValue(serverPort, out server)) return false;
			connection = new NetworkConnection { handlers = handlers };
			connection.peer = new NetworkConnection { handlers = server.handlers, peer = connection };
			server.connections.Add(connection.peer);
			NetworkTransport.Post(connection, MsgType.Connect, null);
			NetworkTransport.Post(connection.peer, MsgType.Connect, null);
			return true;
		}

		public bool Send(short msgType, MessageBase msg) { return connection != null && connection.Send(msgType, msg); }
	}

	public class NetworkManager : MonoBehaviour
	{
		public string networkAddress = "localhost";
		public int networkPort = 7777;
		public bool scriptCRCCheck = true;
		public NetworkClient client;

		public NetworkClient StartClient()
		{
			client = new NetworkClient();
			client.RegisterHandler(MsgType.Connect, m => OnClientConnect(m.conn));
			client.RegisterHandler(MsgType.Disconnect, m => OnClientDisconnect(m.conn));
			if (!client.Connect(networkAddress, networkPort)) Call("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
			return client;
		}

		public virtual void OnClientConnect(NetworkConnection conn) { }
		public virtual void OnClientDisconnect(NetworkConnection conn) { }
	}
}
