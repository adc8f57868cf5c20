// Stand-in for the Unity engine: objects, components, the transform tree and the life cycle that the player runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Copies the object's GameObject with its children and components; public fields that point inside
		// the original point to the copy's objects.
		public static T Instantiate<T>(T original) where T : Object
		{
			// Unlike Unity, the copy keeps the original's name with no "(Clone)" suffix, and only
			// public fields are copied and remapped; Unity also copies private fields marked
			// SerializeField.
			var map = new Dictionary<object, object>();
			PlayerLoop.hold++;
			var copy = ((original as GameObject) ?? ((Component)(object)original).gameObject).Copy(map);
			foreach (var pair in map.ToArray())
				foreach (var f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					var v = f.GetValue(pair.Key);
					var a = v as Object[];
					if (a != null) {
						var b = (Object[])Array.CreateInstance(v.GetType().GetElementType(), a.Length);
						for (int i = 0; i < a.Length; i++) b[i] = a[i] != null && map.ContainsKey(a[i]) ? (Object)map[a[i]] : a[i];
						v = b;
					} else if (v != null && map.ContainsKey(v)) v = map[v];
					f.SetValue(pair.Value, v);
				}
			PlayerLoop.hold--;
			if (copy.activeInHierarchy) copy.Changed(true);
			return (T)map[original];
		}

		/// <summary>
		/// Does nothing here; Unity keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Changed(!was);
		}

		// Awake and OnEnable, or OnDisable, down the tree when active-in-hierarchy changes.
		internal void Changed(bool on)
		{
			foreach (var c in components.ToArray()) (c as MonoBehaviour)?.Toggle(on);
			foreach (var t in transform.children.ToArray()) if (t.gameObject.activeSelf) t.gameObject.Changed(on);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) (c as MonoBehaviour)?.Toggle(true);
			return c;
		}

		internal GameObject Copy(Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (var c in components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
			foreach (var t in transform.children) t.gameObject.Copy(map).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public MonoBehaviour() { PlayerLoop.all.Add(this); }

		public static void print(object message) { Debug.Log(message); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, next = PlayerLoop.time + time, rate = repeatRate });
		}

		internal void Toggle(bool on)
		{
			if (PlayerLoop.hold > 0) return;
			if (on && !awoken) {
				awoken = true;
				Call("Awake");
			}
			if (awoken) Call(on ? "OnEnable" : "OnDisable");
		}

		internal void Call(string method, params object[] args)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(this, args);
			} catch (TargetInvocationException e) {
				PlayerLoop.Fail(e.InnerException);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// localPosition and position are one field here, so a child is not offset by its parents
		/// as it is in Unity.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Transform parent { get { return _parent; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Matches only a direct child's name; Unity's Find also follows paths with slashes.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(t => t.name == n); }
		/// <summary>
		/// relativeTo is ignored, unlike Unity, where a Self move is turned by the object's
		/// rotation.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }

		public void SetParent(Transform p)
		{
			bool was = gameObject.activeInHierarchy;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			if (was != gameObject.activeInHierarchy) gameObject.Changed(!was);
		}

		public void SetAsLastSibling()
		{
			_parent.children.Remove(this);
			_parent.children.Add(this);
		}
	}

	// Every GameObject's transform; its anchoredPosition is the position's x and y.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta, pivot, anchorMin, anchorMax;
		public Vector2 anchoredPosition { get { return position; } set { position = new Vector3(value.x, value.y, position.z); } }
	}

	// The player's side of the engine: scene loading, frames on simulated time and the messages to deliver.
	public static class PlayerLoop
	{
		public class Invocation { public MonoBehaviour target; public string method; public float next, rate; }

		public static float time;
		public static List<Exception> errors = new List<Exception>();
		internal static int hold;
		internal static List<MonoBehaviour> all = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();

		public static void Reset()
		{
			time = 0;
			hold = 1;
			all.Clear();
			invokes.Clear();
			errors.Clear();
			Networking.NetworkTransport.Reset();
		}

		// Ends the scene's loading: Awake and OnEnable run root by root, in the order given.
		public static void Load(IEnumerable<GameObject> roots)
		{
			hold = 0;
			foreach (var r in roots) if (r.activeInHierarchy) r.Changed(true);
		}

		// Advances one frame: delivers the waiting messages, runs Start and Update, then the invokes that are due.
		// Returns how many messages wait for the next frame.
		public static int Frame(float seconds)
		{
			time += seconds;
			Networking.NetworkTransport.Deliver();
			foreach (var m in all.ToArray())
				if (m.awoken && m.gameObject.activeInHierarchy) {
					if (!m.started) {
						m.started = true;
						m.Call("Start");
					}
					m.Call("Update");
				}
			foreach (var i in invokes.ToArray())
				for (; i.next <= time; i.next += i.rate) i.target.Call(i.method);
			return Networking.NetworkTransport.pending;
		}

		internal static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.LogError(e);
		}
	}
}
