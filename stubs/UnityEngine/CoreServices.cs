// Stand-in for the Unity 4.x engine, written for this project: Time, Input (state set by the
// host), Screen, Application, PlayerPrefs kept in a file, Resources (answered by the host's
// placeholders) and Debug (written to the host's output).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeSinceLevelLoad;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		/// The project's input manager: an axis is its negative and positive keys, a button its key.
		public static readonly Dictionary<string, KeyCode[]> Axes = new Dictionary<string, KeyCode[]>();
		public static readonly Dictionary<string, KeyCode> Buttons = new Dictionary<string, KeyCode>();
		public static Vector3 mousePosition;

		/// Host: a key (or mouse button as Mouse0..2) goes down or up before the next frame.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool GetButton(string name) { return GetKey(Button(name)); }
		public static bool GetButtonDown(string name) { return GetKeyDown(Button(name)); }
		public static bool GetButtonUp(string name) { return GetKeyUp(Button(name)); }
		static KeyCode Button(string name)
		{
			KeyCode k;
			if (!Buttons.TryGetValue(name, out k)) throw new ArgumentException("Input Button " + name + " is not setup.");
			return k;
		}
		/// <summary>
		/// Unity smooths GetAxis over several frames toward the key state, but this stub has no
		/// smoothing: it returns the raw value, so it jumps straight to -1, 0 or 1.
		/// </summary>
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		public static float GetAxisRaw(string name)
		{
			KeyCode[] keys;
			if (!Axes.TryGetValue(name, out keys)) throw new ArgumentException("Input Axis " + name + " is not setup.");
			float v = 0;
			for (int i = 0; i < keys.Length; i++) if (held.Contains(keys[i])) v = i % 2 == 0 ? -1 : 1;
			return v;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values here, unlike Unity, which reports the real screen or window size in pixels.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Hungarian = 18, Unknown = 40
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Fixed values here, unlike Unity, which reports the actual platform and system language.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static void LoadLevel(int index) { SceneRuntime.RequestLevel(index); }
		public static AsyncOperation LoadLevelAsync(int index) { return SceneRuntime.RequestLevel(index); }
		public static void Quit() { PlayerPrefs.Save(); SceneRuntime.QuitRequested = true; }
		/// <summary>
		/// Only logs the URL, unlike Unity, which opens it in the browser or another app.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// Kept in one file (path set by the host), a line a key: type, key and value, tab-separated.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string path;
		static bool dirty;

		public static void Open(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "int") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[0] == "float") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		static void Set(string key, object v) { values[key] = v; dirty = true; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (values.Remove(key)) dirty = true; }
		public static void DeleteAll() { values.Clear(); dirty = true; }
		public static void Save() { dirty = true; Flush(); }
		internal static void Flush()
		{
			if (!dirty || path == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
			dirty = false;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
			}
			return sb.ToString();
		}
	}

	public static class Resources
	{
		/// Answers a load with the host's placeholder (null where the game has no such asset).
		public static Func<string, Type, Object> Provider;
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			return Provider == null ? null : Provider(path, systemTypeInstance);
		}
		/// <summary>
		/// Unloads nothing and returns an operation that is already done, unlike Unity, which frees
		/// unreferenced assets over the following frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class Debug
	{
		/// Where the log goes: the host's output.
		public static TextWriter Output = Console.Out;
		public static void Log(object message) { Output.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Output.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Output.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Output.WriteLine("Exception: " + e); }
		/// <summary>
		/// Empty here, unlike Unity, which draws these lines in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}
