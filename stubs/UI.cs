// Stand-in for the engine's UI (UnityEngine.UI, UnityEngine.EventSystems) and its events
// (UnityEngine.Events): widgets that hold state; the scene wires their events to the scripts'
// handlers, and setting a value from code fires onValueChanged when it changes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<Action> listeners = new List<Action>();
		public void AddListener(Action call) { listeners.Add(call); }
		public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T>
	{
		List<Action<T>> listeners = new List<Action<T>>();
		public void AddListener(Action<T> call) { listeners.Add(call); }
		public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;
		public bool sendNavigationEvents = true;
		public GameObject currentSelectedGameObject;

		public EventSystem() { current = this; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public struct Navigation
	{
		public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
	}

	/// <summary>
	/// Select here only stores this object as the event system's selected object. Unity goes
	/// through SetSelectedGameObject, which also sends deselect and select events.
	/// </summary>
	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Navigation navigation;

		// Becomes the selected object of the event system.
		public void Select() { if (EventSystem.current) EventSystem.current.currentSelectedGameObject = gameObject; }
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Selectable
	{
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		bool state;
		public bool isOn
		{
			get { return state; }
			set { if (state == value) return; state = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Selectable
	{
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		public float minValue = 0, maxValue = 1;
		float current;
		public float value
		{
			get { return current; }
			set { value = Mathf.Clamp(value, minValue, maxValue); if (current == value) return; current = value; onValueChanged.Invoke(value); }
		}
	}

	public class Dropdown : Selectable
	{
		public UnityEvent<int> onValueChanged = new UnityEvent<int>();
		int current;
		/// <summary>
		/// Any integer is accepted because this stub has no options list. Unity's Dropdown clamps
		/// the value to the range of its option indices.
		/// </summary>
		public int value
		{
			get { return current; }
			set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
		}
	}

	public class CanvasScaler : Behaviour
	{
		public float matchWidthOrHeight;
	}
}
