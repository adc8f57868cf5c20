// Stand-in for the Unity engine's UI and events: the fields the game's scripts set, nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = string.Empty; }

	public class Image : Behaviour
	{
		public Sprite sprite, overrideSprite;
		public float fillAmount = 1;
		public bool preserveAspect;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class InputField : Behaviour { public string text = string.Empty; }
	public class Slider : Behaviour { public float value; }
	public class GridLayoutGroup : Behaviour { public Vector2 cellSize = new Vector2(100, 100); }
	public class CanvasScaler : Behaviour { public Vector2 referenceResolution = new Vector2(800, 600); }
}
