// Stand-in for the Unity 4.x engine, written for this project: the player loop that a host drives
// (scene loading, Awake/Start, Update, coroutines, LateUpdate, OnGUI, Destroy), coroutines and
// their yield instructions, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation = true;
		public int priority;
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly string methodName;
		object waitFor;
		float waitUntil;
		internal bool done;
		internal int lastFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
			methodName = routine.GetType().Name.Split('>')[0].TrimStart('<');
		}
		internal void Stop() { done = true; owner.coroutines.Remove(this); }

		bool Ready()
		{
			if (waitFor == null) return true;
			if (waitFor is WaitForSeconds) return Time.time >= waitUntil;
			if (waitFor is AsyncOperation) return ((AsyncOperation)waitFor).isDone;
			if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
			return true;
		}

		/// Runs the routine to its next yield; nested routines run inside it.
		internal void MoveNext()
		{
			if (done || !Ready()) return;
			waitFor = null;
			lastFrame = Time.frameCount;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(); return; }
				if (!more) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				waitFor = y;
				if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			Stop();
		}
		internal bool AliveIn(MonoBehaviour mb) { return !done && !mb.destroyed && mb.gameObject.activeInHierarchy; }
		internal MonoBehaviour Owner { get { return owner; } }
	}

	/// The host's side of the engine: the player that builds scenes calls these.
	public static class SceneRuntime
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLevel = -1;
		static AsyncOperation pendingOperation;
		static float fixedTime;

		/// While true, added scripts wait for FinishLoading to get Awake (a scene being built).
		public static bool Loading;
		/// While true, new objects are assets (prefabs): out of the scene until instantiated.
		public static bool MakingAssets;
		/// Builds the objects of a scene: set by the host.
		public static Action<int> SceneBuilder;
		/// Unity's script execution order: lower runs first; others 0, in the order they were added.
		public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();
		/// Seconds of real time that one frame takes (1/30 s unless the host sets a slower device).
		public static float FrameTime = 1f / 30f;
		public static bool QuitRequested;

		public static IEnumerable<GameObject> AllObjects { get { return objects.ToArray(); } }
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Unregister(GameObject go) { objects.Remove(go); }
		internal static void RegisterBehaviour(MonoBehaviour mb)
		{
			int order = Order(mb), i = behaviours.Count;
			while (i > 0 && Order(behaviours[i - 1]) > order) i--;
			behaviours.Insert(i, mb);
		}
		static int Order(MonoBehaviour mb) { int o; return ExecutionOrder.TryGetValue(mb.GetType(), out o) ? o : 0; }

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("Can't add component because class '" + name + "' doesn't exist!");
		}
		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			string key = type.FullName + ":" + name + ":" + paramCount;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == name && c.GetParameters().Length == paramCount) { m = c; break; }
			methods[key] = m;
			return m;
		}
		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static void ScheduleDestroy(Object obj, float at) { toDestroy.Add(new KeyValuePair<Object, float>(obj, at)); }

		internal static AsyncOperation RequestLevel(int level)
		{
			pendingLevel = level;
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		/// Replaces the scene by scene `level`: the old objects go (but those kept by
		/// DontDestroyOnLoad), the builder makes the new ones, then they awake.
		public static void LoadLevel(int level)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.dontDestroyOnLoad) go.DestroyNow();
			toDestroy.Clear();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			Loading = true;
			try { if (SceneBuilder != null) SceneBuilder(level); }
			finally { Loading = false; }
			FinishLoading();
		}
		/// Awake and OnEnable for the scripts added while Loading, in execution order.
		public static void FinishLoading()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) mb.Activate();
		}

		/// One frame of the player loop.
		public static void Frame()
		{
			if (pendingLevel >= 0)
			{
				int level = pendingLevel; AsyncOperation op = pendingOperation;
				pendingLevel = -1;
				LoadLevel(level);
				op.isDone = true;
			}
			DestroyDue();
			float dt = FrameTime * Time.timeScale;
			Time.unscaledDeltaTime = FrameTime;
			Time.realtimeSinceStartup += FrameTime;
			Time.frameCount++;
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.awoken && mb.enabled) { mb.started = true; mb.Call("Start"); }
			fixedTime += dt;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled) mb.Call("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled) mb.Call("Update");
			foreach (MonoBehaviour mb in Live())
				foreach (Coroutine c in mb.coroutines.ToArray()) if (c.AliveIn(mb) && c.lastFrame < Time.frameCount) c.MoveNext();
			foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled) mb.Call("LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled) mb.Call("OnGUI");
			DestroyDue();
			Input.EndFrame();
			PlayerPrefs.Flush();
		}
		/// What was destroyed from outside a frame (a command) goes before the next frame starts.
		static void DestroyDue()
		{
			foreach (var d in toDestroy.ToArray())
				if (d.Value <= Time.time) { toDestroy.Remove(d); d.Key.DestroyNow(); }
			behaviours.RemoveAll(b => b.destroyed);
		}
		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) list.Add(mb);
			return list;
		}
	}
}
