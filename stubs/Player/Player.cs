// Stand-in for the host: Unity's player (it builds what the scene would hold, runs the frames, takes the input
// and prints the screen) and the game and chat servers, which print what the client sends and send what the
// input says. No game logic lives here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class Player
{
	public static List<GameObject> roots;
	public static List<string> received = new List<string> ();
	static NetworkServerSimple game, chat;
	static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
	static readonly Type[] messages = typeof (Client).Assembly.GetTypes ().Where (t => t.IsSubclassOf (typeof (MessageBase))).ToArray ();
	static readonly Dictionary<string, int> sizes = new Dictionary<string, int> {
		{ "Building_Slots", 11 }, { "Building_List", 11 }, { "Building_Images", 11 }, { "Binalar", 11 }, { "BinaYapim", 2 }, { "Soldier_Images", 16 },
		{ "resources_slider", 3 }, { "Gruplar", 2 }, { "texts", 5 }, { "front", 4 }, { "range", 4 }, { "back", 4 }, { "side", 3 }
	};
	// Prefabs are assets, outside the scene: the component each one carries.
	static readonly Dictionary<string, Type> prefabs = new Dictionary<string, Type> {
		{ "SehirPrefab", typeof (SehirPrefab) }, { "MesajPrefab", typeof (MesajPrefab) }, { "petekPrefab", typeof (petek) },
		{ "SatirPrefab", typeof (StatInfo) }, { "yedekPrefab", typeof (Image) }, { "txtUidPrefab", typeof (Text) }, { "birlikLine", null }
	};

	public static void Main (string[] args)
	{
		Load ();
		foreach (string line in args.Length > 0 ? File.ReadLines (args [0]) : ReadLines (Console.In)) {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine (line + ": " + e.GetBaseException ().Message);
			}
		}
		Console.Write (Screen ());
	}

	static IEnumerable<string> ReadLines (TextReader r)
	{
		for (string line; (line = r.ReadLine ()) != null;) yield return line;
	}

	public static void Load (bool servers = true)
	{
		PlayerLoop.Reset ();
		received.Clear ();
		if (servers) {
			game = Serve (Processor.port);
			chat = Serve (Processor.chatport);
		}
		// Unity's SystemInfo.deviceUniqueIdentifier is read-only and reports the device; this stub
		// lets it be set, here to a fixed id.
		SystemInfo.deviceUniqueIdentifier = "cihaz-1";
		var ui = Root<UIManager> (true);
		var camera = Root<CameraHandler> (false);
		var maps = Root<CreateMaps> (false);
		var sehir = Root<SehirSecimi> (false);
		roots = new List<GameObject> { ui.gameObject, Root<Client> (true).gameObject, Root<Network_Client> (true).gameObject, camera.gameObject, maps.gameObject, sehir.gameObject, Root<message> (false).gameObject };
		ui.city = camera.gameObject;
		ui.mapgo = maps.gameObject;
		foreach (GameObject slot in ui.Building_Slots) {
			var b = (BinaPrefab)Build (slot, typeof (BinaPrefab));
			b.TxtSeviye.transform.SetParent (b.seviye.transform);
			foreach (GameObject icon in new[] { b.food, b.wood, b.gold }) icon.transform.SetParent (b.producted.transform);
			var g = b.GelisimGrup;
			var sayac = g.gameObject.AddComponent<Sayac> ();
			sayac.TxtSure = g.TxtSure;
			sayac.ProgressBar = g.ProgressBar;
		}
		foreach (GameObject entry in ui.Building_List) {
			Build (entry, typeof (ArastirmaPrefab));
			entry.transform.SetParent (ui.MenuPrefab.Gruplar [1].transform);
		}
		Child ("Txt", ui._chat.BtnClose.transform).AddComponent<Text> ();
		for (int i = 0; i <= 16; i++) {
			Build (Child ("BirlikSoldier (" + i + ")", ui.birlik.soldiers), typeof (BirlikSoldierPrefab));
			Child ("txtNumber (" + i + ")", ui.birlik.birlikLine.transform).AddComponent<Text> ();
		}
		var timer = ui.harekatlar.SatirPrefab.GetComponent<StatInfo> ().texts [4];
		timer.gameObject.AddComponent<Sayac> ().TxtSure = timer;
		foreach (WarArea area in new[] { ui.CWM.saldiran, ui.CWM.savunan }) {
			area.frontTypes = new[] { I.Soldiers.spearman, I.Soldiers.swordsman, I.Soldiers.axeman, I.Soldiers.knight };
			area.rangeTypes = new[] { I.Soldiers.archer, I.Soldiers.crossbowman, I.Soldiers.horsearcher, I.Soldiers.catapult };
			area.backTypes = new[] { I.Soldiers.ram, I.Soldiers.trebuchet, I.Soldiers.settler, I.Soldiers.merchant };
			area.sideTypes = new[] { I.Soldiers.scout, I.Soldiers.lightcavalry, I.Soldiers.heavycavalry };
		}
		sehir.list.gameObject.AddComponent<GridLayoutGroup> ();
		camera.cs.referenceResolution = new Vector2 (1280, 720);
		camera.background.sizeDelta = new Vector2 (2000, 1200);
		foreach (GameObject window in new[] { ui.MenuPrefab.gameObject, ui._altmenu.gameObject, ui.CWM.gameObject, ui.tn.gameObject, ui.pn.gameObject,
			ui.mesajYaz, ui.privateMessage.gameObject, ui.infoAlly.gameObject, ui._chat.MesajBilgiGrup, sehir.aciklama.gameObject, sehir.gameObject, roots [6] })
			window.SetActive (false);
		PlayerLoop.Load (roots);
		Settle ();
	}

	static T Root<T> (bool dontDestroy) where T : Component
	{
		var go = new GameObject (typeof (T).Name);
		if (dontDestroy) go.AddComponent<DontDestroy> ();
		return (T)Build (go, typeof (T));
	}

	static Component Build (GameObject go, Type type)
	{
		var c = go.AddComponent (type);
		Fill (c, go.transform);
		return c;
	}

	static GameObject Child (string name, Transform parent)
	{
		var go = new GameObject (name);
		go.transform.SetParent (parent);
		return go;
	}

	// Each public field of the game's own classes that holds a Unity type gets a new child named after it.
	static void Fill (object o, Transform parent)
	{
		foreach (var f in o.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.DeclaringType.Assembly == typeof (Client).Assembly && f.Name != "_sonMesaj" && f.GetValue (o) == null) {
				var v = Make (f.FieldType, f.Name, parent);
				if (v != null) f.SetValue (o, v);
			}
	}

	static object Make (Type type, string name, Transform parent)
	{
		Type prefab;
		if (type == typeof (Sprite)) return new Sprite ();
		if (prefabs.TryGetValue (name, out prefab)) {
			var asset = new GameObject (name);
			if (prefab != null) Build (asset, prefab);
			return asset;
		}
		if (type == typeof (GameObject)) return Child (name, parent);
		if (type == typeof (Transform) || type == typeof (RectTransform)) return Child (name, parent).transform;
		if (typeof (Component).IsAssignableFrom (type)) return Build (Child (name, parent), type);
		if (type.IsArray && typeof (UnityEngine.Object).IsAssignableFrom (type.GetElementType ())) {
			var a = Array.CreateInstance (type.GetElementType (), sizes [name]);
			var holder = Child (name, parent).transform;
			for (int i = 0; i < a.Length; i++) a.SetValue (Make (type.GetElementType (), i.ToString (), holder), i);
			return a;
		}
		if (type.Assembly == typeof (Client).Assembly && type.IsDefined (typeof (SerializableAttribute), false)) {
			var o = Activator.CreateInstance (type);
			Fill (o, Child (name, parent).transform);
			return o;
		}
		return null;
	}

	static NetworkServerSimple Serve (int port)
	{
		var server = new NetworkServerSimple ();
		server.Listen (port);
		foreach (Type t in messages)
			server.RegisterHandler (MsgId (t), m => {
				// In UNET, MessageBase is abstract and ReadMessage<T> constructs a new T, so this
				// call would not compile there; the stub's ReadMessage accepts it.
				var msg = m.ReadMessage<MessageBase> ();
				string line = "<- " + msg.GetType ().Name + " " + JsonSerializer.Serialize (msg, msg.GetType (), json);
				received.Add (line);
				Console.WriteLine (line);
			});
		return server;
	}

	static short MsgId (Type t)
	{
		return (short)t.GetField ("MsgId").GetValue (null);
	}

	// Frames until no message waits.
	static void Settle ()
	{
		for (int i = 0; PlayerLoop.Frame (0) > 0 && i < 20; i++) ;
	}

	public static void Run (string line)
	{
		string[] p = line.Trim ().Split (new[] { ' ' }, 2);
		string rest = p.Length > 1 ? p [1] : string.Empty;
		switch (p [0]) {
		case "":
			return;
		case "click":
			Click (rest);
			break;
		case "wait":
			for (float t = float.Parse (rest); t > 0; t--) PlayerLoop.Frame (Math.Min (t, 1));
			break;
		case "drag":
			float[] v = rest.Split (' ').Select (float.Parse).ToArray ();
			// Input.mousePosition is read-only in Unity and follows the real pointer; this stub
			// lets it be set by hand for each frame.
			Input.mousePosition = new Vector3 (v [0], v [1]);
			Input.mouseDown = Input.mouseHeld = true;
			PlayerLoop.Frame (0);
			Input.mouseDown = false;
			Input.mousePosition = new Vector3 (v [2], v [3]);
			PlayerLoop.Frame (0);
			Input.mouseHeld = false;
			break;
		case "scroll":
			Input.scrollWheel = float.Parse (rest);
			PlayerLoop.Frame (0);
			Input.scrollWheel = 0;
			break;
		case "disconnect":
			foreach (var c in game.connections) c.Disconnect ();
			break;
		case "screen":
			Console.Write (Screen ());
			break;
		default:
			Type type = messages.First (t => t.Name == p [0]);
			var msg = (MessageBase)JsonSerializer.Deserialize (rest, type, json);
			foreach (var c in (type == typeof (ChatMsg) ? chat : game).connections) c.Send (MsgId (type), msg);
			break;
		}
		Settle ();
	}

	// click <path> [<Component>.<Method>]: that public method, or the object's Button; a window without one opens.
	static void Click (string rest)
	{
		int s = rest.LastIndexOf (' ');
		string method = s > 0 && rest.Substring (s + 1).Contains ('.') ? rest.Substring (s + 1) : null;
		GameObject go = Find (method == null ? rest : rest.Substring (0, s));
		if (method != null) {
			string[] m = method.Split ('.');
			var c = go.GetComponent (typeof (Client).Assembly.GetType (m [0]));
			c.GetType ().GetMethod (m [1], Type.EmptyTypes).Invoke (c, null);
		} else if (go.GetComponent<Button> () != null) {
			go.GetComponent<Button> ().onClick.Invoke ();
		} else {
			go.SetActive (true);
		}
	}

	// A path of names from a root; a number picks a child by its place where no child has that name.
	public static GameObject Find (string path)
	{
		string[] names = path.Split ('/');
		Transform t = roots.First (r => r.name == names [0]).transform;
		foreach (string n in names.Skip (1)) t = t.Find (n) ?? t.GetChild (int.Parse (n));
		return t.gameObject;
	}

	// Each active Text as "path: text", and each active Image that is not full.
	public static string Screen ()
	{
		var sb = new StringBuilder ();
		foreach (var r in roots) Print (r.transform, r.name, sb);
		return sb.ToString ();
	}

	static void Print (Transform t, string path, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		var text = t.GetComponent<Text> ();
		if (text != null && text.text != string.Empty) sb.AppendLine (path + ": " + text.text.Replace ("\n", " | "));
		var image = t.GetComponent<Image> ();
		if (image != null && image.fillAmount < 1) sb.AppendLine (path + ": " + image.fillAmount.ToString ("0.00"));
		for (int i = 0; i < t.childCount; i++) Print (t.GetChild (i), path + "/" + t.GetChild (i).name, sb);
	}
}
