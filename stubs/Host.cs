// Stand-in for the engine's host loop (not a Unity API): what the engine itself does around the
// scripts. The host (example/ and the tests) starts a game, runs frames, presses keys and
// delivers the contacts that the physics engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Stubs
{
	public static class Host
	{
		// Fixed step of a frame and of the physics, in seconds.
		public const float Step = 0.02f;
		// Where Debug.Log and Debug.LogError lines go.
		public static Action<string> Log = Console.WriteLine;
		// The URLs Application.OpenURL was asked for.
		public static List<string> OpenedUrls = new List<string>();
		// Set by Application.Quit; Run stops then.
		public static bool Quit;
		// Application.platform (LinuxPlayer by default).
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

		// A new game: forgets every object, pending load, coroutine, key and pad, resets time,
		// platform and quit, points persistentDataPath at dataPath and reads PlayerPrefs back
		// from there. sceneLoaded handlers are dropped too.
		public static void Reset(string dataPath)
		{
			World.Clear();
			SceneManager.Reset();
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Quit = false;
			Platform = RuntimePlatform.LinuxPlayer;
			OpenedUrls.Clear();
			Application.persistentDataPath = dataPath;
			Application.targetFrameRate = -1;
			QualitySettings.vSyncCount = 1;
			AudioListener.volume = 1;
			Cursor.visible = true;
			EventSystem.current = null;
			PlayerPrefs.Load();
		}

		// One frame.
		public static void Frame() { World.Frame(); }

		// Frames for that many seconds (frame steps, whatever Time.timeScale is); stops on Quit.
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step) && !Quit; i++) Frame();
		}

		// A key (KeyCode name such as "RightArrow", or "joystick button N") goes down or up.
		public static void Press(string key) { Input.Press(Input.Parse(key)); }
		public static void Release(string key) { Input.Release(Input.Parse(key)); }

		// A gamepad is connected (Input.GetJoystickNames lists it).
		public static void ConnectGamepad() { Input.gamepad = true; }

		// An object the host makes outside the scene, for Inspector prefab references: Find
		// doesn't see it and its scripts don't run until Instantiate copies it.
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		// The contact physics would deliver between a and b: trigger messages on both sides when
		// either has a trigger collider, else collision messages with that relative velocity.
		// phase is "Enter", "Stay" or "Exit". An object whose colliders are all disabled touches
		// nothing.
		public static void Touch(GameObject a, GameObject b, Vector2 relativeVelocity = default(Vector2), string phase = "Enter")
		{
			if (Off(a) || Off(b)) return;
			bool trigger = IsTrigger(a) || IsTrigger(b);
			Deliver(a, b, trigger, relativeVelocity, phase);
			Deliver(b, a, trigger, relativeVelocity, phase);
		}

		static bool Off(GameObject g)
		{
			List<Collider2D> colliders = g ? g.components.OfType<Collider2D>().ToList() : new List<Collider2D>();
			return colliders.Count > 0 && colliders.All(c => !c.enabled);
		}

		static bool IsTrigger(GameObject g) { return g.components.OfType<Collider2D>().Any(c => c.isTrigger); }

		static void Deliver(GameObject to, GameObject other, bool trigger, Vector2 velocity, string phase)
		{
			if (!to || !to.activeInHierarchy) return;
			object arg = trigger ? other.GetComponent<Collider2D>() ?? new Collider2D { gameObject = other }
				: new Collision2D { gameObject = other, relativeVelocity = velocity };
			foreach (MonoBehaviour m in to.components.OfType<MonoBehaviour>().ToList())
				if (m.enabled) World.Message(m, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
		}
	}

	// The engine's state: the objects of the loaded scene and the kept ones, scripts waiting to
	// start, coroutines, invokes, pending destroys and the pending scene load.
	internal static class World
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Coroutine handle = new Coroutine();
			public object wait;
			public float until;
			public long tick;
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, interval;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static bool loading;
		internal static string pendingScene;
		// Frame time that no time scale slows: audio plays by it.
		internal static float clock;
		static long tick;

		internal static void Clear()
		{
			objects.Clear(); destroys.Clear(); routines.Clear(); invokes.Clear(); starts.Clear();
			loading = false;
			pendingScene = null;
			clock = 0;
		}

		internal static GameObject Root(GameObject g)
		{
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			return g;
		}

		internal static bool Live(GameObject g) { return g && g.activeInHierarchy && !Root(g).prefab; }

		internal static void Frame()
		{
			Time.Advance();
			clock += Host.Step;
			RunStarts();
			if (Time.timeScale > 0) CallAll("FixedUpdate");
			CallAll("Update");
			foreach (Invocation i in invokes.ToList())
			{
				if (!i.owner) { invokes.Remove(i); continue; }
				if (Time.time + 1e-4f < i.at || !Live(i.owner.gameObject)) continue;
				i.at += i.interval;
				Message(i.owner, i.method);
			}
			Resume(false);
			List<Event> events = Input.TakeEvents();
			if (events.Count == 0) events.Add(new Event { type = EventType.Repaint });
			foreach (Event e in events)
			{
				Event.current = e;
				CallAll("OnGUI");
			}
			Resume(true);
			Input.EndFrame();
			Destroys();
			if (pendingScene != null) Load();
		}

		static void RunStarts()
		{
			bool ran = true;
			while (ran)
			{
				ran = false;
				foreach (MonoBehaviour m in starts.ToList())
				{
					if (!m) { starts.Remove(m); continue; }
					if (!m.awoken || !m.enabled || !Live(m.gameObject)) continue;
					starts.Remove(m);
					m.started = ran = true;
					Message(m, "Start");
				}
			}
		}

		static void CallAll(string method)
		{
			foreach (GameObject g in objects.ToList())
			{
				if (!Live(g)) continue;
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					if (m && m.enabled && m.started && Live(g)) Message(m, method);
			}
		}

		// Calls a method by name, public or not; null when the script has none.
		internal static object Call(MonoBehaviour m, string method, params object[] args)
		{
			MethodInfo info = null;
			for (Type t = m.GetType(); t != null && info == null; t = t.BaseType)
				info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (info == null) return null;
			try
			{
				return info.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		// An engine message: a method that returns an enumerator runs as a coroutine.
		internal static void Message(MonoBehaviour m, string method, params object[] args)
		{
			if (Call(m, method, args) is IEnumerator e) StartRoutine(m, e);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || Root(c.gameObject).prefab) return;
			starts.Add(m);
			if (!loading && c.gameObject.activeInHierarchy) Awake(m);
		}

		static void Awake(MonoBehaviour m)
		{
			m.awoken = true;
			Message(m, "Awake");
		}

		// Awakes the scripts of an object and its children that are active and not yet awake.
		internal static void Wake(GameObject g)
		{
			if (loading || !Live(g)) return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
				if (!m.awoken) Awake(m);
			foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					moved = false;
					r.stack.Clear();
				}
				if (!moved)
				{
					if (r.stack.Count > 0) r.stack.Pop();
					if (r.stack.Count > 0) continue;
					r.handle.done = true;
					routines.Remove(r);
					return;
				}
				if (top.Current is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				r.wait = top.Current;
				r.tick = tick;
				if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
				return;
			}
		}

		// Resumes the coroutines whose wait is over; a routine that yielded in this very phase waits.
		static void Resume(bool endOfFrame)
		{
			long phase = ++tick;
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r) || r.tick >= phase) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				bool ready;
				if (r.wait is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (r.wait is WaitForSeconds) ready = Time.time + 1e-4f >= r.until;
				else if (r.wait is Coroutine c) ready = c.done;
				else ready = true;
				if (ready) Step(r);
			}
		}

		static void Destroys()
		{
			List<Object> list = destroys.ToList();
			destroys.Clear();
			foreach (Object o in list)
			{
				if (o is GameObject g) DestroyTree(g);
				else if (o is Component c && !(c is Transform))
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			objects.RemoveAll(g => g.destroyed);
		}

		static void DestroyTree(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToList()) DestroyTree(child.gameObject);
			if (g.transform.parent != null && !g.transform.parent.gameObject.destroyed) g.transform.parent = null;
		}

		// Every object not kept goes; the host builds the new scene; its scripts wake.
		static void Load()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.ToList())
				if (!Root(g).kept && !Root(g).prefab) DestroyTree(g);
			objects.RemoveAll(g => g.destroyed);
			SceneManager.active = name;
			loading = true;
			try
			{
				SceneManager.Loaded(name);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject g in objects.ToList()) Wake(g);
		}

		// Instantiate: a copy of the object with copies of its components and children.
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (Object o in map.Values)
			{
				if (!(o is Component c)) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
			}
			foreach (Object o in map.Values)
				if (o is MonoBehaviour m) Added(m);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, isStatic = source.isStatic, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component clone = (Component)c.CloneObject();
				clone.gameObject = copy;
				if (clone is MonoBehaviour m) m.awoken = m.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
			}
			return copy;
		}
	}
}
