// Stand-in for the engine's static services (Application, Screen, QualitySettings, Time, Input,
// Event, PlayerPrefs, JsonUtility, Debug, Cursor, AudioListener) and their enums: the members the
// scripts call, with their state and rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Stubs;
using Object = UnityEngine.Object;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
	public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

	public static class Application
	{
		public static string persistentDataPath = "";
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.LinuxEditor; } }

		// Recorded and logged; nothing is opened.
		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			Host.Log("Open URL: " + url);
		}

		// The scripts hear OnApplicationQuit, PlayerPrefs are saved and the host's loop ends.
		public static void Quit()
		{
			// Unity ignores Application.Quit in the editor, but this stub quits on every platform,
			// editor ones included.
			foreach (GameObject g in World.objects.ToList())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					if (g && !World.Root(g).prefab) World.Message(m, "OnApplicationQuit");
			PlayerPrefs.Save();
			Host.Quit = true;
		}
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;
		public static FullScreenMode fullScreenMode;

		internal static void Reset()
		{
			// This stub starts at a fixed size; in Unity, Screen.width and height come from the
			// actual display or window.
			width = 1920;
			height = 1080;
			fullScreen = true;
			fullScreenMode = FullScreenMode.FullScreenWindow;
		}

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Time
	{
		public static float time, deltaTime = Host.Step, timeScale = 1;

		internal static void Reset()
		{
			time = 0;
			timeScale = 1;
			deltaTime = Host.Step;
		}

		internal static void Advance()
		{
			// Each frame here lasts exactly Host.Step times timeScale; in Unity, deltaTime is the
			// measured time of the last frame, so it varies.
			deltaTime = Host.Step * timeScale;
			time += deltaTime;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
	}

	public enum EventType { MouseDown, MouseUp, KeyDown = 4, KeyUp, Repaint = 7, Layout = 8 }

	public class Event
	{
		public static Event current;
		public EventType type;
		public KeyCode keyCode;
	}

	// Keys the host holds, and those that went down or up in this frame.
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static List<Event> events = new List<Event>();
		internal static bool gamepad;

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); events.Clear();
			gamepad = false;
		}

		// A KeyCode name, an engine key name ("left", "space") or "joystick button N".
		internal static KeyCode Parse(string name)
		{
			string n = name.Trim().ToLowerInvariant();
			if (n.StartsWith("joystick button ")) return KeyCode.JoystickButton0 + int.Parse(n.Substring(16));
			if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
			if (n == "left" || n == "right" || n == "up" || n == "down") n += "arrow";
			if (n == "enter") n = "return";
			if (Enum.TryParse(n.Replace(" ", ""), true, out KeyCode k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		internal static void Press(KeyCode k)
		{
			if (!held.Add(k)) return;
			down.Add(k);
			// In this stub, mouse and joystick buttons queue no Event, so OnGUI never sees them;
			// in Unity a mouse press reaches OnGUI as a MouseDown event.
			if (k < KeyCode.Mouse0) events.Add(new Event { type = EventType.KeyDown, keyCode = k });
		}

		internal static void Release(KeyCode k)
		{
			if (!held.Remove(k)) return;
			up.Add(k);
			if (k < KeyCode.Mouse0) events.Add(new Event { type = EventType.KeyUp, keyCode = k });
		}

		internal static List<Event> TakeEvents()
		{
			List<Event> taken = events.ToList();
			events.Clear();
			return taken;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		public static bool anyKey { get { return held.Count > 0; } }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKey(string name) { return held.Contains(Parse(name)); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyDown(string name) { return down.Contains(Parse(name)); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static bool GetKeyUp(string name) { return up.Contains(Parse(name)); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
		// Only "Cancel" is set up: Escape.
		public static bool GetButtonDown(string buttonName) { return buttonName == "Cancel" && down.Contains(KeyCode.Escape); }
		public static string[] GetJoystickNames() { return gamepad ? new[] { "Gamepad" } : new string[0]; }
	}

	// Int and string keys, kept in a file in persistentDataPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// This stub keeps prefs in a JSON file under persistentDataPath; Unity keeps them in a
		/// platform store outside that folder, such as the registry on Windows or a plist on macOS.
		/// </summary>
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
			{
				if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
				else values[p.Name] = p.Value.GetInt32();
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	// The scripts also run in the editor; there is no editor here.
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	// JSON over an object's public fields (and [SerializeField] ones), not those of the engine's
	// own base classes.
	public static class JsonUtility
	{
		static IEnumerable<FieldInfo> Fields(object o)
		{
			for (Type t = o.GetType(); t != null && t.Assembly != typeof(JsonUtility).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && IsPlain(f.FieldType)) yield return f;
		}

		/// <summary>
		/// Only primitive and string fields are written or read here; Unity's JsonUtility also
		/// handles enums, arrays, lists, Vector3 and nested serializable classes.
		/// </summary>
		static bool IsPlain(Type t) { return t.IsPrimitive || t == typeof(string); }

		public static string ToJson(object obj)
		{
			StringBuilder json = new StringBuilder("{");
			foreach (FieldInfo f in Fields(obj))
			{
				if (json.Length > 1) json.Append(',');
				object v = f.GetValue(obj);
				json.Append(JsonSerializer.Serialize(f.Name)).Append(':');
				json.Append(v is float x ? x.ToString("R", CultureInfo.InvariantCulture) : v is bool b ? (b ? "true" : "false") : JsonSerializer.Serialize(v, f.FieldType));
			}
			return json.Append('}').ToString();
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			JsonElement root = JsonDocument.Parse(json).RootElement;
			foreach (FieldInfo f in Fields(objectToOverwrite))
				if (root.TryGetProperty(f.Name, out JsonElement v))
					f.SetValue(objectToOverwrite, v.Deserialize(f.FieldType));
		}
	}
}
