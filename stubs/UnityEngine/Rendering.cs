// Part of the stand-in for the Unity 4.x engine, written for this project: rendering (Renderer,
// Material, Shader, textures, Mesh, Light, Camera, particle emitter, quality settings, layers).
// Nothing is drawn; the values the scripts set are kept and returned.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public bool castShadows = true;
		public bool receiveShadows = true;
		Material[] _materials = new Material[0];

		public Material sharedMaterial
		{
			get { return _materials.Length > 0 ? _materials[0] : null; }
			set { if (_materials.Length == 0) _materials = new Material[1]; _materials[0] = value; }
		}
		public Material[] sharedMaterials
		{
			get { return (Material[])_materials.Clone(); }
			set { _materials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}
		// As in Unity, reading `material(s)` gives this renderer its own copy of each shared material.
		public Material material
		{
			get { return _materials.Length > 0 ? Own(0) : null; }
			set { sharedMaterial = value; }
		}
		public Material[] materials
		{
			get { for (int i = 0; i < _materials.Length; i++) Own(i); return (Material[])_materials.Clone(); }
			set { sharedMaterials = value; }
		}
		Material Own(int i)
		{
			Material m = _materials[i];
			if (m == null || ReferenceEquals(m.owner, this)) return m;
			Material copy = new Material(m);
			copy.name = m.name + " (Instance)";
			copy.owner = this;
			return _materials[i] = copy;
		}

		// World-space box around the mesh (MeshFilter's shared mesh), or a point at the transform.
		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				Mesh mesh = mf != null ? mf.sharedMesh : null;
				if (mesh == null) return new Bounds(transform.position, Vector3.zero);
				return WorldBounds(transform, mesh.bounds.center, mesh.bounds.size);
			}
		}
		internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 e = size * 0.5f;
			Bounds b = new Bounds(t.TransformPoint(center - e), Vector3.zero);
			for (int i = 1; i < 8; i++)
				b.Encapsulate(t.TransformPoint(center + new Vector3((i & 1) != 0 ? -e.x : e.x, (i & 2) != 0 ? -e.y : e.y, (i & 4) != 0 ? -e.z : e.z)));
			return b;
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		/// <summary>
		/// This stub gives a shader for any name, the same object each time for the same name,
		/// unlike Unity, which returns null for a name that no shader has.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		[NonSerialized] internal Renderer owner;
		public Shader shader;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			this.shader = shader;
			colors["_Color"] = Color.white;
		}
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}
		internal override Object CloneAsset()
		{
			Material m = new Material(this);
			m.name = name + "(Clone)";
			return m;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public void SetColor(string propertyName, Color c) { colors[propertyName] = c; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f); }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }

		/// Host: the properties this material was given ("_Cube=city_cubemap (Cubemap)", "_MainTex.offset=(0.2, 0.0)"), for the player's show.
		public IEnumerable<string> Properties()
		{
			foreach (var p in textures) yield return p.Key + "=" + (p.Value == null ? "null" : p.Value.ToString());
			foreach (var p in offsets) yield return p.Key + ".offset=" + p.Value;
			foreach (var p in floats) yield return p.Key + "=" + p.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			foreach (var p in colors) yield return p.Key + "=" + p.Value;
		}

		// The shaders here declare no property lists: a material has the properties it was given.
		public bool HasProperty(string propertyName)
		{
			return colors.ContainsKey(propertyName) || floats.ContainsKey(propertyName) || textures.ContainsKey(propertyName)
				|| offsets.ContainsKey(propertyName) || scales.ContainsKey(propertyName);
		}
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12 }

	public class Texture : Object
	{
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { w = width; h = height; }
	}

	public sealed class Cubemap : Texture
	{
		/// <summary>
		/// This stub keeps only the size and ignores the format and mipmap arguments, unlike Unity,
		/// which creates the cubemap with them.
		/// </summary>
		public Cubemap(int size, TextureFormat format, bool mipmap) { w = h = size; }
	}

	public sealed class RenderTexture : Texture
	{
		public int depth;
		public bool isCubemap;
		public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0], _normals = new Vector3[0];
		int[] _triangles = new int[0];
		public Bounds bounds;

		// Arrays are handed out as copies, as Unity does; setting vertices recalculates the bounds.
		public Vector3[] vertices
		{
			get { return (Vector3[])_vertices.Clone(); }
			set { _vertices = (Vector3[])value.Clone(); RecalculateBounds(); }
		}
		public Vector3[] normals { get { return (Vector3[])_normals.Clone(); } set { _normals = (Vector3[])value.Clone(); } }
		public int[] triangles { get { return (int[])_triangles.Clone(); } set { _triangles = (int[])value.Clone(); } }

		public void RecalculateBounds()
		{
			if (_vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
			Bounds b = new Bounds(_vertices[0], Vector3.zero);
			foreach (Vector3 v in _vertices) b.Encapsulate(v);
			bounds = b;
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh instance;
		// Reading `mesh` gives this filter its own copy of the shared mesh, as in Unity.
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null || ReferenceEquals(sharedMesh, instance)) return sharedMesh;
				Mesh copy = (Mesh)sharedMesh.CloneAsset();
				copy.name = sharedMesh.name + " Instance";
				return sharedMesh = instance = copy;
			}
			set { sharedMesh = value; }
		}
	}

	public enum LightType { Spot, Directional, Point }

	public sealed class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;

		/// <summary>
		/// This stub only reads the aspect from the screen, giving 1 when its height is 0, unlike
		/// Unity, where a script can also set the camera's aspect.
		/// </summary>
		public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

		// The enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in SceneRuntime.AllObjects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
				}
				return null;
			}
		}

		// A ray from the near plane through the screen point (pixels, bottom-left origin).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = Screen.width == 0 ? 0f : position.x / Screen.width * 2f - 1f;
			float ny = Screen.height == 0 ? 0f : position.y / Screen.height * 2f - 1f;
			Transform t = transform;
			if (orthographic)
			{
				Vector3 local = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
				return new Ray(t.position + t.rotation * local, t.rotation * Vector3.forward);
			}
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = t.rotation * new Vector3(nx * tan * aspect, ny * tan, 1f);
			return new Ray(t.position + dir * nearClipPlane, dir);
		}

		// Nothing is rendered; a cube render texture is accepted as rendered.
		public bool RenderToCubemap(RenderTexture rt, int faceMask)
		{
			return rt != null && rt.isCubemap;
		}
	}

	public sealed class LensFlare : Behaviour { }

	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
		public bool emit = true;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public sealed class QualitySettings : Object
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "CarsStand" };
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.value = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			int i = Array.IndexOf(names, layerName);
			return layerName == "" ? -1 : i;
		}
	}

	public static class StaticBatchingUtility
	{
		/// <summary>
		/// This stub combines nothing, unlike Unity, which merges the given objects' meshes under
		/// the root for static batching.
		/// </summary>
		public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
	}

	public static class Gizmos
	{
		/// <summary>
		/// This stub draws no icon, unlike Unity, which draws it at the point in the editor's Scene
		/// view.
		/// </summary>
		public static void DrawIcon(Vector3 center, string name) { }
	}
}
