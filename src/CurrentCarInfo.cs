/*
 * Builds and holds the runtime state of one car model. The constructor finds named parts inside
 * the car's hierarchy, picks its body kit and exhausts, builds wheels and disks from resources and
 * swaps chrome materials. The public methods then edit that hierarchy for paint, neon, suspension,
 * wheels and physics. Almost every lookup goes through RecursiveFindTransform under CarGO, so
 * object names such as "body", "Suspensions" or "TireFL" are part of the contract with the model.
 * StaticCarsController.CurrentCarID must point at this car before construction, InstallNeon must
 * run before the other neon methods, and Update must be called each frame for flicker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CurrentCarInfo
{
	/// <summary>
	/// Index into StaticCarsController.Cars, taken from CurrentCarID when the object is built.
	/// </summary>
	public int Id = 0;
	/// <summary>
	/// Level stored only by the parameterless CalculateLevel; CheckLevelChange compares against it.
	/// </summary>
	public int PowerLevel = 0;
	public string Name = "";
	public float Price = 0;
	public bool PhysicsEnabled = true;
	public bool Rival = false;
	public CarInfo Info = null;

	//Параметры тюнинга
	public int[] UpgradesLevels = new int[] { 0, 0, 0, 0, 0, 0 };
	public float[] BaseParameters = new float[] { 0f, 0f, 0f, 0f };
	/// <summary>
	/// Slot 0 is read as the power value by the parameterless CalculateLevel.
	/// </summary>
	public float[] WithUpgradeParameters = new float[] { 0f, 0f, 0f, 0f };

	//Прочие переменные
	public Transform TF = null;
	public GameObject CarGO = null;
	public GameObject BodyGO = null;
	public GameObject UCBodyGO = null;
	public GameObject WindowGO = null;
	public GameObject DriverGO = null;
	public GameObject[] WheelsGO = new GameObject[4];
	public GameObject[] DisksGO = new GameObject[4];
	public GameObject[] BrakesGO = new GameObject[4];
	public GameObject[] BodyKitsGO = new GameObject[4];
	/// <summary>
	/// -1 means the base body is in use; any other value is the zero-based index into BodyKitsGO,
	/// one less than the kit number.
	/// </summary>
	public int CurrentKit = -1;
	/// <summary>
	/// Number of kit bodies searched for. BodyKitsGO has four slots, so every loop over MaxKit
	/// needs it at most four.
	/// </summary>
	public int MaxKit = 2;

	//Поддержки
	private Transform SuspensionParent = null;
	/// <summary>
	/// Vertical offset last applied to UCBodyGO; SetSuspensionDistance removes it before adding the
	/// new one.
	/// </summary>
	public float SuspOldDist = 0f;
	/// <summary>
	/// Tilt in degrees last written by SetSuspensionMassPoint, read back when the springs are
	/// rescaled.
	/// </summary>
	public float SuspOldMassPoint = 0f;
	/// <summary>
	/// Front and rear spring scales as found at construction; spring scaling always starts from
	/// these.
	/// </summary>
	public Vector3[] SuspDumpsScales = null;
	public Transform[] SuspDumpsTransform = null;

	//Неоны
	public Transform NeonParent = null;
	public MeshRenderer NeonRearPlaneRender = null;
	public MeshRenderer[] NeonRenders = null;
	public Color NeonColor;
	public int NeonCurrentType = 0;
	/// <summary>
	/// false fades out, true fades in.
	/// </summary>
	public bool NeonCurFlickerDir = false;
	/// <summary>
	/// -1 means flicker is off; any other value is the length of one fade in seconds.
	/// </summary>
	public float NeonFlickerPeriod = -1;
	public float NeonCurFlickerTime = 0;

	//Обвесы
	public BodyKitsController KitsControl = null;
	private Transform FrontElems = null;

	//Выхлопные трубы
	private int ExhaustsCount = 0;
	private Vector3[] ExhaustsPositions;
	/// <summary>
	/// One nitro particle object per exhaust pipe, filled only in race and studio modes.
	/// </summary>
	private GameObject[] ExhaustsNitros;

	//Технические параметры
	public bool DisabledCollidersBool = false;

	//Калибровка расцветки
	public string ColorGUI = string.Empty;

	/// <summary>
	/// Order used by every four-element wheel array: front-left, front-right, rear-left,
	/// rear-right.
	/// </summary>
	private string[] WheelsString = new string[] { "FL", "FR", "RL", "RR" };

	//Отражения окружения
	public List<ReflectionObject> ReflectionObjects = null;

	//Шины
	private Mesh[] TiresModels = null;
	private int CurrentTireType;
	private int CurrentDiskID;
	/// <summary>
	/// Per tire profile 0 to 2, the disk size on x and y that ChangeDisk scales each disk to.
	/// </summary>
	private Vector2[] DiskPhysicsGauge;
	/// <summary>
	/// Default disk depth per profile, used when the disk prefab has no DiskData.
	/// </summary>
	private float[] ProfilesDepth;
	/// <summary>
	/// Brake disk scale per profile, applied in ChangeTire.
	/// </summary>
	private float[] BrakesScale;
	private float BrakeDist;
	/// <summary>
	/// Disk instance currently under each wheel, destroyed when ChangeDisk builds the next one.
	/// </summary>
	private Transform[] CurrentDiskTransform;

	//Неоновый фонарик
	private Light NeonPointLight = null;

	//Levels Physics
	public static int[] LevelsPowers = new int[]
	{
		65, 140,
		140, 180,
		180, 220,
		220, 280,
		280, 320,
		320, 380,
		380, 460,
		460, 530,
		530, 600,
		600, 680,
		680, 770,
		770, 850,
		850, 930,
		930, 1010,
		1010, 1090,
		1090, 1200,
		1200, 1300,
		1300, 1410
	};



	//---
	public CurrentCarInfo(GameObject car_object)
	{
		// CarGO must be the root of the model, because every name search below runs under it.
		CarGO = car_object;
		TF = CarGO.transform;

		// Car data comes from the globally selected id, not from the passed object.
		Id = StaticCarsController.CurrentCarID;
		Info = StaticCarsController.Cars[Id];
		Name = Info.Name;
		Price = Info.Price;
		MaxKit = Info.KitsCount;
		// The car named Bullet has one kit beyond its KitsCount.
		if (Name == "Bullet")
		{
			MaxKit++;
		}

		Rival = CarGO.name.Contains("Rival");
		PhysicsEnabled = true;

		// Names match exactly and case-sensitively, so "body" and "Body" are two different
		// objects; UCBodyGO is the one suspension moves and tilts. A name that isn't found gives
		// null, and reading gameObject from it throws.
		BodyGO = RecursiveFindTransform("body").gameObject;
		UCBodyGO = RecursiveFindTransform("Body").gameObject;
		WindowGO = RecursiveFindTransform("window").gameObject;

		SuspensionParent = RecursiveFindTransform("Suspensions");
		// Both axles must hold a susp_spring child. Their starting scales are kept as the base for
		// UpdateSuspensionsSprings.
		SuspDumpsTransform = new Transform[2]
		{
			SuspensionParent.FindChild ("FrontAxis").Find("susp_spring"),
			SuspensionParent.FindChild ("RearAxis").Find("susp_spring")
		};
		SuspDumpsScales = new Vector3[2]
		{
			SuspDumpsTransform[0].localScale,
			SuspDumpsTransform[1].localScale
		};
		SuspOldDist = 0f;

		NeonColor = new Color(0f, 0.1f, 1f, 0.8f);
		NeonFlickerPeriod = -1f;
		NeonCurFlickerTime = 0f;
		NeonCurFlickerDir = false;

		// Outside race a scene object named NeonPointLight must exist. In race the light stays
		// null, and every point-light method skips it.
		if (Configuration.Mode != GameModeE.Race)
		{
			NeonPointLight = GameObject.Find ("NeonPointLight").GetComponent<Light>();
		}

		// The collider object and its first child are both tagged.
		GameObject collider = RecursiveFindTransform("Collider").gameObject;
		collider.tag = "UnityPhysicsCar";
		collider.transform.GetChild(0).tag = "UnityPhysicsCar";

		CarGO.AddComponent<FlareController>();

		FrontElems = RecursiveFindTransform("FrontElements");

		// Kit bodies are named kit01_body, kit02_body and so on, one per kit up to MaxKit.
		for (int i = 0; i < MaxKit; i++)
		{
			BodyKitsGO[i] = RecursiveFindTransform("kit0" + (i + 1) + "_body").gameObject;
		}

		// In race mode only the player's car gets kit and exhaust setup and collider layer 4 here.
		// Every other mode sets up kits and exhausts for every car.
		if (Configuration.Mode == GameModeE.Race)
		{
			VisibleDriver(true);

			if (!Rival)
			{
				InitializeBodyKitsAndExhausts();
			}

			if (!Rival)
			{
				Transform collider_tranform = RecursiveFindTransform("Collider");
				collider_tranform.gameObject.layer = 4;
				collider_tranform.GetChild(0).gameObject.layer = 4;
			}

			WindowGO.renderer.material.SetColor("_ReflectColor", new Color(0.45f, 0.45f, 0.45f, 1f));
		}
		else
		{
			InitializeBodyKitsAndExhausts();
		}

		// Runs after the kit choice has set CurrentKit, so the gift material goes only on Fighter
		// cars still on the base body.
		if (Name.Contains("Fighter") && Configuration.Data.SocialWindowGift && CurrentKit == -1)
		{
			BodyGO.renderer.material = (Material)Resources.Load("body_fighter_uwrap", typeof(Material));
		}

		// Wheels are built after the kit choice because ChangeDisk ends by repainting, which
		// paints the current BodyGO.
		InitializeWheels();

		// Chrome is swapped last so that the newly created disks are included.
		ReplaceChromeObjects(CarGO.transform);
	}

	//---
	public GameObject GetCurrentBody()
	{
		// -1 selects the base body; any other value indexes the kit bodies found in the
		// constructor.
		if (CurrentKit == -1)
		{
			return BodyGO;
		}
		else
		{
			return BodyKitsGO[CurrentKit];
		}
	}

	//---
	public void SetCustomPaint(Color _color)
	{
		// Defaults to the body and, through the next overload, to the metallic material type.
		SetCustomPaint(_color, PaintCarPartsE.Body);
	}

	//---
	public void SetCustomPaint(Color _color, PaintCarPartsE _part)
	{
		SetCustomPaint(_color, _part, PaintMaterialTypeE.Metallic);
	}

	//---
	public void SetCustomPaint(Color _color, PaintCarPartsE _part, PaintMaterialTypeE _mat_type)
	{
		if (_part == PaintCarPartsE.Body)
		{
			// The template is picked by the material type's integer value, so PaintBodyMaterials
			// must be ordered like PaintMaterialTypeE.
			Material bpm = new Material(StaticCarsController.PaintBodyMaterials[((int)_mat_type)]);
			bpm.color = _color;
			// A second copy keeps the base body's current main texture. Kit bodies get the copy
			// without it, and the spoiler gets the textured one.
			Material new_bpm = new Material(bpm);
			new_bpm.mainTexture = BodyGO.renderer.material.mainTexture;
			BodyGO.renderer.material = new_bpm;
			for (int i = 0; i < MaxKit; i++)
			{
				if (BodyKitsGO[i] != null) BodyKitsGO[i].renderer.material = bpm;
			}
			if (KitsControl != null)
			{
				KitsControl.ChangeSpoilerMaterial(new_bpm);
			}
			SetBodyCube();
		}
		else
		{
			// Any part other than Body paints the four disks.
			Material dpm = new Material(StaticCarsController.PaintDisksMaterials[((int)_mat_type)]);
			dpm.color = _color;
			if (_mat_type == PaintMaterialTypeE.Metallic)
			{
				Color spec_color = new Color(0.7f, 0.7f, 0.7f);
				// Two exact grey values get a white highlight instead of the 0.7 grey. The
				// comparison is exact, so a grey that differs in the last digit keeps 0.7.
				if (_color.r == 0.4f && _color.g == 0.4f && _color.b == 0.4f)
				{
					spec_color = new Color(1f, 1f, 1f);
				}
				if (_color.r == 0.4191176f && _color.g == 0.4191176f && _color.b == 0.4191176f)
				{
					spec_color = new Color(1f, 1f, 1f);
				}
				dpm.SetColor("_SpecColor", spec_color);
			}
			for (int i = 0; i < 4; i++)
			{
				GameObject disk_go = DisksGO[i];
				disk_go.renderer.material = dpm;
				// Matt disks go to layer 9. Otherwise the left-side disks (indices 0 and 2, FL and
				// RL) go to layer 15 and the right-side ones to 14, the same split ChangeDisk
				// uses.
				if (_mat_type == PaintMaterialTypeE.Matt)
				{
					disk_go.layer = 9;
				}
				else if (i == 0 || i == 2)
				{
					disk_go.layer = 15;
				}
				else
				{
					disk_go.layer = 14;
				}
			}
		}
	}

	//---
	public void InitializeRaceNeon()
	{
		// Needs NeonParent from InstallNeon. If no neon is saved for this car, the neon object is
		// destroyed and the field cleared, so later calls that check NeonParent skip it.
		int idx = Configuration.CheckNeon(Name);
		if (idx == -1)
		{
			UnityEngine.Object.Destroy(NeonParent.gameObject);
			NeonParent = null;
			return;
		}
		Transform back_plane = NeonParent.FindChild("neon_plane_rear");
		Vector3 pos = back_plane.transform.localPosition;
		// The rear plane is raised 0.065 and moved 0.09 back in local units. The rest of the first
		// four children are turned off, which leaves only the rear glow.
		pos.y += 0.065f;
		pos.z -= 0.09f;
		back_plane.transform.localPosition = pos;
		for (int i = 0; i < 4; i++)
		{
			Transform child = NeonParent.GetChild(i);
			if (child.name != "neon_plane_rear")
			{
				child.active = false;
			}
		}
	}

	//---
	public void SwitchNeonFlicker(bool _enable)
	{
		// Enabling sets a default 1.5 s period and restarts the fade-out from full. Disabling also
		// restores full alpha on the neon and the point light, so they don't stay mid-fade.
		if (_enable)
		{
			NeonFlickerPeriod = 1.5f;
			NeonCurFlickerTime = 0f;
			NeonCurFlickerDir = false;
		}
		else
		{
			NeonFlickerPeriod = -1f;
			NeonCurFlickerTime = 0f;
			NeonCurFlickerDir = false;
			SetNeonAlpha(1f);
			SetNeonPointLightAlpha(1f);
		}
	}

	//---
	public void ChangeNeonType(int _id)
	{
		NeonCurrentType = _id;
		// The first renderer's material is edited and then shared by all four, so they all show
		// the lamp texture loaded from NeonLamps/Lamp plus the id.
		Material new_neon = NeonRenders[0].material;
		Texture lamp_texture = (Texture)Resources.Load("NeonLamps/Lamp" + _id, typeof(Texture));
		new_neon.SetTexture("_MainTex", lamp_texture);
		for (int i = 0; i < 4; i++)
		{
			NeonRenders[i].material = new_neon;
		}
		VisibleNeon(true);
	}

	//---
	public void HideSuspensions()
	{
		SuspensionParent.gameObject.SetActiveRecursively(false);
	}

	//---
	public void SetVertexLitWheels()
	{
		// The first disk's material gets the VertexLit shader and is shared by all four disks. The
		// tires are handled the same way below.
		Material disks_m = DisksGO[0].renderer.material;
		disks_m.shader = Shader.Find("VertexLit");
		for (int i = 0; i < 4; i++)

		{
			DisksGO[i].renderer.material = disks_m;
		}

		Material wheels_m = WheelsGO[0].renderer.material;
		wheels_m.shader = Shader.Find("VertexLit");
		for (int i = 0; i < 4; i++)
		{
			WheelsGO[i].renderer.material = wheels_m;
		}
	}

	//---
	public void CheckAndVisibleNeon(bool _visible)
	{
		// Showing is skipped unless the car has a saved neon. Hiding always goes through when
		// NeonParent exists.
		if (_visible)
		{
			int idx = Configuration.CheckNeon(Name);
			if (idx == -1)
			{
				return;
			}
		}
		if (NeonParent != null)
		{
			NeonParent.gameObject.SetActiveRecursively(_visible);
			VisibleNeonPointLight(_visible);
		}
	}

	//---
	public void VisibleNeon(bool _visible)
	{
		if (NeonParent != null)
		{
			NeonParent.gameObject.SetActiveRecursively(_visible);
			VisibleNeonPointLight(_visible);
		}
	}
	//---
	public void VisibleNeonPointLight(bool _visible)
	{
		if (NeonPointLight != null)
		{
			NeonPointLight.enabled = _visible;
			SetNeonPointLightColor(NeonColor);
		}
	}

	//---
	public void SetNeonPointLightColor(Color _color)
	{
		// The point light always gets full alpha; fading is carried by its intensity instead.
		_color.a = 1;
		if (NeonPointLight != null)
		{
			NeonPointLight.color = _color;
		}
	}

	//---
	public void SetNeonPointLightAlpha(float _alpha)
	{
		if (NeonPointLight != null)
		{
			// Alpha 1 gives intensity 0.6. During flicker the fade step is passed in here.
			NeonPointLight.intensity = _alpha * 0.6f;
		}
	}

	//---
	public void InstallNeon()
	{
		// NeonParent and its renderers are looked up only once. The first four children of
		// NeonParent are taken as the neon renderers, and one of them is the rear plane.
		if (NeonParent == null)
		{
			NeonParent = TF.FindChild("NeonParent");
			NeonRearPlaneRender = NeonParent.FindChild("neon_plane_rear").gameObject.GetComponent<MeshRenderer>();
			NeonRenders = new MeshRenderer[4];
			for (int i = 0; i < 4; i++)
			{
				NeonRenders[i] = NeonParent.GetChild(i).gameObject.GetComponent<MeshRenderer>();
			}
		}
		// Outside race the neon is moved under the car's parent and set to world height 0.092, so
		// it no longer moves with the car's transform.
		if (Configuration.Mode != GameModeE.Race)
		{
			NeonParent.parent = this.TF.parent;
			Vector3 pos = NeonParent.position;
			pos.y = 0.092f;
			NeonParent.position = pos;
		}
		// A saved neon is shown with its lamp texture, color and flicker; with none saved it is
		// hidden.
		int idx = Configuration.CheckNeon(Name);
		if (idx == -1)
		{
			VisibleNeon(false);
		}
		else
		{
			VisibleNeon(true);
			NeonInfo neon = Configuration.GetNeons(idx);
			ChangeNeonType(neon.ResId);
			SetNeonColor(neon.LampColor);
			SetNeonFlicker(neon.Flicker);
		}
	}

	//---
	public void SetNeonColor(Color _lamp_color)
	{
		// Without flicker the alpha is fixed at 0.8, the same as SetNeonAlpha(1). While
		// flickering, the material's current alpha is kept so a color change doesn't jump the
		// fade.
		Material neon_mat = NeonRearPlaneRender.material;
		_lamp_color.a = (NeonFlickerPeriod == -1f) ? 0.8f : neon_mat.color.a;
		neon_mat.color = _lamp_color;
		for (int i = 0; i < 4; i++)
		{
			if (NeonRenders[i] != null)
			{
				NeonRenders[i].material = neon_mat;
			}
		}
		// Stored so that SetNeonAlpha and the point light reuse this color.
		NeonColor = _lamp_color;
		SetNeonPointLightColor(_lamp_color);
	}

	//---
	public void SetNeonFlicker(float _flicker)
	{
		Debug.Log("SetNeonFlicker " + _flicker);
		// -1 turns flicker off. Any other value replaces the default period after
		// SwitchNeonFlicker has reset the fade state.
		if (_flicker != -1f)
		{
			SwitchNeonFlicker(true);
			NeonFlickerPeriod = _flicker;
		}
		else
		{
			SwitchNeonFlicker(false);
		}
	}

	//---
	public void SetNeonAlpha(float _alpha)
	{
		Material neon_mat = NeonRearPlaneRender.material;
		// Alpha is scaled by 0.8, so full alpha 1 gives 0.8. The rear plane's material is then
		// shared by all four renderers.
		NeonColor.a = _alpha * 0.8f;
		neon_mat.color = NeonColor;
		for (int i = 0; i < 4; i++)
		{
			if (NeonRenders[i] != null)
			{
				NeonRenders[i].material = neon_mat;
			}
		}
	}

	//---
	public void SetSuspensionDistance(float _dist)
	{
		// The 0..1 value is mapped in two linear halves: 0.5 gives 0, 0 gives MinLimit and 1 gives
		// MaxLimit. For 0.25, (0.25-0.5)*0.25 = -0.0625; negated and divided by 0.125 that is 0.5,
		// so the result is half of MinLimit.
		float MinLimit = Info.SuspLimits.MinDistance;
		float MaxLimit = Info.SuspLimits.MaxDistance;
		Func<float, float> ChangeValue = delegate(float _s_value)
		{
			_s_value -= 0.5f;
			_s_value *= 0.25f;
			if (_s_value < 0)
			{
				_s_value = -_s_value / 0.125f * (MinLimit);
			}
			else
			{
				_s_value = (_s_value / 0.125f) * (MaxLimit);
			}
			return _s_value;
		};
		_dist = ChangeValue(_dist);		
		// The clamp keeps inputs outside 0..1 within the car's limits.
		_dist = Mathf.Clamp(_dist, MinLimit, MaxLimit);
		Vector3 body_position = UCBodyGO.transform.localPosition;
		// Removing the old offset before adding the new one means repeated calls set the height
		// rather than add to it.
		body_position.y -= SuspOldDist;
		body_position.y += _dist;
		UCBodyGO.transform.localPosition = body_position;
		SuspOldDist = _dist;
		UpdateSuspensionsSprings();
	}

	//---
	public void SetSuspensionMassPoint(float _mp)
	{
		Debug.Log(_mp);
		// The 0..1 value is centred to -0.5..0.5 and scaled to a tilt of up to 2 degrees either
		// way. When the body is lowered, the range shrinks in proportion. With MinDistance -0.04
		// and SuspOldDist -0.02, percent is 0.5 and the factor is 2, so an input of 1 gives 1
		// degree; at full lowering the tilt is 0.
		_mp -= 0.5f;
		float minus_pow = 4f;
		if (SuspOldDist < 0)
		{
			float min_dist = Info.SuspLimits.MinDistance;
			float percent = 1f - SuspOldDist / min_dist;			
			minus_pow = percent * 4f;
		}
		_mp *= minus_pow;
		// The tilt is written as a world euler x angle, and the other two angles are kept.
		Vector3 body_angles = UCBodyGO.transform.eulerAngles;
		body_angles.x = _mp;
		UCBodyGO.transform.eulerAngles = body_angles;
		// Stores the tilt in degrees rather than the 0..1 input; it must be set before
		// UpdateSuspensionsSprings reads it.
		SuspOldMassPoint = _mp;
		UpdateSuspensionsSprings();
	}

	//---
	public void UpdateSuspensionsSprings()
	{
		// Each spring's y scale is its starting scale plus 15 times the height offset, then
		// shifted by 0.4 times the size of the tilt. A negative tilt raises the front and lowers
		// the rear, and any other tilt does the reverse. With offset 0.02 and tilt 1, the front
		// changes by 0.3-0.4 = -0.1 and the rear by 0.3+0.4 = 0.7.
		Vector3 sscale_f = SuspDumpsScales[0];
		Vector3 sscale_r = SuspDumpsScales[1];
		float sscale_fy = sscale_f.y;
		float sscale_ry = sscale_r.y;
		float mp = SuspOldMassPoint;
		float abs_mp = Math.Abs(mp);
		float change_mp = abs_mp * 0.4f;
		sscale_fy += (SuspOldDist * 15f);
		sscale_ry += (SuspOldDist * 15f);
		if (mp < 0)
		{
			sscale_fy += change_mp;
			sscale_ry -= change_mp;
		}
		else
		{
			sscale_fy -= change_mp;
			sscale_ry += change_mp;
		}
		SuspDumpsTransform[0].localScale = new Vector3(sscale_f.x, sscale_fy, sscale_f.z);
		SuspDumpsTransform[1].localScale = new Vector3(sscale_r.x, sscale_ry, sscale_r.z);
	}

	//---
	public void Update()
	{
		// Runs only once InstallNeon has found the rear plane and flicker is on. The step, time
		// divided by period, runs from 0 to 1 and is used as the alpha when fading in, or 1 minus
		// it when fading out. After each period the timer resets and the direction flips, so a
		// period of 1.5 gives a 3 s dim-and-brighten cycle. On the last frame of a fade the step
		// can pass 1 slightly before the reset.
		if (NeonRearPlaneRender != null && NeonFlickerPeriod != -1f)
		{
			NeonCurFlickerTime += Time.deltaTime;
			float _step = NeonCurFlickerTime / NeonFlickerPeriod;
			if (NeonCurFlickerDir)
			{
				SetNeonAlpha(_step);
				SetNeonPointLightAlpha(_step);
			}
			else
			{
				SetNeonAlpha(1f - _step);
				SetNeonPointLightAlpha(1f - _step);
			}
			if (NeonCurFlickerTime >= NeonFlickerPeriod)
			{
				NeonCurFlickerTime = 0f;
				NeonCurFlickerDir = !NeonCurFlickerDir;
			}
		}
	}

	//---
	public void InitializeWheels()
	{
		// Wheels are found as TireFL, TireFR, TireRL and TireRR. A child whose name contains Brake
		// becomes that wheel's brake, and if there are several the last one wins.
		for (int i = 0; i < 4; i++)
		{
			WheelsGO[i] = RecursiveFindTransform("Tire" + WheelsString[i]).gameObject;
			Transform wheel = WheelsGO[i].transform;
			for (int j = 0; j < wheel.childCount; j++)
			{
				string child_name = wheel.GetChild(j).name;
				if (child_name.Contains("Brake"))
				{
					BrakesGO[i] = wheel.GetChild(j).gameObject;
				}
			}
		}

		//Initialize mesh
		TiresModels = new Mesh[3];
		// The TiresModels prefab is instantiated only to read the meshes Tire1 to Tire3, then
		// destroyed.
		GameObject tires_go = (GameObject)GameObject.Instantiate(Resources.Load("TiresModels", typeof(GameObject)));
		for (int i = 0; i < 3; i++)
		{
			GameObject tire_mesh_go = tires_go.transform.FindChild("Tire" + (i + 1)).gameObject;
			TiresModels[i] = tire_mesh_go.GetComponent<MeshFilter>().mesh;
		}
		GameObject.Destroy(tires_go);

		// The starting profile indexes the three per-profile tables below, so it must be 0, 1 or
		// 2.
		CurrentTireType = Info.DWheelData.Profile;
		CurrentDiskID = Info.DWheelData.DiskID;
		CurrentDiskTransform = new Transform[WheelsGO.Length];

		BrakeDist = -0.015f;
		BrakesScale = new float[3]
		{
			0.615f,
			0.570f,
			0.535f
		};
		ProfilesDepth = new float[3]
		{
			0.09f,
			0.091f,
			0.088f
		};
		DiskPhysicsGauge = new Vector2[3]
		{
			new Vector2(0.3339f, 0.3357f),
			new Vector2(0.3135f, 0.3152f),
			new Vector2(0.2903f, 0.2919f)
		};

		// ChangeTire ends by calling ChangeDisk again, so the disks are built twice here.
		ChangeDisk(CurrentDiskID);
		ChangeTire(CurrentTireType);
	}

	//---
	public void ChangeTire(int _id)
	{
		// Each wheel must have a child named exactly Brake, or the rescale below throws.
		CurrentTireType = _id;
		for (int i = 0; i < WheelsGO.Length; i++)
		{
			MeshFilter mf = WheelsGO[i].GetComponent<MeshFilter>();
			mf.mesh = TiresModels[_id];

			//Разбираемся с тормозным диском
			Transform brake = WheelsGO[i].transform.FindChild("Brake");
			float wheel_scale = WheelsGO[i].transform.localScale.x;
			// The brake's x scale is multiplied by 2 divided by the wheel's own x scale. With a
			// wheel scale of 0.5 and profile 0, the brake becomes 2.46 by 0.615 by 0.615.
			float brake_x_factor = 2f / wheel_scale;
			float brake_scale = BrakesScale[CurrentTireType];
			brake.localScale = new Vector3(brake_scale * brake_x_factor, brake_scale, brake_scale);
		}

		// Disks are rebuilt because their position, size and brake placement depend on the
		// profile.
		ChangeDisk(CurrentDiskID);
	}

	//---
	public void ChangeDisk(int _id)
	{
		CurrentDiskID = _id;
		for (int i = 0; i < WheelsGO.Length; i++)
		{
			//Удаляем старый диск
			if (CurrentDiskTransform[i] != null)
			{
				UnityEngine.Object.Destroy(CurrentDiskTransform[i].gameObject);
			}

			// A new disk instance is loaded from DisksModels for every wheel, after the previous
			// one has been destroyed.
			string disk_name = GetCorrectDiskName(_id);
			Transform disk_tf = ((GameObject)GameObject.Instantiate(Resources.Load("DisksModels/" + disk_name, typeof(GameObject)))).transform;
			disk_tf.parent = WheelsGO[i].transform;
			// Profile 2 shifts the disk 0.0018 along local x.
			disk_tf.localPosition = new Vector3((CurrentTireType == 2) ? 0.0018f : 0f, 0f, 0f);
			disk_tf.localEulerAngles = new Vector3(0f, 90f, 0f);

			//Анализируем размер и изменяем размер диска, чтобы он стал нужного диаметра по стандарту
			Vector3 disk_size = disk_tf.gameObject.GetComponent<MeshFilter>().sharedMesh.bounds.size;
			// The mesh bounds times the prefab's scale give the disk's current size, and each axis
			// is then scaled to match the profile's gauge. With gauge x 0.3339 and a current x
			// size of 0.6678, the x scale is halved.
			Vector3 gauge_data = new Vector3(DiskPhysicsGauge[CurrentTireType].x, DiskPhysicsGauge[CurrentTireType].y, 0f);
			disk_size.Scale(disk_tf.localScale);
			DiskData disk_data = disk_tf.gameObject.GetComponent<DiskData>();
			float brake_dist = BrakeDist;
			bool hide_brakes = false;
			// A DiskData component on the prefab overrides the depth, the brake offset and the
			// brake visibility; without it the class defaults apply.
			if (disk_data != null)
			{
				gauge_data.z = disk_data.ProfilesDepth[CurrentTireType];
				brake_dist = disk_data.BrakeDistance;
				hide_brakes = disk_data.HideBrakes;
			}
			else
			{
				gauge_data.z = ProfilesDepth[CurrentTireType];
			}

			//Корректируем физическую модель
			int layer_id = (i == 0 || i == 2) ? 15 : 14;
			disk_tf.gameObject.layer = layer_id;

			//Анализируем тормозной диск
			Transform brake = WheelsGO[i].transform.FindChild("Brake");
			// The brake sits at the disk's brake offset along local x and is hidden when DiskData
			// asks for it.
			brake.localPosition = new Vector3(brake_dist, 0f, 0f);
			brake.gameObject.SetActive(!hide_brakes);

			//Продолжаем анализ диска
			Vector3 disk_new_scale = disk_tf.localScale;
			Vector3 new_scale = new Vector3(
				gauge_data.x / disk_size.x,
				gauge_data.y / disk_size.y,
				gauge_data.z / disk_size.z);
			disk_new_scale.Scale(new_scale);
			disk_tf.localScale = disk_new_scale;

			disk_tf.gameObject.name = GetCorrectDiskName(_id);
			CurrentDiskTransform[i] = disk_tf;
			DisksGO[i] = disk_tf.gameObject;
		}

		// Repainting applies the saved disk paint to the new disk objects; rivals and the shop
		// skip it.
		if (!Rival && Configuration.Mode != GameModeE.Shop)
		{
			SetPaint();
		}
	}

	//---
	private string GetCorrectDiskName(int _disk_id)
	{
		// Ids below 10 get a leading zero: 3 gives Disk03 and 12 gives Disk12.
		return "Disk" + ((_disk_id < 10) ? "0" : string.Empty) + _disk_id;
	}

	//---
	public void SetPaint()
	{
		// Saved colors hold the body first and the disks second. With none saved, only SetBodyCube
		// runs.
		bool PaintAccepted = Configuration.CheckCarColors(Name);
		if (PaintAccepted)
		{
			PaintInfo[] car_colors = Configuration.GetCarColors(Name);
			SetCustomPaint(car_colors[0]._Color, PaintCarPartsE.Body, car_colors[0].MatType);
			SetCustomPaint(car_colors[1]._Color, PaintCarPartsE.Disk, car_colors[1].MatType);
		}
		else
		{
			SetBodyCube();
		}
	}

	//---
	public void InitializeBodyKitsAndExhausts()
	{
		// For the player's car the saved kit number is 1-based, so CurrentKit becomes the kit
		// number minus 1 and stays -1 when no kit is saved.
		int kit = -1;

		//Проверяем наличие обвеса в конфигах
		if (!Rival)
		{
			kit = Configuration.CheckKit(StaticCarsController.CarModelString);
			if (kit != -1)
			{
				kit = Configuration.GetKit(kit);
				CurrentKit = kit - 1;
			}
		}

		// Race and studio modes pick kits and build exhausts; every other mode only removes every
		// exhaust group.
		if (Configuration.Mode == GameModeE.Race || Configuration.Mode == GameModeE.Studio)
		{
			if (Rival)
			{
				// Rivals get a random kit from 0 to KitsCount inclusive (0 or 1 for Ironclaw). Kit
				// 0 means the base body, so CurrentKit becomes -1.
				int rand_kit_number = Info.KitsCount;
				System.Random rnd_obj = new System.Random();
				if (Info.Name == "Ironclaw")
				{
					rand_kit_number = 1;
				}
				kit = rnd_obj.Next(0, rand_kit_number + 1);
				CurrentKit = kit - 1;
				if (kit != 0)
				{
					StaticCarsController.InstallRivalKit(kit);
				}
			}

			//Преварительная проверка выхлопных труб
			Transform exhaust = RecursiveFindTransform("exhausts");
			for (int i = 0; i < MaxKit; i++)
			{
				// Each kit may carry its own exhaust group named exhausts_kit0N. The group for the
				// chosen kit replaces the base group, and all the others are destroyed.
				Transform kit_exhaust = RecursiveFindTransform("exhausts_kit0" + (i + 1));
				if (kit_exhaust != null)
				{
					if (i + 1 == kit)
					{
						UnityEngine.Object.Destroy(exhaust.gameObject);
						exhaust = kit_exhaust;
					}
					else
					{
						UnityEngine.Object.Destroy(kit_exhaust.gameObject);
					}
				}

				// Every kit body except the chosen one is removed along with its parent. Each is
				// deactivated first because Destroy only takes effect later in the frame.
				if (CurrentKit == -1f || (CurrentKit != -1f && i != CurrentKit))
				{
					GameObject body = BodyKitsGO[i].transform.parent.gameObject;
					body.active = false;
					UnityEngine.Object.Destroy(body);
				}
			}

			// When a kit is chosen, the base body's parent is removed and BodyGO becomes the kit
			// body, so later painting targets the kit.
			if (CurrentKit != -1f)
			{
				GameObject body = BodyGO.transform.parent.gameObject;
				body.active = false;
				UnityEngine.Object.Destroy(body);
				BodyGO = BodyKitsGO[CurrentKit];
			}

			// Each pipe in the chosen group gets a nitro particle instance at its local position
			// and rotation, with emission switched off.
			ExhaustsCount = exhaust.childCount;
			ExhaustsPositions = new Vector3[ExhaustsCount];
			ExhaustsNitros = new GameObject[ExhaustsCount];

			GameObject nitro_prefab = (GameObject)Resources.Load("ExhaustNitro", typeof(GameObject));
			for (int i = 0; i < ExhaustsPositions.Length; i++)
			{
				Transform exhaust_pipe = exhaust.GetChild(i);
				ExhaustsPositions[i] = exhaust_pipe.localPosition;

				GameObject nitro = (GameObject)GameObject.Instantiate(nitro_prefab);
				nitro.transform.parent = exhaust;
				nitro.transform.localPosition = ExhaustsPositions[i];
				nitro.transform.localRotation = exhaust_pipe.localRotation;
				ExhaustsNitros[i] = nitro;
			}
			EnableNitro(false);
		}
		else
		{
			// MaxKit + 1 covers the base group at j = 0 and each kit group. This branch leaves
			// ExhaustsCount at 0, so EnableNitro does nothing.
			for (int j = 0; j < MaxKit + 1; j++)
			{
				Transform exhaust_all;
				if (j == 0)
				{
					exhaust_all = RecursiveFindTransform("exhausts");
				}
				else
				{
					exhaust_all = RecursiveFindTransform("exhausts_kit0" + j);
				}
				if (exhaust_all != null)
				{
					exhaust_all.gameObject.active = false;
					UnityEngine.Object.Destroy(exhaust_all.gameObject);
				}
			}

		}

	}

	//---
	public void DisableCollider(bool _solid)
	{
		// Passing false turns both colliders into triggers, so they report contact without
		// blocking; DisabledCollidersBool records this.
		Transform collider_parent = RecursiveFindTransform("Collider");
		collider_parent.collider.isTrigger = !_solid;
		collider_parent.GetChild(0).collider.isTrigger = !_solid;
		DisabledCollidersBool = !_solid;
	}

	//---Замена хромированных объекетов на обычных аналогов
	public void ReplaceChromeObjects(Transform _root)
	{
		// Setting 1 selects the medium material and 2 the low one; any other value leaves
		// materials alone. Every material slot whose name contains the chrome name is swapped, and
		// the whole subtree is walked.
		int chrome_level = Configuration.Data.GraphicsChromeShadersN;
		if (chrome_level <= 0 || chrome_level > 2)
		{
			return;
		}
		chrome_level--;
		string[] pref_names = new string[2]
		{
			"ChromeShadersMedium",
			"ChromeShadersLow",
		};
		Material[] new_chrome = new Material[2]
		{
			(Material)Resources.Load(pref_names[0], typeof(Material)),
			(Material)Resources.Load(pref_names[1], typeof(Material)),
		};

		if (_root.renderer != null)
		{
			int mat_count = _root.renderer.materials.Length;
			Material[] new_materials = _root.renderer.materials;
			for (int i = 0; i < mat_count; i++)
			{
				Material cur_mat = new_materials[i];
				string matname = cur_mat.name;
				if (matname.Contains("sabre_sample3_armv6"))
				{
					new_materials[i] = new_chrome[chrome_level];
				}
			}
			// Assigning the edited array back is what applies the swap to the renderer.
			_root.renderer.materials = new_materials;
		}

		int child_count = _root.childCount;
		if (child_count > 0)
		{
			for (int i = 0; i < child_count; i++)
			{
				ReplaceChromeObjects(_root.GetChild(i));
			}
		}
	}

	//---
	public void FindReflectionObjects(Transform _root)
	{
		// ReflectionObjects must be created by the caller first. Inactive objects and their
		// children are skipped. Each material slot with a _Cube or _SpecCubeIBL property gets one
		// entry, with _Cube preferred when both exist.
		if (_root.active)
		{
			if (_root.renderer != null)
			{
				string mainname = _root.name;
				int mat_count = _root.renderer.materials.Length;
				for (int i = 0; i < mat_count; i++)
				{
					Material cur_mat = _root.renderer.materials[i];
					if (cur_mat.HasProperty("_Cube") || cur_mat.HasProperty("_SpecCubeIBL"))
					{
						ReflectionObject refl_obj = new ReflectionObject();
						refl_obj.GO = _root.gameObject;
						refl_obj.MaterialID = i;
						if (cur_mat.HasProperty("_Cube"))
						{
							refl_obj.PropertyName = "_Cube";
						}
						else
						{
							refl_obj.PropertyName = "_SpecCubeIBL";
						}
						// On rival cars, parts whose names contain neither body nor window are
						// flagged as minor.
						if (Rival &&
							!mainname.Contains("body") && !mainname.Contains("window"))
						{
							refl_obj.MinorObject = true;
						}
						ReflectionObjects.Add(refl_obj);
					}
				}
			}
			int child_count = _root.childCount;
			if (child_count > 0)
			{
				for (int i = 0; i < child_count; i++)
				{
					FindReflectionObjects(_root.GetChild(i));
				}
			}
		}
	}

	//---
	public void EnableNitro(bool _enable)
	{
		for (int i = 0; i < ExhaustsCount; i++)
		{
			ExhaustsNitros[i].particleEmitter.emit = _enable;
		}
	}

	//---
	private void VisibleCar(Transform _tf, bool _visible)
	{
		// Toggles the renderers on every descendant of _tf, but not on _tf itself.
		int child_count = _tf.childCount;
		for (int i = 0; i < child_count; i++)
		{
			GameObject go = _tf.GetChild(i).gameObject;
			if (go.renderer != null)
			{
				go.renderer.enabled = _visible;
			}
			if (go.transform.childCount > 0)
			{
				VisibleCar(go.transform, _visible);
			}
		}
	}

	//---
	public Transform RecursiveFindTransform(string name)
	{
		// Searches the whole car, starting from CarGO.
		return RecursiveFindTransform(name, CarGO.transform);
	}

	//---
	public Transform RecursiveFindTransform(string name, Transform ParentTransform)
	{
		// Depth-first search by exact name, returning the first match in child order at any depth.
		// A nested call that finds nothing returns the transform it searched, and the caller reads
		// that as not found by comparing it with child.
		int ChildCount = ParentTransform.GetChildCount();
		for (int i = 0; i < ChildCount; i++)
		{
			Transform child = ParentTransform.GetChild(i);
			if (child.name == name)
				return child;

			if (child.GetChildCount() != 0)
			{
				Transform nextRecursiveFindTransform = RecursiveFindTransform(name, child);
				if (nextRecursiveFindTransform != child)
				{
					return nextRecursiveFindTransform;
				}
			}
		}
		// Only a search rooted at CarGO returns null on a miss. Called directly with another root,
		// a miss returns that root.
		if (ParentTransform != CarGO.transform)
		{
			return ParentTransform;
		}
		return null;
	}

	//---
	public void DisableKits()
	{
		// The groups kit0N and wheels_kit0N, for N from 1 to MaxKit, are hidden where they exist.
		for (int i = 0; i < MaxKit; i++)
		{
			Transform kit_tf = RecursiveFindTransform("kit0" + (i + 1));
			if (kit_tf != null)
			{
				kit_tf.VisibleMultiChildren(false);
			}
			Transform kit_wtf = RecursiveFindTransform("wheels_kit0" + (i + 1));
			if (kit_wtf != null)
			{
				kit_wtf.VisibleMultiChildren(false);
			}
		}
	}

	//---
	public int CalculateLevel()
	{
		// Uses the upgraded power in slot 0 and stores the result in PowerLevel.
		return CalculateLevel(WithUpgradeParameters[0], -1, true, 0);
	}

	//---
	public int CalculateLevel(float _power)
	{
		return CalculateLevel(_power, -1, false, 0);
	}

	//---
	public int CalculateLevel(float _power, int _upgrade_number)
	{
		return CalculateLevel(_power, _upgrade_number, false, 0);
	}

	//---
	public int CalculateLevel(float _power, int _upgrade_number, bool _save, int _sign)
	{
		int _lvl = 0;
		// LevelsPowers holds 18 pairs of bounds. Level i+1 covers power above the pair's first
		// value up to and including its second, so power at or below 65 or above 1410 gives level
		// 0.
		int _lvl_count = LevelsPowers.Length / 2;
		int[] cur_settings = new int[6];
		Array.Copy(UpgradesLevels, cur_settings, UpgradesLevels.Length);
		// Only upgrades 3, 4 and 5 change the power. For them a sign of 0 counts as +1, which
		// previews one more step of that upgrade; upgrade numbers up to 2 are not added here.
		if (_upgrade_number > 2)
		{
			if (_sign == 0)
			{
				_sign++;
			}
			cur_settings[_upgrade_number] += _sign;
		}
		// Each step of upgrades 3, 4 and 5 adds 4%, 3% and 2%, compounded in that order. Power 200
		// with upgrade 3 at level 1 becomes 208, which falls in (180, 220], so the level is 3.
		_power += (_power * cur_settings[3]) * 0.04f;
		_power += (_power * cur_settings[4]) * 0.03f;
		_power += (_power * cur_settings[5]) * 0.02f;
		for (int i = 0; i < _lvl_count; i++)
		{
			if (_power > LevelsPowers[i * 2] && _power <= LevelsPowers[i * 2 + 1])
			{
				_lvl = i + 1;
			}
		}
		if (_save)
		{
			PowerLevel = _lvl;
		}
		return _lvl;
	}

	//---
	public int CheckLevelChange(float _power, int _upgrade_number, int _sign)
	{
		// Returns the level this upgrade change would give, or -1 when that equals the stored
		// PowerLevel.
		int lvl = CalculateLevel(_power, _upgrade_number, false, _sign);
		if (lvl != PowerLevel)
		{
			return lvl;
		}
		return -1;
	}

	//--
	public void SetBodyCube()
	{
		// Only in race at graphics quality 0 does this turn off a scene object named Directional
		// light low, when one exists.
		if (Configuration.Mode == GameModeE.Race && Configuration.Data.GraphicsQualityLevel == 0)
		{
			GameObject low_light = GameObject.Find("Directional light low");
			if (low_light != null)
			{
				low_light.active = false;
			}
		}
	}

	//---
	public void CheckGraphicsDevice()
	{
	}

	//---
	public void VisibleDriver(bool _visible)
	{
		// The driver is looked up by name once and cached; a car without one throws on the line
		// after the lookup.
		if (DriverGO == null)
		{
			Transform tf = RecursiveFindTransform("driver");
			if (tf != null)
			{
				DriverGO = tf.gameObject;
			}
		}
		DriverGO.renderer.enabled = _visible;
		// Layer 2 is Unity's built-in Ignore Raycast layer.
		DriverGO.layer = 2;
	}

	//---
	public void VisibleFrontElems(bool _visible)
	{
		// Toggles only the direct children of FrontElements.
		int child_count = FrontElems.childCount;
		for (int i = 0; i < child_count; i++)
		{
			FrontElems.GetChild(i).gameObject.active = _visible;
		}
	}

	//---
	public void DisabledUnityCarPhysics(bool _enable)
	{
		// AxisCarController is used for the arcade controller type and MobileCarController
		// otherwise. Passing true turns the sound, controller, dynamics, drivetrain and wheel
		// components on, and false turns them off.
		CarController controller = CarGO.GetComponent<AxisCarController>();
		CarDynamics dynamics = CarGO.GetComponent<CarDynamics>();
		if (dynamics.controller != CarDynamics.ControllerType.Arcade)
		{
			controller = CarGO.GetComponent<MobileCarController>();
		}
		PhysicsEnabled = _enable;
		CarGO.GetComponent<SoundController>().enabled = _enable;
		controller.enabled = _enable;
		CarGO.GetComponent<CarDynamics>().enabled = _enable;
		CarGO.GetComponent<Drivetrain>().enabled = _enable;
		CarGO.GetComponent<Wheels>().enabled = _enable;
		// The per-wheel steps run only when the car has no NotBatching object. Wheel components
		// sit on each wheel's parent and brakes are marked static. When the first brake exists,
		// the Rigidbody is destroyed for either value of the flag.
		if (RecursiveFindTransform("NotBatching") == null)
		{
			for (int i = 0; i < 4; i++)
			{
				WheelsGO[i].transform.parent.GetComponent<Wheel>().enabled = _enable;
				if (BrakesGO[i] != null)
				{
					BrakesGO[i].isStatic = true;
				}
			}
			if (BrakesGO[0] != null)
			{
				UnityEngine.Object.Destroy(CarGO.GetComponent<Rigidbody>());
			}
		}
	}

	//---
	public void HideWheels(bool[] _wheels)
	{
		for (int i = 0; i < 4; i++)
		{
			if (WheelsGO[i] != null)
			{
				// The wheel's children follow the flag, the wheel object itself is set active
				// again, and its own renderer takes the flag. The array needs four entries in FL,
				// FR, RL, RR order.
				WheelsGO[i].SetActiveRecursively(_wheels[i]);
				WheelsGO[i].SetActive(true);
				if (WheelsGO[i].renderer != null)
				{
					WheelsGO[i].renderer.enabled = _wheels[i];
				}
			}
		}
	}

	//---
	public void HideBrakes(bool[] _wheels)
	{
		// Only the first brake is checked; then all four brake renderers are set.
		if (BrakesGO[0] != null)
		{
			for (int i = 0; i < 4; i++)
			{
				BrakesGO[i].renderer.enabled = _wheels[i];
			}
		}
	}


}
