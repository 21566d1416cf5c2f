// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): the members the scripts call, with their rules.
// No rendering and no physics: only the state the scripts read and write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and converts to false.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// Deferred to the end of the frame; null does nothing.
		public static void Destroy(Object o) { if (o) World.destroys.Add(o); }

		public static Object Instantiate(Object original) { return World.Copy(original, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)World.Copy(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return World.Copy(original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)World.Copy(original, position, rotation); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component).gameObject;
			World.Root(g).kept = true;
		}

		internal Object CloneObject() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;
		internal bool active = true, kept, prefab;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			// In this stub, every object gets a RectTransform; Unity gives a plain Transform to
			// objects that are not UI.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			World.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Only Awake follows activation here; Unity also sends OnEnable when an object turns
			// on and OnDisable when it turns off.
			if (value) World.Wake(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && c) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			World.Added(c);
			return c;
		}

		// An active object with exactly that name, in the loaded scene or among the kept ones.
		public static GameObject Find(string name)
		{
			return World.objects.FirstOrDefault(g => g.name == name && World.Live(g));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// The parent's position plus localPosition.
		public Vector3 position
		{
			// Parent rotation and scale are ignored here, so a rotated or scaled parent gives a
			// different world position than Unity would.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				// In this stub, setting parent keeps localPosition, so the world position moves
				// with the new parent; Unity's parent setter keeps the world position instead.
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		// A child by name ("a/b" goes down a path).
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c && c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the routine to its first yield at once; the rest follows frame by frame.
		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartRoutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)World.Call(this, methodName, new object[0])); }

		// On scaled time: nothing fires while Time.timeScale is 0.
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.invokes.Add(new World.Invocation { owner = this, method = methodName, at = Time.time + time, interval = repeatRate }); }
	}
}
