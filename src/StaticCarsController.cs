/*
 * Holds the shared state for the car on show and the rival car, and the logic that spawns them.
 * Init builds the six upgrade parts and the paint materials, then loads the player's car through
 * ChangeCar. ChangeCar picks a car id according to the game mode and the mode string, and
 * instantiates its prefab at a named spawn point. It then fits kits, neon, suspension, paint and
 * upgrade values onto a new CurrentCarInfo. The Features array is shared by ChangeCar,
 * ApplyCarUpgrade and GenerateFeaturesString, which turns it into the feature and upgrade panel
 * text. Update runs the short physics delay set by each non-race car change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Static Cars Controller
/// </summary>
public class StaticCarsController
{
	#region Textures, GUIStyles etc.
	/// <summary>
	/// Sized for three textures; nothing shown here fills it.
	/// </summary>
	public static Texture2D[] GUITextures = new Texture2D[3];
	
	public static UnityEngine.GUIStyle TopCarNameLabelGS;
	public static UnityEngine.GUIStyle TopCarInformationLabelGS;
	
	public static UnityEngine.GUIStyle SideUpgradePartNameGS;
	public static UnityEngine.GUIStyle SideUpgradePartPriceGS;
	public static UnityEngine.GUIStyle SideUpgradePartDescriptionGS;
	
	public static UnityEngine.GUIStyle SideCarFeaturesNameLabelGS;
	public static UnityEngine.GUIStyle SideCarFeaturesInformationLabelGS;
	
	/// <summary>
	/// Taken from ScreenValues in Init, but only outside Race and Studio modes.
	/// </summary>
	public static Rect[] CarInfoRects;
	
	#endregion
	
	#region Variables
	
	//true - show GUI rules
	//false - disable GUI rules
	private static bool GUIR = false;
	
	public static RTColorPicker ColorPicker;
	
	/// <summary>
	/// Counts car changes outside races; ChangeCar resets it and unloads unused assets once it
	/// passes 5, which happens on every sixth change.
	/// </summary>
	private static int ChangesCars = 0;
	/// <summary>
	/// Index into Configuration.PlayerCars for the garage car, moved by "offset" changes and
	/// re-synced after "load_player_car".
	/// </summary>
	public static int GarageCarCount = 0;
	public static PaintCarPartsE LastPaintPart;
	/// <summary>
	/// Seconds left before Update re-enables physics; ChangeCar sets it to 0.5 outside races.
	/// </summary>
	private static float PhysicsDisabledTime;
	
	public static GUITexture UnionCarInfoPanelGT;
	public static GUITexture CarBrandGUITexture;
	#endregion
	
	#region Cars
	//Cars
	public static CarInfo[] Cars;
	/// <summary>
	/// Unupgraded copy of Features (power, weight, inertia, nitro), taken in ChangeCar before any
	/// upgrades are applied.
	/// </summary>
	public static float[] BaseParameters = new float[4];
	
	//standart colors
	public static Color[] StandartRivalColors;
	
	//Current Player Car
	public static CurrentCarInfo UserCurrentCar;
	//Current Rival Car
	public static CurrentCarInfo RivalCurrentCar;
	
	
	//string with Car Model
	public static string CarModelString = String.Empty;
	//string with Car Price
	public static string CarPriceString = String.Empty;
	
	
	/// <summary>
	/// Uprade Parts
	/// 0-Engine; 1-Tubro; 2-Transmission; 3-Nitro; 4-Weight; 5-Tires
	/// </summary>
	public static UpgradePartInformation[] UpgradeParts;
	
	/// <summary>
	/// Set with CurrentTuningPart in ShowCarUpgradePart, before GenerateFeaturesString reads both.
	/// </summary>
	public static UpgradePartInformation CurrentTuningPartInformation;
	public static UpgradeCarPartsE CurrentTuningPart;
	
	public static int CurrentCarID = 0;
	public static bool LookAroundBool = true;
	
	
	/// <summary>
	/// Power - 0
	/// Weight - 1
	/// Inertia - 2
	/// Nitro - 3
	/// </summary>
	public static float[] Features;
	
	//Car Features
	public static string[] CarFeatures;
	
	//Show Car Information
	public static string CarInformationString;
	public static string CarFeaturesString;
	
	public static bool ShowCarInformationText = false;
	public static bool ShowCarFeaturesText = false;
	public static bool ShowCarUpgradeText = false;
	public static bool ShowColorPickerState = false;
	//Upgrades
	
	
	public static int[] UpgradesLevels;
	/// <summary>
	/// Not touched by the code here.
	/// </summary>
	public static bool[] FeaturesState;
	#endregion
	
	#region Scene Methods
	
	//materials
	public static Material[] PaintBodyMaterials;
	/// <summary>
	/// Index-aligned with PaintBodyMaterials: metallic, caramel, matt, chrome.
	/// </summary>
	public static Material[] PaintDisksMaterials;
	#region Scene Methods
	/// <summary>
	/// Init this instance.
	/// </summary>
	public static void Init()
	{
		// CarFeatures and CarInfoRects are only filled outside Race and Studio, so code that reads
		// them in those modes sees whatever they held before.
		if (Configuration.Mode != GameModeE.Race && Configuration.Mode != GameModeE.Studio)
		{
			CarFeatures = Configuration.LangStruct.CarFeatures;
			CarInfoRects = ScreenValues.CarInfoRects;
		}
		//cars database
		Cars = Configuration.CarsDB.CarsData;
		
		// Each part gets four per-feature deltas in Features order (power, weight, inertia, nitro)
		// plus one extra float. For example, Weight lowers both weight and inertia by 0.05 per its
		// array.
		UpgradeParts = new UpgradePartInformation[6];
		//engine
		UpgradeParts[0] = new UpgradePartInformation(UpgradeCarPartsE.Engine, new float[]{0.06f,0,0,0}, 0.08f);
		//turbo
		UpgradeParts[1] = new UpgradePartInformation(UpgradeCarPartsE.Turbo, new float[]{0.04f,0,0,0}, 0.06f);
		//transmission
		UpgradeParts[2] = new UpgradePartInformation(UpgradeCarPartsE.Transmission, new float[]{0.025f,0,0,0}, 0.05f);
		//nitro
		UpgradeParts[3] = new UpgradePartInformation(UpgradeCarPartsE.Nitro, new float[]{0,0,0,0.15f}, 0.10f);
		//weight
		UpgradeParts[4] = new UpgradePartInformation(UpgradeCarPartsE.Weight, new float[]{0,-0.05f,-0.05f,0}, 0.07f);

		//tires
		UpgradeParts[5] = new UpgradePartInformation(UpgradeCarPartsE.Tires, new float[]{0,0,0.15f,0}, 0.09f);
		
		PaintBodyMaterials = new Material[]{
			(Material)Resources.Load("PaintMaterials/MetallicShader", typeof(Material)),
			(Material)Resources.Load("PaintMaterials/CaramelShader", typeof(Material)),
			(Material)Resources.Load("PaintMaterials/MattShader", typeof(Material)),
			(Material)Resources.Load("PaintMaterials/ChromeShader", typeof(Material))
		};
		
		PaintDisksMaterials = new Material[]{
			(Material)Resources.Load("PaintMaterials/DiskMetallicShader", typeof(Material)),
			(Material)Resources.Load("PaintMaterials/DiskCaramelShader", typeof(Material)),
			(Material)Resources.Load("PaintMaterials/DiskMattShader", typeof(Material)),
			(Material)Resources.Load("PaintMaterials/DiskChromeShader", typeof(Material))
		};
		
		
		// Must come last: ChangeCar reads Cars and UpgradeParts, which are set above.
		ChangeCar(Configuration.CurrentPlayerCar, "load_player_car");
	}
	
	/// <summary>
	/// Ons the GU.
	/// </summary>
	public static void OnGUI(){
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public static void Update(){
		//enable physics after delay
		if(Configuration.Mode != GameModeE.Race && UserCurrentCar != null && UserCurrentCar.PhysicsEnabled){
			// Once the delay runs out, physics is re-enabled on every frame in which
			// PhysicsEnabled is still true.
			if(PhysicsDisabledTime <= 0){
				UserCurrentCar.DisabledUnityCarPhysics(false);
			} else {
				PhysicsDisabledTime -= Time.deltaTime;
			}
		}
		
		if(UserCurrentCar != null)
			UserCurrentCar.Update();
		
		if(RivalCurrentCar != null)
			RivalCurrentCar.Update();
	}
	
	
	/// <summary>
	/// Visibles the car.
	/// </summary>
	/// <param name='_visible'>
	/// _visible.
	/// </param>
	public static void VisibleCar(bool _visible){
		
		//activate children
		StaticHelpFunctions.ActivateOther(UserCurrentCar.CarGO.transform, _visible);
		
		
		// The crash kit stays hidden even when _visible is true, because ActivateOther above may
		// have switched it on.
		Transform kit_crash = UserCurrentCar.CarGO.transform.FindChild("Body").FindChild("kit_crash");
		if(kit_crash != null){
			kit_crash.gameObject.SetActiveRecursively(false);
		}
		//driver
		UserCurrentCar.VisibleDriver(false);
		UserCurrentCar.DisableKits();
		
		UserCurrentCar.CheckAndVisibleNeon(_visible);
		// Passing false takes the non-shop path, so the saved kit, spoiler and wheels are put
		// back.
		InstallUserKitAndSpoilers(false);
	}
	#endregion
	#endregion
	
	#region TempCar
	/// <summary>
	/// Prefab loaded by ChangeCar; the previous one is kept in TempCarOld when a new one is loaded.
	/// </summary>
	private static UnityEngine.Object TempCar;
	private static UnityEngine.Object TempCarOld;
	#endregion
	
	/// <summary>
	/// Changes the car.
	/// </summary>
	/// <param name='change'>
	/// Change.
	/// </param>
	public static void ChangeCar(int change){
		// "offset" makes change a relative step through the shop list or the garage list.
		ChangeCar(change,"offset");
	}
	
	/// <summary>
	/// Changes the car.
	/// </summary>
	/// <param name='change'>
	/// Change.
	/// </param>
	public static void ChangeCar(int change, string mode){
		//spawn point
		GameObject spawn_point;
		
		//final car id
		int car_id = 0;
		
		//is rival car
		bool is_rival_car = mode == "rival_car";
		
		//is shop
		bool _is_shop = Configuration.Mode == GameModeE.Shop;
		
		//race
		bool _is_race = Configuration.Mode == GameModeE.Race;
			
		//spawn player car in tutorial race
		if(mode == "load_player_car" && Configuration.Mode == GameModeE.Main && StaticRaceController.BeforeRaceData.Tutorial)
		{
			// The tutorial flag is cleared here, so only the first player-car load after it
			// becomes a one-step garage move.
			StaticRaceController.BeforeRaceData.Tutorial = false;
			change = 1;
			mode = "offset";
		}
			
		// The rival uses CarPoint_4; the player uses CarPoint, or CarPoint_2 in a race, or
		// CarPointTutorial in a tutorial race.
		if(is_rival_car)
			spawn_point = GameObject.Find("CarPoint_4");
		else {
			string _spawning_point_name = "CarPoint";
			if(_is_race)
			{
				_spawning_point_name = "CarPoint_2";
				if(RaceController.Tutorial)
					_spawning_point_name = "CarPointTutorial";
			}
			spawn_point = GameObject.Find(_spawning_point_name);
		}
		
		//Getting Ready Car
		if(_is_shop)
		{
			// Shop browsing wraps once around the whole database; with 10 cars, id 9 plus 2 gives
			// 11, then 1.
			car_id = CurrentCarID + change;
			if (car_id >= Cars.Length)
			{
				car_id -= Cars.Length;
			}
			else if (car_id < 0)
			{
				car_id += Cars.Length;
			}
		}
		else if(mode == "offset")
		{
			//get player cars count
			int pc_leng = Configuration.PlayerCars.Length;
			
			//change counter
			GarageCarCount += change;
			
			//check out of the bounds
			if (GarageCarCount >= pc_leng)
			{
				// Stepping past the last garage car wraps to the first.
				GarageCarCount =  0;
			}
			else if (GarageCarCount < 0)
			{
				// Stepping back from index 0 by -1 gives pc_leng - 1, the last garage car.
				GarageCarCount = pc_leng + change;
			}
			
			//apply ID from db
			car_id = Configuration.PlayerCars[GarageCarCount];
		}
		else {
			// For "rival_car" and for modes other than "offset" outside the shop, change is an
			// absolute car id.
			car_id = change;
		}
		
		if(RaceController.Tutorial && _is_race){
			// The tutorial race forces a fixed id, and AfterTutorial then overrides every mode
			// with id 0.
			car_id = 25;
		}
		
		if(StaticRaceController.AfterRaceData.AfterTutorial){
			car_id = 0;
		}
		
		//get current car
		CarInfo _car = Cars[car_id];
			
		CarModelString = _car.Model;
		// Police is skipped unless Configuration.co() allows it. In the shop the retry doubles the
		// step from the unchanged CurrentCarID: from 3, a step of 1 landing on Police retries with
		// 2 and gives 5. A shop call in another mode falls through and loads it.
		if(CarModelString == "Police" && !Configuration.co()){
			if(_is_shop){
				if(mode == "offset"){
					ChangeCar(change*2);
					return;
				}
			} else if(is_rival_car){
				//the next car, as the quick race takes it
				ChangeCar(change + 1, mode);
				return;
			} else{
				//continue
				ChangeCar(change);
				return;
			}
		}
		
		if(CarModelString == "Fighter" && Configuration.Data.SocialWindowGift)
			CarPriceString = "-50% = " + ReturnFormat.Money(_car.Price * 0.5f);
		else
			CarPriceString = ReturnFormat.Money(_car.Price);
		
		
		// Inertia is derived from weight; a weight of 1200 gives 5000 + 2640 = 7640. Nitro starts
		// at 1.
		Features = new float[4] { _car.Power, _car.Weight, 5000 + (_car.Weight * 2.2f), 1 };
		Array.Copy(Features, BaseParameters, 4);
		
		
		//check upgrade for user cars
		if(!_is_shop && !is_rival_car){
			
			// Levels start at zero for the six parts; GetCarUpgrade is then called for the model
			// and ApplyCarUpgrade recomputes Features from the levels.
			UpgradesLevels = new int[6];
			
			Configuration.GetCarUpgrade(_car.Model);
			ApplyCarUpgrade();
		}
		
		//set upgrades levels in race tutorial
		if(_is_race && RaceController.Tutorial)
		{
			// The tutorial race fixes index 3 (Nitro) at level 3 and every other part at 0.
			UpgradesLevels = new int[]{0,0,0,3,0,0};
			ApplyCarUpgrade();
		}
		
		TempCarOld = TempCar;
		TempCar = Resources.Load(_car.Name, typeof(UnityEngine.Object));
		
		// The new car is spawned before the old one is destroyed below, so both exist for the rest
		// of this frame.
		GameObject _car_object = (GameObject) UnityEngine.Object.Instantiate(TempCar, spawn_point.transform.position, spawn_point.transform.rotation);
		
		if(!_is_race){
			CarController _com_cont = _car_object.GetComponent<CarController>();
			
			// Outside races the car is held by the handbrake while shown.
			_com_cont.handbrake = true;
			_com_cont.handbrakeInput = 1;
			
			// GUIR is only ever set to true here, after an asset unload.
			ChangesCars++;
			if(ChangesCars > 5){
				ChangesCars = 0;
				
				Configuration.GarageControl.UnloadUnusedAssets();
				GUIR = true;
			}
		}
		
		
		//remove prev car
		if(UserCurrentCar != null && !is_rival_car)
		{
			// A rival load leaves the user's car in place, and its neon parent is destroyed with
			// it.
			UnityEngine.Object.Destroy(UserCurrentCar.CarGO);
			if(UserCurrentCar.NeonParent != null)
				UnityEngine.Object.Destroy(UserCurrentCar.NeonParent.gameObject);
		}
		
		//set current car id
		CurrentCarID = car_id;
		
		if(!_is_race){
			// Scaled for the info rects: a power of 400 is sent as 50, a weight of 1200 as 60, and
			// an inertia of 7640 as about 50.9.
			float[] _car_features = new float[3] {Features[0] / 8, Features[1] / 20, Features[2] / 150};
			
			//if shop mode
			string _price = _is_shop ? CarPriceString : String.Empty;
			
			//set car features
			if(Configuration.Mode != GameModeE.Studio) Configuration.InterfaceControl.SetCarInfoRects(_car.Name, _price, _car_features);
			
			//temporary disable physics
			PhysicsDisabledTime = 0.5f;
		}
		
		// Finds this car's index in the garage list so later offset steps start from it; if the id
		// appears more than once, the last index wins.
		if(mode == "load_player_car")
		{
			int[] _cars = Configuration.PlayerCars;
			
			int _cars_count = _cars.Length, i = 0;
			for(;i<_cars_count;i++)
			{
				if(_cars[i] == CurrentCarID)
				{
					GarageCarCount = i;
				}
			}
		}
		
		
		if(is_rival_car){
			// The " Rival" suffix keeps the two spawned cars apart by name.
			_car_object.name += " Rival";
			RivalCurrentCar = new CurrentCarInfo(_car_object);
		} else {
			UserCurrentCar = new CurrentCarInfo(_car_object);
			if(Configuration.Mode != GameModeE.Race){
			Bounds _bounds = UserCurrentCar.BodyGO.GetComponent<MeshRenderer>().bounds;
			Vector3 _position = spawn_point.transform.position;
			Vector3 _car_position = UserCurrentCar.CarGO.transform.position;
			Vector3 _diff = _position - _bounds.center;
			
			// Only x is corrected: if the spawn point is at x 0 and the body bounds centre at x
			// 0.3, the car moves by -0.3, so the body is centred on the spawn point. y and z stay
			// as spawned.
			UserCurrentCar.CarGO.transform.position = new Vector3(_car_position.x + _diff.x, _car_position.y, _car_position.z);
			}
		}
		
		CurrentCarInfo _current_car = is_rival_car ? RivalCurrentCar : UserCurrentCar;
		
		//clear leafs
		_current_car.DisableKits();
		
		CarDynamics _dinam = _current_car.CarGO.GetComponent<CarDynamics>();
		
		// Cars without an OverideSuspension child get their Body lowered by 0.04 and a suspension
		// travel of 0.1; the race branch sets the same 0.1.
		float _height = 0;
		//add additional height
		if(_current_car.CarGO.transform.FindChild("OverideSuspension") == null){
			Vector3 _local_pos = _current_car.RecursiveFindTransform("Body").transform.position;
			_local_pos.y -= 0.04f;
			_current_car.RecursiveFindTransform("Body").transform.position = _local_pos;
			
			_height = 0.1f;
			if(_is_race){
				_height = 0.1f;
			}
			
			_dinam.suspensionTravelFront = _height;
			_dinam.suspensionTravelRear = _height;
		}
		
		//init body kits
		BodyKitsController _kit_contr = _current_car.CarGO.AddComponent<BodyKitsController>();
		// Every spawned car gets a new BodyKitsController, so the later kit and spoiler calls have
		// one to find.
		_kit_contr.Init(_current_car);
		_current_car.KitsControl = _kit_contr;
		
		if(!is_rival_car)
		{
			//change bodykit without shop mode
			InstallUserKitAndSpoilers(_is_shop);
			
			//install neon
			_current_car.InstallNeon();
			
			if(!_is_shop)
			{
				InstallUserSuspensions();
			} else{
				_current_car.VisibleNeon(false);
			}
		} else {
			Transform _neon_parent = _car_object.transform.FindChild("NeonParent");
			// Rival neon is always switched off.
			_neon_parent.gameObject.SetActiveRecursively(false);
		}
		
		//set upgrade levels
		if(!_is_shop)
		{
			//parameters
			Array.Copy(BaseParameters, _current_car.BaseParameters, 4);
			// Base values and upgraded values are stored separately on the car; in the shop the
			// upgraded values are reset to base further down.
			Array.Copy(Features, _current_car.WithUpgradeParameters, 4);
			
			//upgrades
			_current_car.UpgradesLevels = UpgradesLevels;
			
			//paint
			if(!is_rival_car)
				_current_car.SetPaint();
			else{
				
				// A random standard colour is only chosen when the race was not restarted.
				if(!RaceController.AfterRestart){
					System.Random _random_color = new System.Random();
					_current_car.SetCustomPaint(StandartRivalColors[_random_color.Next(0, StandartRivalColors.Length)]);
				}
					
				if(UserCurrentCar != null){
					// The rival gets its own instance of the user's window material rather than
					// sharing it.
					RivalCurrentCar.WindowGO.renderer.material = (Material)UnityEngine.Object.Instantiate(UserCurrentCar.WindowGO.renderer.material);
				}
			}
			
			//find mirror-objects
			if(Configuration.Mode == GameModeE.Race)
			{
				// Reflection objects are only gathered in races, into a fresh list.
				_current_car.ReflectionObjects = new List<ReflectionObject>();
				_current_car.FindReflectionObjects(_current_car.CarGO.transform);
				
			}
			
			//save current car data (under tuning features - diffrents problem
			if(!is_rival_car && !_is_race)
			{
				// Only the player's car is saved, and only outside races.
				Configuration.SaveCurrentPlayerCar();
			}
		}
		
		//check device
		_current_car.CheckGraphicsDevice();
		
		//set user parameters
		if(!is_rival_car)
		{
			if(_is_shop)
			{
				// Shop cars are shown with base values, since no upgrades were loaded for them.
				Array.Copy(BaseParameters, UserCurrentCar.WithUpgradeParameters, 4);
			}
			
			UserCurrentCar.CalculateLevel();
		}
		
		if(!_is_race)
		{
			
			//create string with car features
			GenerateFeaturesString();
			
			//disable driver, dah...
			UserCurrentCar.VisibleDriver(false);
		}
		
		//install rival spoilers...
		if(is_rival_car)
		{
			// Rival body kits are set up, then a random spoiler is fitted.
			RivalCurrentCar.InitializeBodyKitsAndExhausts();
			InstallRivalSpoilers();
		}
	}
	
	/// <summary>
	/// Installs the rival kit.
	/// </summary>
	/// <param name='_Kit'>
	/// _ kit.
	/// </param>
	public static void InstallRivalKit(int _Kit)
	{
		// Reuses the car's BodyKitsController or adds one, then runs Init again before changing
		// the kit.
		if(RivalCurrentCar != null)
		{
			BodyKitsController _kit_contr = RivalCurrentCar.CarGO.GetComponent<BodyKitsController>();
			if(_kit_contr == null){
			_kit_contr = RivalCurrentCar.CarGO.AddComponent<BodyKitsController>();
		}
			_kit_contr.Init(RivalCurrentCar);
			_kit_contr.ChangeKit(_Kit);
		}
	}
	
	/// <summary>
	/// Installs the rival spoilers.
	/// </summary>
	public static void InstallRivalSpoilers()
	{
		if(RivalCurrentCar != null)
		{
			BodyKitsController _kit_contr = RivalCurrentCar.CarGO.GetComponent<BodyKitsController>();
			if(_kit_contr == null){
				_kit_contr = RivalCurrentCar.CarGO.AddComponent<BodyKitsController>();
			}
			System.Random _random = new System.Random();
			// Next(-1, 14) gives -1 to 13; -1 is the same value the user path passes when no
			// spoiler is saved.
			_kit_contr.ChangeSpoiler(_random.Next(-1, 14));
			_kit_contr.ChangeSpoilerMaterial(RivalCurrentCar.GetCurrentBody().renderer.material);
			// Rival spoilers use fixed scale values of 20 and 10.
			_kit_contr.ChangeSpoilerScales(20, 10);
		}
	}
	
	/// <summary>
	/// Installs the user suspensions.
	/// </summary>
	public static void InstallUserSuspensions()
	{
		//install suspensions
		int _car_susp = Configuration.CheckSuspension(CarModelString);
		// CheckSuspension returns -1 when nothing is saved for the model; the car then keeps the
		// values ChangeCar set.
		if(_car_susp != -1){
			SuspensionInfo _susp = Configuration.GetSuspensions(_car_susp);
			UserCurrentCar.SetSuspensionDistance(_susp.SuspensionDistance);
			UserCurrentCar.SetSuspensionMassPoint(_susp.MassPointPercent);
		}
	}
	
	/// <summary>
	/// Installs the user kit and spoilers.
	/// </summary>
	/// <param name='_shop'>
	/// _shop.
	/// </param>
	public static void InstallUserKitAndSpoilers(bool _shop)
	{
		
		//install anything for user's car
		//get kits controller
		BodyKitsController _kit_contr = UserCurrentCar.CarGO.GetComponent<BodyKitsController>();
		
		// The shop only resets to kit 0 and returns, so saved spoilers and wheels are not shown
		// there.
		if(_shop){
			//change kit and spoiler without check
			_kit_contr.ChangeKit(0);
			return;
		}
		
		//find kit
		int _car_kit = Configuration.CheckKit(CarModelString);
		// Hides the body's sibling objects before the chosen kit is switched on.
		StaticHelpFunctions.VisibleMultiChildren(UserCurrentCar.BodyGO.transform.parent, false);
		
		if(_car_kit != -1){
			// CheckKit gives an entry index, and GetKit turns it into the kit number; kit 0 is the
			// fallback.
			_car_kit = Configuration.GetKit(_car_kit);
			_kit_contr.ChangeKit(_car_kit);
		} else {
			_kit_contr.ChangeKit(0);
		}
		
		// Always true here, because the shop case returned above.
		if(!_shop){
			//Install Spoiler
			int _car_spoiler = Configuration.CheckSpoiler(CarModelString);
			if(_car_spoiler != -1)
			{
				SpoilerInfo _spoiler = Configuration.GetSpoilers(_car_spoiler);
				_kit_contr.ChangeSpoiler(_spoiler.ResId);
				_kit_contr.ChangeSpoilerMaterial(UserCurrentCar.GetCurrentBody().renderer.material);
				// Saved adjustments are fractions, and scales are whole hundredths rounded down:
				// 0.257 becomes 25.
				_kit_contr.ChangeSpoilerScales(Mathf.FloorToInt(_spoiler.LengthAdjust*100), Mathf.FloorToInt(_spoiler.HeightAdjust*100));
			}
			else
			{
				_kit_contr.ChangeSpoiler(-1);
			}
			
			//Install Wheels
			int _disks = Configuration.CheckDisks(CarModelString);
			
			// With no saved disks, the disk and tire profile from the car's default wheel data are
			// used.
			if(_disks != -1){
				
				DefWheelData _disk = Configuration.GetDisks(_disks);
				
				UserCurrentCar.ChangeDisk(_disk.DiskID);
				UserCurrentCar.ChangeTire(_disk.Profile);
				
			} else {
				//default wheels
				UserCurrentCar.ChangeDisk(UserCurrentCar.Info.DWheelData.DiskID);
				UserCurrentCar.ChangeTire(UserCurrentCar.Info.DWheelData.Profile);
			}
		}
	}		
	
	#region Features
	
	/// <summary>
	/// Generates the features string.
	/// </summary>
	public static void GenerateFeaturesString(){
		// All five rows, the power level plus four features.
		GenerateFeaturesString(new bool[5]{true, true, true, true, true}, String.Empty);
	}
	
	public static void GenerateFeaturesString(bool[] FeaturesStringStates){
		GenerateFeaturesString(FeaturesStringStates, String.Empty);
	}
	
	public static void GenerateFeaturesString(string mode){
		GenerateFeaturesString(new bool[5]{true, true, true, true, true}, mode);
	}
	
	
	/// <summary>
	/// Generates the features string.
	/// </summary>
	/// <param name='FeaturesStringStates'>
	/// Features string states
	/// </param>
	public static void GenerateFeaturesString(bool[] FeaturesStringStates, string mode){
		
		//clear all data
		CarInformationString  = CarFeaturesString = String.Empty;
		
		// Row 0 is the power level, and rows 1 to 4 are Features[0..3]; both language arrays are
		// indexed by row.
		string[] _feature_postfixes = new string[0], _feature_names= new string[0];
		
		string[] _feature_values = new string[FeaturesStringStates.Length];
		
		_feature_postfixes = Configuration.LangStruct.CarFeaturesPostfix;
		_feature_names = Configuration.LangStruct.CarFeatures;
		
		
		System.Collections.Generic.List<string> _upgrade_features = new System.Collections.Generic.List<string>(1);
		int _power_l = UserCurrentCar.PowerLevel;
		for(int i=0;i<FeaturesStringStates.Length;i++){
			
			if(FeaturesStringStates[i]){
				CarFeaturesString += String.Format("{0}\n\n", _feature_names[i]);
				
				if(!ShowCarUpgradeText){
					// Row 0 shows PowerLevel - 1, so level 3 is shown as 2; the other rows show
					// the raw feature value.
					_feature_values[i] = (i == 0 ? _power_l-1 : Features[i-1]) + (String.Format("{0}\n\n", _feature_postfixes[i]));
				} else {
					
					// The level being previewed is the next one; at current level 4 it is 5 and
					// _max hides the change.
					int _level = UpgradesLevels[(int)CurrentTuningPart]+1;
					bool _max = _level == 5;
					
					float _improvement = UpgradeParts[(int)CurrentTuningPart].CalculateImprovement(_level, i-1);
					
					if(_improvement != 0){
						// Builds a format string that keeps a placeholder for the feature value.
						// For row 2 with -0.05 it is "{1} - 0.05" plus the postfix, which the next
						// line fills with Features[1]. It is overwritten for each row, and a zero
						// improvement reuses the previous row's string.
						CarInformationString = "{" + (i-1) +"}" + (String.Format("{0}{1}\n\n", !_max ? (_improvement > 0 ? " + " : " - ") + Math.Abs(_improvement) : String.Empty, _feature_postfixes[i]));
					}
					
					_upgrade_features.Add(_feature_names[i]);
					// The list holds name and value pairs, two entries for each shown row.
					_upgrade_features.Add(String.Format(CarInformationString, Features[0], Features[1], Features[2], Features[3]));
				}
			}
		}
		
		//set features
		if(!ShowCarUpgradeText){
			if(Configuration.Mode != GameModeE.Studio) Configuration.InterfaceControl.SetCarFeatures(_feature_values);
		} else {
			
			int TuningUpgradeLevel = UpgradesLevels[(int)CurrentTuningPart];
			
			// Level 4 is the top stored level, so the panel shows "Maximum" and leaves the change
			// and cost fields blank.
			bool IsMaxUpgradeLevel = TuningUpgradeLevel == 4; 
			
			
			string LevelString = String.Empty;
			// The price is taken from the current level, so it is the price of the next step.
			string PriceString = ReturnFormat.Money(UpgradeParts[(int)CurrentTuningPart].CalculatePrice(TuningUpgradeLevel));
			if(IsMaxUpgradeLevel)
			{
				LevelString = Configuration.LangDictionary["Maximum"];
			}
			else {
				string _tpl_compare = Configuration.LangDictionary["UpgradeLevel"];
				// Level 0 is named as factory, and other levels come from the "UpgradeLevel"
				// template: from 1 this reads "level 1 -> level 2" in that template.
				string _current_level = TuningUpgradeLevel == 0 ? Configuration.LangDictionary["UpgradeLevelFactory"] : String.Format(_tpl_compare, TuningUpgradeLevel);
				string _current_after = String.Format(_tpl_compare, TuningUpgradeLevel + 1);
				LevelString = _current_level + " -> " + _current_after;
			}
			
			// Seven fields in fixed order for SetUpgradesFeatures: name, description, heading,
			// level text, then change label, cost label and price.
			string[] UpField = new string[]{
				CurrentTuningPartInformation.Name,
				CurrentTuningPartInformation.Description,
				Configuration.LangDictionary["AvailableUpgrade"],
				LevelString,
				!IsMaxUpgradeLevel ? Configuration.LangDictionary["UpgradeChanges"] : String.Empty, 
				!IsMaxUpgradeLevel ? Configuration.LangDictionary["UpgradeCost"] : String.Empty, 
				!IsMaxUpgradeLevel ? PriceString : String.Empty
			};
			Configuration.InterfaceControl.SetUpgradesFeatures(UpField, _upgrade_features.ToArray());
			
		}
		
		if(!ShowCarUpgradeText){
		// In normal mode index 0 is the power level; in upgrade mode indices 0 to 3 are the four
		// features.
		CarInformationString = String.Format(CarInformationString, _power_l-1, Features[0], Features[1], Features[2], Features[3]);
		} else {
			CarInformationString = String.Format(CarInformationString, Features[0], Features[1], Features[2], Features[3]);
		}
	}
	
	
	public static void ShowCarInfoRects(bool _visible){
		ShowCarInformationText = _visible;
		
		if(Configuration.InterfaceControl != null)
			Configuration.InterfaceControl.VisibleCarInfoRects(_visible);

	}
	
	/// <summary>
	/// The flag is inverted: expanding passes false to StretchUIPanel.
	/// </summary>
	public static void ExpandUserInfoPanel(bool _expand){
		if(Configuration.InterfaceControl != null)
			Configuration.InterfaceControl.StretchUIPanel(!_expand);
	}
	
	public static void ShowCarFeatures(bool _visible){
		UnityEngine.Debug.Log("ShowCarFeatures " + _visible);
		ShowCarFeaturesText = _visible;
		// The panel expands whenever features are shown.
		ExpandUserInfoPanel(_visible);
		
		if(Configuration.InterfaceControl != null){
				// The music info panel is hidden on every call, whether showing or hiding.
				Configuration.InterfaceControl.HideMusicInfoPanel();
			Configuration.InterfaceControl.VisibleCarFeatures(_visible);
			}
	}
	
	/// <summary>
	/// Show Upgrades Panel
	/// </summary>
	/// <param name='_visible'>
	/// _visible.
	/// </param>
	public static void ShowCarUpgradePart(bool _visible){
		// This overload only hides; showing needs a part, so a call with true does nothing.
		if(!_visible){
			ShowCarUpgradePart(false, UpgradeCarPartsE.Engine);
		}
	}
	
	/// <summary>
	/// Shows the car upgrade part.
	/// </summary>
	/// <param name='_visible'>
	/// _visible.
	/// </param>
	/// <param name='_part'>
	/// _part.
	/// </param>
	public static void ShowCarUpgradePart(bool _visible, UpgradeCarPartsE _part){
		// Opening an upgrade part closes the features panel first.
		if(_visible)
			ShowCarFeatures(!_visible);
		
		ExpandUserInfoPanel(true);
		ShowCarUpgradeText = _visible;
		
		if(Configuration.InterfaceControl != null)
			Configuration.InterfaceControl.VisibleCarUpgrades(_visible);
		
		if(_visible){
			// _visible - is add mode
			UpgradePartInformation _upgrade_part = UpgradeParts[(int)_part];
			
			
			// Row 0 (power level) stays off. A row is on when the part changes the matching
			// feature, so Weight gives false, false, true, true, false.
			bool[] featuresStates = new bool[5];
			for(int i=1;i<5;i++){
				featuresStates[i] = _upgrade_part.Features[i-1] != 0 ? true : false;
			}
			
			// Set before GenerateFeaturesString, which reads both.
			CurrentTuningPart = _part;
			CurrentTuningPartInformation = _upgrade_part;
			GenerateFeaturesString(featuresStates);
		} else {
			GenerateFeaturesString();
		}
		
	}
	

	/// <summary>
	/// Saves the car upgrades.
	/// </summary>
	public static bool SaveCarUpgrades(int _upgrade_level_diff)
	{
		
		// The model comes from Cars[CurrentCarID], the car currently shown. The result of the save
		// is returned after Features and the panel are refreshed.
		bool _rise = Configuration.SaveCarUpgrade(Cars[CurrentCarID].Model, CurrentTuningPart, _upgrade_level_diff);
		
		ApplyCarUpgrade();
		
		ShowCarUpgradePart(true, CurrentTuningPart);
		
		return _rise;
	}
	
	/// <summary>
	/// Applies the car upgrade.
	/// </summary>
	public static void ApplyCarUpgrade()
	{
		// All four features are recomputed from scratch, not adjusted in place.
		for(int i=0;i<4;i++)
		{
			Features[i] = UpgradeParts[0].CalculateImprovement(true, 0, i);
		}
		if(UserCurrentCar != null){
			// Keeps the spawned car's upgraded values and level in step with Features.
			Array.Copy(Features, UserCurrentCar.WithUpgradeParameters, 4);
			UserCurrentCar.CalculateLevel();
		}
			
	}
	#endregion
	
	/// <summary>
	/// Looks the around.
	/// </summary>
	/// <param name='_look_around'>
	/// If set to <c>true</c> _look_around.
	/// </param>
	public static void LookAround(bool _look_around){
		LookAround(_look_around, 0);
	}
	
	/// <summary>
	/// Looks the around.
	/// </summary>
	/// <param name='_look_around'>
	/// _look_around.
	/// </param>
	/// <param name='cam_id'>
	/// Cam_id.
	/// </param>
	public static void LookAround(bool _look_around, int cam_id){
		LookAroundBool = _look_around;
		
		// Free look uses camera position -1; otherwise cam_id is passed on.
		CreateMenu.ChangeCameraPosition(_look_around ? -1 : cam_id);
		// Only camera 0 toggles the features panel, while the info rects are hidden for every
		// look-around.
		if(cam_id == 0)
			ShowCarFeatures(!_look_around);
		
		ShowCarInfoRects(!_look_around);
	}
	
	/// <summary>
	/// Sells the car.
	/// </summary>
	/// <returns>
	/// <c>true</c>, if car was sold, <c>false</c> otherwise.
	/// </returns>
	public static bool SellCar(){
		// Sells for half of UserCurrentCar.Price, removing the model of the car at CurrentCarID.
		return Configuration.DeleteCar(Cars[CurrentCarID].Model, UserCurrentCar.Price * 0.50f);
	}
}
