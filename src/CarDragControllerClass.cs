/*
 * The drag race of one car. RaceController makes one for the player (CarControllers[0]) and one
 * for the rival ([1]) and calls Update every frame. The player's owns the tachometer and the
 * start lights and ticks them; the race clock (CarDragInformator.raceTime) runs from the green
 * light until the race is over, and the player's pushes the speed, time and gear labels to the
 * dashboard. Each car's CarDragInformator records its speed and distance marks. The launch puts
 * the car in first gear with the throttle held; the rival launches and shifts by itself, as quick
 * and as close to the red zone as the race difficulty says. A car that reaches the race's
 * distance has finished; the player's finish (or a failure, or the player's car running into
 * traffic: a crash, or the police's capture) ends the race (CarAnimation.RaceFinish) and both
 * cars brake. The car's power and weight come from its figures with the upgrades.
 */
using System;
using UnityEngine;

public class CarDragControllerClass
{
	//seconds of one nitro shot
	private const float N2O_TIME = 3f;
	//rival: seconds from the green light to its launch, and the share of the maximum rpm it shifts
	//at, by difficulty (Low, Medium, Hard)
	private static readonly float[] RivalLaunchDelays = new float[] { 0.6f, 0.4f, 0.25f };
	private static readonly float[] RivalShiftPoints = new float[] { 0.7f, 0.77f, 0.82f };
	//the distance marks, in feet, that the informator records
	private static readonly int[] PathMarks = new int[] { 60, 330, 660, 990, 1320 };
	
	//the green light has been given
	public static bool RaceStartBool;
	//the player held the red zone too long
	public static bool EngineOverheating;
	//the race ended in a failure (overheated engine or a crash)
	public static bool FailureRace;
	//the race ended with the player caught by the police
	public static bool PoliceCaught;
	public static CarCameras CarCamerasComponent;
	
	public Drivetrain DrivetrainControl;
	public RaceInterfaceController InterfaceControl;
	public AxisCarController CurrentController;
	public SoundController SoundControl;
	//which car's turn a side contact cancels: 0 player, 1 rival, -1 none
	public int PlannedTurnIndex = -1;
	
	//the race so far: the finish time (0 until the car has finished), the 402 m and 804 m times,
	//the top speed (km/h) and the shifts
	public float FinishTime, Time402m, Time804m, MaxSpeed;
	public int Shifts, GoodShifts, PerfectShifts;
	
	private CurrentCarInfo Car;
	private bool Rival;
	private bool Launched;
	//race distance in metres (0: no finish line, the tutorial)
	private float RaceDistance;
	private float StartZ;
	private float BasePower;
	private float N2OTime;
	private int ShownGear = -1;
	private float RivalLaunchDelay;
	private float RivalShiftPoint;
	
	private TachometerController TachometerControl;
	private TrafficLightController TrafficLightControl;
	private CarDragInformator Informator;
	internal CarDragStatistics Statistics;
	
	//the race end's message
	private Rect MessageRect;
	private GUIStyle MessageStyle;
	
	public CarDragControllerClass(CurrentCarInfo _car, RaceInterfaceController _interface, float _distance)
	{
		Car = _car;
		Rival = _car.Rival;
		RaceDistance = _distance;
		InterfaceControl = _interface;
		CurrentController = _car.CarGO.GetComponent<AxisCarController>();
		DrivetrainControl = _car.CarGO.GetComponent<Drivetrain>();
		SoundControl = _car.CarGO.GetComponent<SoundController>();
		
		//power and weight with the upgrades
		BasePower = _car.WithUpgradeParameters[0];
		DrivetrainControl.maxPower = BasePower;
		DrivetrainControl.mass = _car.WithUpgradeParameters[1];
		if(_car.CarGO.rigidbody != null)
			_car.CarGO.rigidbody.mass = _car.WithUpgradeParameters[1];
		
		SoundControl.SoundLevel = 0.125f * Configuration.Data.CurrentEngineSoundsLevel;
		SoundControl.InitSound();
		
		StartZ = _car.CarGO.transform.position.z;
		Statistics = new CarDragStatistics();
		Informator = new CarDragInformator();
		Informator.index = Rival ? 1 : 0;
		Informator._transform = _car.CarGO.transform;
		Informator.dynamics = _car.CarGO.GetComponent<CarDynamics>();
		Informator.drivetrain = DrivetrainControl;
		Informator.controller = CurrentController;
		Informator.statistics = Statistics;
		Informator.pathDefault = StartZ;
		
		if(Rival)
		{
			int difficulty = (int)StaticRaceController.BeforeRaceData.DifficultyType;
			RivalLaunchDelay = RivalLaunchDelays[difficulty];
			RivalShiftPoint = RivalShiftPoints[difficulty];
		}
		else
		{
			CarDragInformator.raceTime = 0f;
			TachometerControl = new TachometerController(this);
			TrafficLightControl = new TrafficLightController(this);
			TachometerControl.Build();
			// The tutorial has no start lights: the launch is open at once.
			if(RaceController.Tutorial)
				InterfaceControl.ActivateLaunch();
			else
				TrafficLightControl.StartTheCountDown();
		}
	}
	
	/// <summary>
	/// Metres run since the start.
	/// </summary>
	public float Distance
	{
		get { return Car.CarGO.transform.position.z - StartZ; }
	}
	
	public void SetupGUIBoxes()
	{
		MessageRect = new Rect(0f, Screen.height * 0.3f, Screen.width, 60f);
		MessageStyle = new GUIStyle(StaticWindowController.ListTitleStyle);
		MessageStyle.alignment = TextAnchor.MiddleCenter;
		MessageStyle.fontSize = Mathf.FloorToInt(((Screen.height / 600.0f * 40.0f) - 40) * 0.75f + 40);
	}
	
	public void Update()
	{
		if(!Rival)
		{
			TrafficLightControl.Update();
			TachometerControl.Update();
		}
		
		if(N2OTime > 0)
		{
			N2OTime -= Time.deltaTime;
			if(N2OTime <= 0)
				N2OActivate(false);
		}
		
		if(RaceStartBool && !CarAnimation.RaceFinish)
		{
			if(!Rival)
				CarDragInformator.raceTime += Time.deltaTime;
			else
				RivalDrive();
			CheckMarks();
		}
		else if(CarAnimation.RaceFinish && Launched)
		{
			//the race is over: off the throttle and brake
			CurrentController.throttle = 0f;
			CurrentController.handbrake = true;
		}
		
		if(!Rival)
		{
			UpdateLabels();
			// The tutorial has no failure: its own stages end it.
			if(!CarAnimation.RaceFinish && !RaceController.Tutorial)
				CheckTraffic();
		}
	}
	
	/// <summary>
	/// A traffic car that the player's car ran into (its TrafficCrash.UserCrash) ends the race: a
	/// police car has caught the player; any other car crashed the player's car, a failure shown
	/// with the crash screen.
	/// </summary>
	private void CheckTraffic()
	{
		foreach(CityTraffic car in CarAnimation.Traffics)
		{
			if(car.Type == TrafficType.Empty || !car.CrashComp.UserCrash)
				continue;
			PoliceCaught = car.isPolice;
			FailureRace = !PoliceCaught;
			InterfaceControl.VisibleCrashBackground(FailureRace);
			CarAnimation.RaceFinish = true;
			Debug.Log((PoliceCaught ? "Caught by " : "Crash into ") + car.CarTransform.name);
			return;
		}
	}
	
	/// <summary>
	/// The speed and distance marks, the 402 m and 804 m times, the top speed and the finish.
	/// A mark is checked until it is reached, so it keeps the time it was first reached at.
	/// </summary>
	private void CheckMarks()
	{
		if(Statistics.mph_60_time == 0)
			Informator.CheckSpeed(60);
		if(Statistics.mph_100_time == 0)
			Informator.CheckSpeed(100);
		float[] path_times = new float[] { Statistics.ft_60_time, Statistics.ft_330_time, Statistics.ft_660_time, Statistics.ft_990_time, Statistics.ft_1320_time };
		for(int i = 0; i < PathMarks.Length; i++)
		{
			if(path_times[i] == 0)
				Informator.CheckPath(PathMarks[i]);
		}
		
		float distance = Distance;
		float time = CarDragInformator.raceTime;
		if(Time402m == 0 && distance >= 402f)
			Time402m = time;
		if(Time804m == 0 && distance >= 804f)
			Time804m = time;
		MaxSpeed = Mathf.Max(MaxSpeed, DrivetrainControl.velo * 3.6f);
		
		if(FinishTime == 0 && RaceDistance > 0 && distance >= RaceDistance)
		{
			FinishTime = time;
			Debug.Log(Informator.index + " finish " + time);
			if(!Rival)
				CarAnimation.RaceFinish = true;
		}
	}
	
	/// <summary>
	/// The rival launches a moment after the green light and shifts up when its rpm reaches its
	/// shift point, one gear at a time.
	/// </summary>
	private void RivalDrive()
	{
		if(!Launched)
		{
			RivalLaunchDelay -= Time.deltaTime;
			if(RivalLaunchDelay <= 0)
				Launch();
		}
		else if(!CurrentController.gearUp && DrivetrainControl.gear < DrivetrainControl.gearRatios.Length - 1
			&& DrivetrainControl.rpm >= DrivetrainControl.maxRPM * RivalShiftPoint)
		{
			CurrentController.gearUp = true;
			Shifts++;
		}
	}
	
	private void UpdateLabels()
	{
		InterfaceControl.SetSpeed(ReturnFormat.Speed(DrivetrainControl.velo * 3.6f, FormatPostfixTypeE.LCD));
		InterfaceControl.SetTime(ReturnFormat.Time(CarDragInformator.raceTime, FormatPostfixTypeE.None));
		int gear = DrivetrainControl.gear;
		if(gear != ShownGear)
		{
			ShownGear = gear;
			// Gear 0 is reverse and 1 neutral; the forward gears count from 2.
			InterfaceControl.SetGear(gear == 0 ? "R" : gear == 1 ? "N" : (gear - 1).ToString());
		}
	}
	
	/// <summary>
	/// First gear and full throttle.
	/// </summary>
	private void Launch()
	{
		Launched = true;
		CurrentController.handbrake = false;
		CurrentController.gearUp = true;
		CurrentController.throttle = 1f;
	}
	
	/// <summary>
	/// The green light: the race clock runs from here.
	/// </summary>
	public void StartRace()
	{
		RaceStartBool = true;
		CarAnimation.RaceStart = true;
		Debug.Log("Race start");
	}
	
	public void SetCamera()
	{
		CarCamerasComponent.gindex = Configuration.Data.SavedCamera;
		CarCamerasComponent.enabled = true;
	}
	
	/// <summary>
	/// Clears what outlives the race scene: the race flags, the clock, the vibration and the
	/// menu controller's hold on the player's race.
	/// </summary>
	public void CleanData()
	{
		RaceStartBool = false;
		EngineOverheating = false;
		FailureRace = false;
		PoliceCaught = false;
		CarDragInformator.raceTime = 0f;
		if(!Rival)
		{
			InterfaceControl.CancelVibrate();
			if(MenuController.UserCarController == this)
				MenuController.UserCarController = null;
		}
	}
	
	/// <summary>
	/// Counts the shift, rates it and shows its text.
	/// </summary>
	public void SwitchGearUser(GearStateE _state)
	{
		Shifts++;
		if(_state == GearStateE.Good)
			GoodShifts++;
		else if(_state == GearStateE.Perfect)
			PerfectShifts++;
		Debug.Log("Shift " + _state + " at " + Mathf.RoundToInt(DrivetrainControl.rpm) + " rpm");
		InterfaceControl.SetShiftText(true, (RaceInterfaceStage)_state);
	}
	
	/// <summary>
	/// The player's car touched the rival side-on; _side is the player's x less the rival's. Each
	/// car's turn toward the other is blocked, and the turn of the car that moved into the other
	/// (the player's if it was changing lane that way, else the rival's) is the one the end of the
	/// contact cancels.
	/// </summary>
	public void SideCollision(float _side)
	{
		AxisCarController rival = RaceController.CarControllers[1].CurrentController;
		int rival_side = _side > 0 ? -1 : 1;
		CurrentController.BlockedTurn = rival_side;
		rival.BlockedTurn = -rival_side;
		
		float to_line = CarAnimation.LinesX[CurrentController.current_line - 1] - CurrentController.transform.position.x;
		bool user_moved = CurrentController.during_depose && (to_line > 0 ? 1 : -1) == rival_side;
		PlannedTurnIndex = user_moved ? 0 : 1;
	}
	
	public void LaunchButtonRelease()
	{
		Launch();
		InterfaceControl.ReplaceLaunchButton();
		// Nitro is there only with a nitro upgrade.
		if(Car.UpgradesLevels[(int)UpgradeCarPartsE.Nitro] > 0)
			InterfaceControl.N2OButtonActive();
		else
			InterfaceControl.N2OButtonDisactive();
		Debug.Log("Launch");
	}
	
	public void ShiftUpButtonRelease()
	{
		TachometerControl.SwitchGear(0);
	}
	
	/// <summary>
	/// Nitro multiplies the engine's power by the car's nitro figure for N2O_TIME seconds.
	/// </summary>
	public void N2OActivate(bool _on)
	{
		N2OTime = _on ? N2O_TIME : 0f;
		DrivetrainControl.maxPower = _on ? BasePower * Car.WithUpgradeParameters[3] : BasePower;
		Car.EnableNitro(_on);
		Debug.Log("Nitro " + _on);
	}
	
	public void TurnLeft()
	{
		CurrentController.TurnLeft();
	}
	
	public void TurnRight()
	{
		CurrentController.TurnRight();
	}
	
	/// <summary>
	/// At the race end, until the results open: the win, the loss or what failed.
	/// </summary>
	public void OnGUI()
	{
		if(CarAnimation.RaceFinish && !RaceController.Tutorial && !PoliceCaught && StaticWindowController.CurrentWindow == null)
		{
			string key = FailureRace ? (EngineOverheating ? "EngineOverheating" : "Failure") : (StaticRaceController.AfterRaceData.Win ? "YouWin" : "YouLose");
			GUI.Label(MessageRect, Configuration.LangDictionary[key], MessageStyle);
		}
	}
}
