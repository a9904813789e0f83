// Stand-in for the Unity 4.x engine, written for this project: Object, GameObject, Component,
// Behaviour and MonoBehaviour, with Unity's null semantics, messages found by name, Instantiate of
// a whole hierarchy (serialized fields copied, inner references remapped) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The required type is ignored in this stub, so adding a component adds nothing else with it,
	/// unlike Unity, which adds each required component to the object along with the one that asks
	/// for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		string _name = "";
		internal bool destroyed;
		internal bool dontDestroyOnLoad;
		public HideFlags hideFlags;

		public virtual string name { get { return _name; } set { _name = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// In this stub the id is the runtime's object hash code, which .NET does not guarantee to
		/// be unique, unlike Unity, whose instance id is unique per object.
		/// </summary>
		public int GetInstanceID() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, (Vector3?)position, (Quaternion?)rotation);
		}
		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null) return original.CloneAsset();
			GameObject source = go ?? comp.gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = GameObject.CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			if (position.HasValue) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
			else { clone.transform.localPosition = source.transform.position; clone.transform.localRotation = source.transform.rotation; }
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) ((Component)pair.Value).CopyFrom((Component)pair.Key, map);
			if (clone.activeInHierarchy && !SceneRuntime.Loading) clone.OnHierarchyActivated();
			return go != null ? (Object)clone : map[comp];
		}

		/// Assets (materials, textures, ...) are copied field by field.
		internal virtual Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.name = name + "(Clone)";
			return o;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null && go.isAsset) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			SceneRuntime.ScheduleDestroy(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static Object[] FindSceneObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in SceneRuntime.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				else foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindSceneObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool isAsset;
		Transform _transform;
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_transform = new Transform();
			_transform.Attach(this);
			this.components.Add(_transform);
			isAsset = SceneRuntime.MakingAssets;
			if (!isAsset) SceneRuntime.Register(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfField && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool before = activeInHierarchy;
			if (!value && before) OnHierarchyDeactivated();
			activeSelfField = value;
			if (value && !before && activeInHierarchy) OnHierarchyActivated();
		}
		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform child in _transform.ChildList()) child.gameObject.SetActiveRecursively(state);
		}

		internal void OnHierarchyActivated()
		{
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) ((MonoBehaviour)c).Activate();
			foreach (Transform child in _transform.ChildList())
				if (child.gameObject.activeSelfField) child.gameObject.OnHierarchyActivated();
		}
		internal void OnHierarchyDeactivated()
		{
			foreach (Transform child in _transform.ChildList())
				if (child.gameObject.activeSelfField) child.gameObject.OnHierarchyDeactivated();
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) { if (mb.enabled && mb.awoken) mb.Call("OnDisable"); mb.StopAllCoroutines(); }
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			if (type.Assembly != typeof(Object).Assembly) Component.InitSerialized(c);
			c.Attach(this);
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !isAsset)
			{
				SceneRuntime.RegisterBehaviour(mb);
				if (activeInHierarchy && !SceneRuntime.Loading) mb.Activate();
			}
			return c;
		}
		public Component AddComponent(string className) { return AddComponent(SceneRuntime.FindType(className)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type) { return GetComponent(SceneRuntime.FindType(type)); }
		public T[] GetComponents<T>() where T : Component
		{
			var list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) list.Add((T)c);
			return list.ToArray();
		}
		public Component[] GetComponents(Type type)
		{
			var list = new List<Component>();
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			var list = new List<T>();
			CollectInChildren<T>(typeof(T), includeInactive, list.Add);
			return list.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			CollectInChildren<Component>(type, includeInactive, list.Add);
			return list.ToArray();
		}
		void CollectInChildren<T>(Type type, bool includeInactive, Action<T> add)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) add((T)(object)c);
			foreach (Transform child in _transform.ChildList()) child.gameObject.CollectInChildren(type, includeInactive, add);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }
		internal bool SendMessage(string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.Receive(methodName, value, hasValue)) received = true;
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return received;
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		bool Broadcast(string methodName, object value)
		{
			bool received = SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver, value != null);
			foreach (Transform child in _transform.ChildList()) received |= child.gameObject.Broadcast(methodName, value);
			return received;
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				string first = path.Split('/')[0];
				foreach (GameObject root in SceneRuntime.AllObjects)
				{
					if (root.transform.parent != null || root.name != first) continue;
					Transform t = first == path ? root.transform : root.transform.Find(path.Substring(first.Length + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in SceneRuntime.AllObjects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in SceneRuntime.AllObjects) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
		/// <summary>
		/// An undefined tag simply compares false here, while Unity also logs an error for it.
		/// </summary>
		public bool CompareTag(string tag) { return this.tag == tag; }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (activeInHierarchy) OnHierarchyDeactivated();
			foreach (Transform child in _transform.ChildList()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) if (c != _transform) c.DestroyNow();
			if (_transform.parent != null) _transform.parent.RemoveChild(_transform);
			destroyed = _transform.destroyed = true;
			SceneRuntime.Unregister(this);
		}

		internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.activeSelfField = false;
			go.tag = source.tag;
			go.layer = source.layer;
			go.hideFlags = source.hideFlags;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParentLocal(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			bool wasLoading = SceneRuntime.Loading;
			SceneRuntime.Loading = true;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.AddComponent(c.GetType());
			SceneRuntime.Loading = wasLoading;
			foreach (Transform child in source.transform.ChildList()) CloneTree(child.gameObject, go.transform, map);
			go.activeSelfField = source.activeSelfField;
			return go;
		}
	}

	public class Component : Object
	{
		GameObject _gameObject;
		internal virtual void Attach(GameObject go) { _gameObject = go; }

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		[Obsolete] public bool active { get { return _gameObject.active; } set { _gameObject.active = value; } }

		public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return _gameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return _gameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return _gameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() where T : Component { return _gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return _gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return _gameObject.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return _gameObject.GetComponentsInChildren(type, includeInactive); }

		public Renderer renderer { get { return _gameObject.renderer; } }
		public AudioSource audio { get { return _gameObject.audio; } }
		public Animation animation { get { return _gameObject.animation; } }
		public GUITexture guiTexture { get { return _gameObject.guiTexture; } }
		public GUIText guiText { get { return _gameObject.guiText; } }
		public Camera camera { get { return _gameObject.camera; } }
		public Collider collider { get { return _gameObject.collider; } }
		public Rigidbody rigidbody { get { return _gameObject.rigidbody; } }
		public Light light { get { return _gameObject.light; } }
		public ParticleEmitter particleEmitter { get { return _gameObject.particleEmitter; } }

		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { _gameObject.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { _gameObject.BroadcastMessage(methodName, value); }
		public bool CompareTag(string tag) { return _gameObject.CompareTag(tag); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is Transform && !_gameObject.destroyed) { _gameObject.DestroyNow(); return; }
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				if (mb.enabled && _gameObject.activeInHierarchy) mb.Call("OnDisable");
				mb.Call("OnDestroy");
				mb.StopAllCoroutines();
			}
			destroyed = true;
			_gameObject.components.Remove(this);
		}

		static bool Serialized(FieldInfo f, bool engineState)
		{
			if (f.IsInitOnly || f.IsNotSerialized || f.IsStatic || f.DeclaringType == typeof(MonoBehaviour)) return false;
			return engineState || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}
		/// As Unity's serializer does, a script's serialized strings, arrays, lists and plain
		/// serializable classes (GUIStyle, ...) start as empty values, never null.
		internal static void InitSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f, false) || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		/// Copies what Unity would serialize: every field of the engine's and the assets' own
		/// components, public and [SerializeField] fields of the game's scripts; references into
		/// the copied hierarchy are pointed at their copies.
		internal void CopyFrom(Component source, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f, f.DeclaringType.Assembly == typeof(Object).Assembly)) continue;
					bool engineState = f.DeclaringType.Assembly == typeof(Object).Assembly;
					f.SetValue(this, CopyValue(f.GetValue(source), map, engineState));
				}
		}
		static object CopyValue(object value, Dictionary<Object, Object> map, bool shallow)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			Array arr = value as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, shallow), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in list) copy.Add(CopyValue(e, map, shallow));
				return copy;
			}
			if (!shallow && value.GetType().IsClass && value.GetType().IsSerializable && !(value is string))
				return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			return value;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy) mb.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		public bool useGUILayout = true;

		internal void Activate()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			if (enabled && !destroyed && gameObject.activeInHierarchy) Call("OnEnable");
		}

		internal bool Has(string method) { return SceneRuntime.FindMethod(GetType(), method, 0) != null; }
		internal void Call(string method)
		{
			MethodInfo m = SceneRuntime.FindMethod(GetType(), method, 0);
			if (m == null) return;
			object r = SceneRuntime.Invoke(this, m, null);
			IEnumerator e = r as IEnumerator;
			if (e != null) StartCoroutine(e);
		}
		internal bool Receive(string method, object value, bool hasValue)
		{
			MethodInfo m = hasValue ? SceneRuntime.FindMethod(GetType(), method, 1) : null;
			if (m != null && value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null; // an argument of another type goes to the overload without one
			object[] args = null;
			if (m != null) args = new object[] { value };
			else m = SceneRuntime.FindMethod(GetType(), method, 0);
			if (m == null) return false;
			IEnumerator e = SceneRuntime.Invoke(this, m, args) as IEnumerator;
			if (e != null) StartCoroutine(e);
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.MoveNext();
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = SceneRuntime.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)SceneRuntime.Invoke(this, m, null));
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop();
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

		/// <summary>
		/// The delayed call runs as a coroutine in this stub, so StopAllCoroutines cancels a
		/// pending Invoke, unlike Unity, where only CancelInvoke does.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }
		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Receive(methodName, null, false);
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
