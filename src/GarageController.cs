/*
 * Runs the garage scene. Start loads configuration and passes the inspector-assigned GUIStyles to
 * StaticCarsController. On small screens it shrinks their font sizes before
 * StaticCarsController.Init runs. It then finds six roof fans and gives each a random spin speed.
 * If the tutorial has not been passed in main mode, it jumps straight to level 2. Update spins the
 * fans, reacts to the K and L keys and calls Configuration.Update every frame. The public methods
 * add money, finish the after-tutorial flow and start an asset-unload coroutine.
 */
using System;
using UnityEngine;

public class GarageController : MonoBehaviour
{
	public GUIStyle TopCarNameLabelGS;
	public GUIStyle TopCarInformationLabelGS;
	public GUIStyle SideUpgradePartNameGS;
	public GUIStyle SideUpgradePartPriceGS;
	public GUIStyle SideUpgradePartDescriptionGS;
	public GUIStyle SideCarFeaturesNameLabelGS;
	public GUIStyle SideCarFeaturesInformationLabelGS;

	/// <summary>
	/// Fan transforms are found by name in Start; Update indexes them in parallel with
	/// RoofFansSpeeds.
	/// </summary>
	private Transform[] RoofFans;

	/// <summary>
	/// Spin speed per fan in degrees per second, because Update scales it by Time.deltaTime.
	/// </summary>
	private int[] RoofFansSpeeds;

	private Font MemoryFont;

	/// <summary>
	/// The pending unload operation, which the coroutine polls until it finishes.
	/// </summary>
	private AsyncOperation _async;

	/// <summary>
	/// Set to 1 after the tutorial level load, so the Start check that requires 0 fires at most
	/// once per instance.
	/// </summary>
	private int RaceLoadCount;
	
	public GarageController() : base()
	{
	}

	private void Start()
	{
		Configuration.Init();
		// GUIStyle is a class, so StaticCarsController shares these same objects and also sees the
		// font-size changes made below.
		StaticCarsController.TopCarNameLabelGS					= this.TopCarNameLabelGS;
		StaticCarsController.TopCarInformationLabelGS				= this.TopCarInformationLabelGS;
		StaticCarsController.SideUpgradePartNameGS				= this.SideUpgradePartNameGS;
		StaticCarsController.SideUpgradePartPriceGS				= this.SideUpgradePartPriceGS;
		StaticCarsController.SideUpgradePartDescriptionGS			= this.SideUpgradePartDescriptionGS;
		StaticCarsController.SideCarFeaturesNameLabelGS			= this.SideCarFeaturesNameLabelGS;
		StaticCarsController.SideCarFeaturesInformationLabelGS	= this.SideCarFeaturesInformationLabelGS;
		this.MemoryFont = this.TopCarNameLabelGS.font;
		if (ScreenValues.SmallResolution)
		{
			this.TopCarInformationLabelGS.fontSize   = 12;
			this.SideCarFeaturesNameLabelGS.fontSize = 12;
			this.SideCarFeaturesInformationLabelGS.fontSize = 12;
			this.TopCarNameLabelGS.fontSize          = 24;
			this.SideUpgradePartNameGS.fontSize      = 12;
			this.SideUpgradePartPriceGS.fontSize     = 12;
			this.SideUpgradePartDescriptionGS.fontSize = 10;
		}
		// Runs only after the styles are shared and resized.
		StaticCarsController.Init();
		int fanCount = 6;
		this.RoofFans = new Transform[fanCount];
		this.RoofFansSpeeds = new int[fanCount];
		System.Random random = new System.Random();
		for (int i = 0; i < fanCount; i++)
		{
			// Objects must be named RoofFan1 to RoofFan6; if one is missing, Find returns null and
			// reading .transform throws.
			this.RoofFans[i] = GameObject.Find("RoofFan" + (i + 1)).transform;
			// Next's upper bound is exclusive, so speeds fall from 30 to 59.
			this.RoofFansSpeeds[i] = random.Next(30, 60);
		}
		

		// The tutorial race loads only when it is unpassed, the mode is Main, it has not been
		// loaded yet and the player is not returning from it.
		if (!Configuration.Data.TutorialPassed && Configuration.Mode == GameModeE.Main && this.RaceLoadCount == 0 && !StaticRaceController.AfterRaceData.AfterTutorial)
		{
			Debug.Log("Load 2 Level");
			new LoadingScreen().Build();
			Configuration.LoadLevel(2);
			this.RaceLoadCount = 1;
		}
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.K))
		{
			Configuration.InterfaceControl.OpenStableProtectWindow();
		}
		if (Input.GetKeyUp(KeyCode.L))
		{
			Configuration.InterfaceControl.CloseStableProtectWindow();
		}
		for (int i = 0; i < this.RoofFans.Length; i++)
		{
			Vector3 angles     = this.RoofFans[i].eulerAngles;
			float eulerAnglesY = angles.y;
			eulerAnglesY += this.RoofFansSpeeds[i] * Time.deltaTime;
			// Keeps the angle near 0–360; for example, 359.8 + 45 × 0.02 = 360.7 becomes 0.7.
			if (eulerAnglesY > 360f)
			{
				eulerAnglesY -= 360f;
			}
			angles.y            = eulerAnglesY;
			this.RoofFans[i].eulerAngles = angles;
		}
		Configuration.Update();
	}

	public void MoneyBoost()
	{
		// The SecFloat + operator builds a new value 300 higher; the text refresh and save then
		// persist it.
		Configuration.Data.CurrentMoney += 300f;
		Configuration.UpdateText();
		Configuration.SaveData();
	}

	public void AfterTutorialNext()
	{
		Configuration.InterfaceControl.CloseAfterTutorialWindow();
		Configuration.ShowUserInformation(true);
		// The car is added before ChangeCar(0) selects the first slot.
		Configuration.AddCar("Kopeyka", 1f);
		StaticCarsController.ChangeCar(0);

		Configuration.Data.NotFirstLaunch = true;
		Configuration.Data.TutorialPassed = true;

		StaticRaceController.AfterRaceData.AfterTutorial = false;

		RaceController.Tutorial = false;

		// On SecFloat, & is not bitwise: it replaces the debt with exactly 100 and keeps the
		// instance's multiplier.
		Configuration.Data.Debt &= 100f;

		Configuration.UpdateText();
		Configuration.SaveData();

		Configuration.SwitchGameMode(GameModeE.Garage);
		new GarageMenu().Build();
	}

	public void UnloadUnusedAssets()
	{
		base.StartCoroutine(AUnloadUnusedAssets());
	}

	/// <summary>
	/// Yields once per frame until Unity reports the unload as done.
	/// </summary>
	public System.Collections.IEnumerator AUnloadUnusedAssets()
	{
		this._async = Resources.UnloadUnusedAssets();
		while (!this._async.isDone)
		{
			yield return null;
		}
		yield break;
	}
}
