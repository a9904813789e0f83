// The player's placeholder art, written for this project: its answer to Resources.Load. Blank
// assets (textures, cubemaps, materials, sound clips) and prefabs that hold just the parts (child
// objects by the names the scripts look up) and components (with the inspector values the scripts
// read) that the game's scripts use; each named after the last part of its path, made once and
// kept, and null where the game has no such asset. The traffic prefabs that the race scene's
// CarAnimation holds in its inspector are made here too (TrafficCars, TrafficSounds).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Placeholders
{
	static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

	// GUITexture art (StaticHelpFunctions.CreateGUITexture and its callers, the loading screens).
	static readonly string[] Textures = { "load", "wind1", "window", "dark", "window_bottom", "yes", "no", "list_arrow_left", "list_arrow_right" };
	static readonly string[] Cubemaps = { "city_cubemap", "HardStudio" };
	static readonly string[] Paints = { "MetallicShader", "CaramelShader", "MattShader", "ChromeShader", "DiskMetallicShader", "DiskCaramelShader", "DiskMattShader", "DiskChromeShader" };
	static readonly string[] WheelSides = { "FL", "FR", "RL", "RR" };

	/// Resources.Load: the same object for the same path each time; null when the game has no
	/// such asset or it is not of the asked type.
	public static Object Load(string path, Type type)
	{
		Object asset;
		if (!cache.TryGetValue(path, out asset) || asset == null)
		{
			asset = Make(path);
			if (asset != null) cache[path] = asset;
		}
		return asset != null && (type == null || type.IsInstanceOfType(asset)) ? asset : null;
	}

	static Object Make(string path)
	{
		int slash = path.LastIndexOf('/');
		string folder = slash < 0 ? "" : path.Substring(0, slash), name = path.Substring(slash + 1);
		switch (folder)
		{
			case "": break;
			case "PaintMaterials": return Array.IndexOf(Paints, name) < 0 ? null : PaintMaterial(name);
			case "DisksModels": return Numbered(name, "Disk", 1, 28, true) ? Prefab(() => Disk(name)) : null;
			case "SpoilersModels": return Numbered(name, "sp", 0, 13, false) ? Prefab(() => Solid(new GameObject(name), Box(name, new Vector3(1.4f, 0.1f, 0.3f)), Mat(name, "Diffuse"))) : null;
			case "NeonLamps": return Numbered(name, "Lamp", 1, 11, false) ? Tex(name) : null;
			default: return null;
		}
		if (Array.IndexOf(Textures, name) >= 0) return Tex(name);
		if (Array.IndexOf(Cubemaps, name) >= 0) return new Cubemap(64, TextureFormat.RGB24, false) { name = name };
		switch (name)
		{
			case "body_fighter_uwrap": return Mat(name, "Reflective/Specular", true);
			case "ChromeShadersMedium":
			case "ChromeShadersLow": return Mat(name, "Reflective/VertexLit", true);
			case "TL_yellow":
			case "TL_green": return Mat(name, "Self-Illumin/Diffuse");
			case "EngineSound": return Clip(name, 2f);
			case "TiresModels": return Prefab(TiresModels);
			case "ExhaustNitro": return Prefab(() => Emitter(name, false));
			case "SparksParticleSystem": return Prefab(() => Emitter(name, true));
			case "CarShadowBlob": return Prefab(() => Show(new GameObject(name), Mat(name, "Transparent/Diffuse")));
			case "FrontSpotLight":
			case "FrontSpotLightStudio": return Prefab(() => { GameObject go = new GameObject(name, typeof(Light)); go.light.type = LightType.Spot; return go; });
			case "LerningCarSign": return Prefab(() => Show(new GameObject(name), Mat(name, "Diffuse")));
		}
		if (Configuration.Tracks != null && Array.IndexOf(Configuration.Tracks, name) >= 0) return Clip(name, 120f);
		CarInfo car = FindCar(name);
		return car == null ? null : Prefab(() => Car(car));
	}

	/// "Disk05" for ("Disk", 5, padded), "sp3", "Lamp11": a name with a number in from..to.
	static bool Numbered(string name, string prefix, int from, int to, bool pad)
	{
		for (int i = from; i <= to; i++)
			if (name == prefix + (pad && i < 10 ? "0" : "") + i) return true;
		return false;
	}

	// The cars the game loads by name (StaticCarsController.ChangeCar): every car of its database.
	static CarInfo FindCar(string name)
	{
		if (Configuration.CarsDB == null || Configuration.CarsDB.CarsData == null) return null;
		foreach (CarInfo c in Configuration.CarsDB.CarsData) if (c != null && c.Name == name) return c;
		return null;
	}

	// ---- blank assets

	static Texture2D Tex(string name) { return new Texture2D(2, 2) { name = name }; }

	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false, false); }

	/// A named blank material; reflective ones carry the `_Cube` reflection map that the game's
	/// reflection scripts look for.
	static Material Mat(string name, string shader, bool reflective = false)
	{
		Material m = new Material(Shader.Find(shader)) { name = name };
		if (reflective) m.SetTexture("_Cube", (Texture)Load("city_cubemap", typeof(Cubemap)));
		return m;
	}

	static Material PaintMaterial(string name)
	{
		bool matt = name.Contains("Matt");
		Material m = Mat(name, matt ? "Diffuse" : "Reflective/Specular", !matt && !name.StartsWith("Disk"));
		if (name.StartsWith("Disk") && !matt) m.SetColor("_SpecColor", new Color(0.7f, 0.7f, 0.7f));
		return m;
	}

	/// A mesh with nothing but its size: a box of `size` standing on its origin.
	static Mesh Box(string name, Vector3 size)
	{
		Mesh m = new Mesh { name = name };
		m.vertices = new Vector3[] { new Vector3(-size.x / 2, 0f, -size.z / 2), new Vector3(size.x / 2, size.y, size.z / 2) };
		return m;
	}

	// ---- prefabs

	/// Builds a prefab: objects made while SceneRuntime.MakingAssets stay out of the scene until
	/// the game instantiates them.
	static GameObject Prefab(Func<GameObject> build)
	{
		bool was = SceneRuntime.MakingAssets;
		SceneRuntime.MakingAssets = true;
		try { return build(); }
		finally { SceneRuntime.MakingAssets = was; }
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		return Child(parent, name, Vector3.zero, components);
	}
	static GameObject Child(GameObject parent, string name, Vector3 at, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		go.transform.localPosition = at;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	/// A MeshRenderer with these materials.
	static GameObject Show(GameObject go, params Material[] materials)
	{
		go.AddComponent<MeshRenderer>().sharedMaterials = materials;
		return go;
	}

	/// A MeshFilter with this mesh and a MeshRenderer with these materials.
	static GameObject Solid(GameObject go, Mesh mesh, params Material[] materials)
	{
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		return Show(go, materials);
	}

	static GameObject Emitter(string name, bool emit)
	{
		GameObject go = new GameObject(name, typeof(ParticleEmitter));
		go.particleEmitter.emit = emit;
		return go;
	}

	// The three tyre profiles that CurrentCarInfo takes the meshes of.
	static GameObject TiresModels()
	{
		GameObject go = new GameObject("TiresModels");
		for (int i = 1; i <= 3; i++) Child(go, "Tire" + i, typeof(MeshFilter)).GetComponent<MeshFilter>().sharedMesh = Box("Tire" + i, new Vector3(0.22f, 0.64f, 0.64f));
		return go;
	}

	// A rim: its mesh size is what CurrentCarInfo scales it by; the renderer takes the disk paint.
	static GameObject Disk(string name)
	{
		return Solid(new GameObject(name), Box(name, new Vector3(0.4f, 0.4f, 0.2f)), Mat(name, "Diffuse"));
	}

	/// A car as CurrentCarInfo, StaticCarsController, BodyKitsController, TestAddBlobs and
	/// TrafficCrash find it; the numbers are the game's own car data (power, weight, gears).
	static GameObject Car(CarInfo info)
	{
		GameObject car = new GameObject(info.Name, typeof(Rigidbody), typeof(CarDynamics), typeof(Drivetrain), typeof(Wheels),
			typeof(AxisCarController), typeof(MobileCarController), typeof(SoundController), typeof(AudioSource), typeof(TrafficCrash));
		car.rigidbody.mass = info.Weight;
		Drivetrain drivetrain = car.GetComponent<Drivetrain>();
		drivetrain.maxPower = info.Power;
		drivetrain.mass = info.Weight;
		drivetrain.gearRatios = Gears(info.GearsCount);
		// CarDynamics.controller is Axis: the mobile controller is there but switched off.
		car.GetComponent<MobileCarController>().enabled = false;
		car.GetComponent<SoundController>().engineThrottle = (AudioClip)Load("EngineSound", typeof(AudioClip));

		Material paint = Mat("body", "Reflective/Specular", true);
		Mesh shell = Box("body", new Vector3(1.8f, 1.3f, 4.4f));

		// The body moves with the suspension settings; kits are the body's alternatives.
		GameObject body = Child(car, "Body");
		Solid(Child(Child(body, "kit_standart"), "body"), shell, paint);
		int kits = info.KitsCount + (info.Name == "Bullet" ? 1 : 0);
		for (int i = 1; i <= kits; i++) Solid(Child(Child(body, "kit0" + i), "kit0" + i + "_body"), shell, paint);
		Show(Child(body, "window", new Vector3(0f, 1.1f, 0f)), Mat("window", "Reflective/Specular", true));
		Show(Child(body, "driver", new Vector3(-0.4f, 0.7f, 0f)), Mat("driver", "Diffuse"));
		GameObject lens = Child(body, "LensLights");
		Child(lens, "LeftFrontLight", new Vector3(-0.6f, 0.65f, 2.1f), typeof(LensFlare));
		Child(lens, "RightFrontLight", new Vector3(0.6f, 0.65f, 2.1f), typeof(LensFlare));
		Child(body, "FrontElements");
		GameObject exhausts = Child(body, "exhausts");
		Child(exhausts, "exhaust0", new Vector3(-0.4f, 0.3f, -2.2f));
		Child(exhausts, "exhaust1", new Vector3(0.4f, 0.3f, -2.2f));
		Child(body, "spoiler_position", new Vector3(0f, 1.1f, -1.9f));
		if (info.Name == "Police")
			Show(Child(body, "flash_lights", new Vector3(0f, 1.45f, 0f), typeof(UserPoliceFlashLights)),
				Mat("flash_lamp0", "Self-Illumin/Diffuse"), Mat("flash_lamp1", "Self-Illumin/Diffuse"), Mat("flash_lamp2", "Self-Illumin/Diffuse"));

		// Wheels FL, FR, RL, RR: the physics wheel, its tyre, the tyre's brake (first child); the
		// game puts the rim on the tyre.
		GameObject wheels = Child(car, "wheels_kit_standart");
		Mesh tire = Box("Tire", new Vector3(0.22f, 0.64f, 0.64f));
		Material rubber = Mat("tire", "Diffuse"), brake = Mat("brake", "Diffuse");
		for (int i = 0; i < 4; i++)
		{
			Vector3 at = new Vector3(i % 2 == 0 ? -0.78f : 0.78f, 0.32f, i < 2 ? 1.35f : -1.35f);
			GameObject tyre = Solid(Child(Child(wheels, "wheel" + WheelSides[i], at, typeof(Wheel)), "Tire" + WheelSides[i]), tire, rubber);
			Show(Child(tyre, "Brake"), brake);
		}

		GameObject suspensions = Child(car, "Suspensions");
		Child(Child(suspensions, "FrontAxis", new Vector3(0f, 0.32f, 1.35f)), "susp_spring");
		Child(Child(suspensions, "RearAxis", new Vector3(0f, 0.32f, -1.35f)), "susp_spring");

		// The car's colliders (the game tags them "UnityPhysicsCar"); the bottom one is the first child.
		GameObject collider = Child(car, "Collider", typeof(BoxCollider));
		Fit(collider.GetComponent<BoxCollider>(), new Vector3(1.8f, 0.9f, 4.3f), 0.45f);
		Fit(Child(collider, "Collider_Bottom", typeof(BoxCollider)).GetComponent<BoxCollider>(), new Vector3(1.7f, 0.4f, 4.1f), 0.15f);

		// Neon: four lamp planes, the rear one named.
		GameObject neon = Child(car, "NeonParent", new Vector3(0f, 0.1f, 0f));
		Material glow = Mat("neon", "Particles/Additive");
		Show(Child(neon, "neon_plane_rear", new Vector3(0f, 0f, -2f)), glow);
		Show(Child(neon, "neon_plane_front", new Vector3(0f, 0f, 2f)), glow);
		Show(Child(neon, "neon_plane_left", new Vector3(-0.85f, 0f, 0f)), glow);
		Show(Child(neon, "neon_plane_right", new Vector3(0.85f, 0f, 0f)), glow);
		return car;
	}

	static void Fit(BoxCollider box, Vector3 size, float bottom)
	{
		box.size = size;
		box.center = new Vector3(0f, bottom + size.y / 2, 0f);
	}

	/// Reverse, neutral, then `count` forward gears from 3.3 down to 0.85.
	static float[] Gears(int count)
	{
		float[] r = new float[count + 2];
		r[0] = -3.2f;
		for (int k = 0; k < count; k++)
			r[k + 2] = (float)Math.Round(3.3 * Math.Pow(0.85 / 3.3, count > 1 ? k / (double)(count - 1) : 0), 2);
		return r;
	}

	// ---- the race scene's traffic (CarAnimation's inspector arrays), made anew for each scene

	/// CarAnimation.CarPrefabs: model ids 1..10 at index id - 1 (2 bus, 8 taxi, 9 police patrol,
	/// 10 police jeep).
	public static GameObject[] TrafficCars()
	{
		GameObject[] cars = new GameObject[10];
		for (int i = 0; i < cars.Length; i++) { int id = i + 1; cars[i] = Prefab(() => TrafficCar(id)); }
		return cars;
	}

	/// CarAnimation.CarSoundsPrefabs: objects with a looping-ready AudioSource; index 2 is the
	/// police siren.
	public static GameObject[] TrafficSounds()
	{
		string[] names = { "TrafficSound0", "TrafficSound1", "PoliceSiren" };
		GameObject[] sounds = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			string name = names[i];
			sounds[i] = Prefab(() => { GameObject go = new GameObject(name, typeof(AudioSource)); go.audio.clip = Clip(name, 2f); return go; });
		}
		return sounds;
	}

	// A traffic car as CityTraffic and TrafficCrash find it: a body with a box collider, four LOD
	// containers (LOD0 with the wheel pivots and turn lights), the police lamps, the learner sign point.
	static GameObject TrafficCar(int id)
	{
		bool bus = id == 2, police = id >= 9;
		string name = bus ? "Bus" : id == 8 ? "Taxi" : id == 9 ? "PolicePatrol" : id == 10 ? "PoliceJeep" : "TrafficCar" + id;
		GameObject car = new GameObject(name, typeof(Rigidbody), typeof(BoxCollider), typeof(TrafficCrash), typeof(TrafficData));
		car.tag = "TrafficCar";
		car.rigidbody.mass = bus ? 8000f : 1300f;
		Vector3 size = bus ? new Vector3(2.5f, 3f, 11f) : new Vector3(1.8f, 1.4f, 4.4f);
		Fit(car.GetComponent<BoxCollider>(), size, 0f);
		Material paint = Mat(name + "_body", "Diffuse");
		Mesh shell = Box(name + "_body", size);
		for (int lod = 0; lod < 4; lod++)
		{
			GameObject level = Child(car, "LOD" + lod);
			Solid(Child(level, "body"), shell, paint);
			if (lod > 0) continue;
			Child(level, "front_wheels", new Vector3(0f, 0.32f, size.z / 2 - 1f));
			Child(level, "rear_wheels", new Vector3(0f, 0.32f, 1f - size.z / 2));
			Show(Child(level, "left_orange_lights", new Vector3(-size.x / 2, 0.7f, size.z / 2)), Mat("left_orange_lights", "Self-Illumin/Diffuse"));
			Show(Child(level, "right_orange_lights", new Vector3(size.x / 2, 0.7f, size.z / 2)), Mat("right_orange_lights", "Self-Illumin/Diffuse"));
		}
		if (police)
		{
			Show(Child(car, "flash_blue_lights", new Vector3(-0.3f, size.y, 0f)), Mat("flash_blue_lights", "Self-Illumin/Diffuse"));
			Show(Child(car, "flash_red_lights", new Vector3(0.3f, size.y, 0f)), Mat("flash_red_lights", "Self-Illumin/Diffuse"));
		}
		else if (!bus && id != 8)
			Child(car, "LerningCarSign", new Vector3(0f, size.y, 0f));
		return car;
	}
}
