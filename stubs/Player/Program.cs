// The player: the start of the game here. It does the Unity player's part and no more: builds the
// scenes (Scenes.cs), answers Resources.Load with blank placeholders (Placeholders.cs), runs the
// frames and turns the commands read from standard input into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "game.prefs";
		int scene = 0;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--prefs": prefs = args[i + 1]; break;
				case "--scene": scene = int.Parse(args[i + 1]); break;
				case "--screen":
					string[] wh = args[i + 1].Split('x');
					Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]);
					break;
				case "--language": Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[i + 1], true); break;
				case "--frame-time": SceneRuntime.FrameTime = Num(args[i + 1]); break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		Start(prefs, scene);
		string line;
		while (!SceneRuntime.QuitRequested && (line = Console.In.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			try { Execute(line.Trim()); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		PlayerPrefs.Save();
		return 0;
	}

	public static void Start(string prefsFile, int scene)
	{
		PlayerPrefs.Open(prefsFile);
		Resources.Provider = Placeholders.Load;
		SceneRuntime.SceneBuilder = Scenes.Build;
		Scenes.SetUp();
		SceneRuntime.LoadLevel(scene);
	}

	public static void Execute(string line)
	{
		// Words split at spaces; a word in double quotes may hold spaces ("Main Camera").
		string[] w = System.Text.RegularExpressions.Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); break;
			case "tap":
				{
					GameObject go = Path(w[1]);
					// The press, release and click go straight by SendMessage to the named object
					// only; no ray is cast from a pointer position as NGUI's UICamera does, so
					// widgets or colliders in front play no part.
					go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					Frames(1);
					go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					go.SendMessage("OnRelease", SendMessageOptions.DontRequireReceiver);
					go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					Frames(1);
					break;
				}
			case "send": Path(w[1]).SendMessage(w[2], w.Length > 3 ? Inspector.Word(w[3]) : Path(w[1])); Frames(1); break;
			case "scroll":
				{
					GameObject go = Path(w[1]);
					go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					// The scroll value is set outright and the drag carries Vector2.zero; NGUI's
					// scroll bar would work the value out from the pointer's position.
					go.GetComponent<UIScrollBar>().scrollValue = Num(w[2]);
					go.SendMessage("OnDrag", Vector2.zero, SendMessageOptions.DontRequireReceiver);
					go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					Frames(1);
					break;
				}
			case "type": Path(w[1]).GetComponent<UILabel>().text = string.Join(" ", w.Skip(2)); Frames(1); break;
			case "pick":
				((RTColorPicker)UnityEngine.Object.FindObjectOfType(typeof(RTColorPicker))).Pick(new Color(Num(w[1]) / 255f, Num(w[2]) / 255f, Num(w[3]) / 255f));
				Frames(1);
				break;
			case "click":
				// Input here takes an assigned mouse position and key states, which Unity's Input
				// only reports; the button stays down for exactly one frame.
				Input.mousePosition = new Vector3(Num(w[1]), Num(w[2]), 0);
				Input.SetKey(KeyCode.Mouse0, true); Frames(1);
				Input.SetKey(KeyCode.Mouse0, false); Frames(1);
				break;
			case "key": Hold(Key(w[1]), 1); break;
			case "hold": Hold(Key(w[1]), int.Parse(w[2])); break;
			case "add": Inspector.Add(w[1], w.Skip(2)); break;
			case "show": if (w.Length > 1) ShowObject(Path(w[1])); else Show(); break;
			case "prefs":
				foreach (var kv in PlayerPrefs.All) Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
				break;
			case "quit": PlayerPrefs.Save(); SceneRuntime.QuitRequested = true; break;
			default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }
	static void Hold(KeyCode key, int frames)
	{
		Input.SetKey(key, true); Frames(frames);
		Input.SetKey(key, false); Frames(1);
	}
	static void Frames(int n)
	{
		for (int i = 0; i < n && !SceneRuntime.QuitRequested; i++) SceneRuntime.Frame();
	}

	/// An object by its names joined by '/' from a root object, active or not.
	static GameObject Path(string path)
	{
		string[] parts = path.Replace("%20", " ").Split('/');
		foreach (GameObject root in SceneRuntime.AllObjects)
		{
			if (root.transform.parent != null || root.name != parts[0]) continue;
			Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
			if (t != null) return t.gameObject;
		}
		throw new ArgumentException("no object " + path);
	}
	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (GameObject go in SceneRuntime.AllObjects)
		{
			if (!go.activeInHierarchy) continue;
			foreach (UILabel l in go.GetComponents<UILabel>()) if (l.enabled) Console.WriteLine("label " + PathOf(go.transform) + ": " + l.text);
			foreach (UISprite s in go.GetComponents<UISprite>()) if (s.enabled) Console.WriteLine("sprite " + PathOf(go.transform) + ": " + s.spriteName);
			foreach (GUITexture t in go.GetComponents<GUITexture>()) if (t.enabled) Console.WriteLine("texture " + go.name + " " + t.GetScreenRect());
		}
		foreach (var d in GUI.Drawn) Console.WriteLine("gui " + d.rect + ": " + d.text);
		if (StaticWindowController.CurrentWindow != null) Console.WriteLine("window " + StaticWindowController.CurrentWindow.GetType().Name);
	}

	static void ShowObject(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(PathOf(t) + (go.activeInHierarchy ? " active" : " inactive") + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			Behaviour b = c as Behaviour;
			Console.WriteLine("  " + c.GetType().Name + (b != null && !b.enabled ? " (disabled)" : ""));
			foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
				Console.WriteLine("    " + f.Name + " = " + Value(f.GetValue(c)));
			foreach (string line in Inspector.Shown(c)) Console.WriteLine("    " + line);
		}
		foreach (Transform child in t) Console.WriteLine("  child " + child.name);
	}
	static string Value(object v)
	{
		if (v == null) return "null";
		if (v is string) return (string)v;
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "null";
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Value)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
