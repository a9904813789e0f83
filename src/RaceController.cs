/*
 * The race scene's controller (scene 2). Start readies the game for the race, puts the player's
 * car at "CarPoint_2" ("CarPointTutorial" in the tutorial) and the rival at "CarPoint_4" with the
 * race's rival power and upgrades, reads the race's distance and prize, makes the two cars' drag
 * controllers (0 player, 1 rival) and hands the player's to the menu controller, the dashboard and
 * the tutorial, applies the settings and starts the countdown. Update ticks the drag controllers.
 * At the race end (the player's finish or a failure) StaticRaceController.AfterRaceData is filled
 * and AfterRace set, which the next Configuration.Init applies; a few seconds later, or at a tap,
 * the rewards and the after-race menu are shown; a capture by the police shows the fine in the
 * police punishment window instead. In the tutorial the tutorial ends the race.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RaceController : MonoBehaviour
{
	//seconds from the race end to the results
	private const float RESULTS_DELAY = 3f;
	//the race distances in metres: quarter mile, half mile, mile
	private static readonly float[] Distances = new float[] { 402f, 804f, 1609f };
	//share of a prize that goes to the debt while there is one
	private const float DEBT_PAY_PART = 0.3f;
	//share of the player's money that the police fine takes (AboutPoliceWindowText)
	private const float POLICE_FINE_PART = 0.2f;
	
	public static bool Tutorial = false;
	
	public static bool AfterRestart = false;
	
	public static CarDragControllerClass[] CarControllers;
	
	public static CarCameras CarCamerasComponent;
	
	public RaceInterfaceController InterfaceControl;
	public TutorialController TutorialControl;
	public AudioSource RaceMusic;
	
	private RaceData RaceInfo;
	private float RaceDistance;
	private bool RaceEnded;
	private float ResultsTime;
	
	void Start()
	{
		Configuration.Init(GameModeE.Race);
		StaticRaceController.RaceControl = this;
		// The garage's menu went with its scene.
		CreateMenu.Reference = null;
		CarCamerasComponent = GameObject.Find("Main Camera").GetComponent<CarCameras>();
		CarDragControllerClass.CarCamerasComponent = CarCamerasComponent;
		
		StaticCarsController.Init();
		
		// The tutorial has no race data: its rival is the one the race menu chose, if any.
		BeforeRaceInfoStruct before = StaticRaceController.BeforeRaceData;
		int rival_id = before.RivalCarId;
		if(!Tutorial)
		{
			RaceInfo = StaticRaceController.CalculateNextRaceInfo(before.Mode, before.Index, before.PowerLevel, before.DifficultyType, before.RivalCarId);
			rival_id = RaceInfo.RivalCarId;
			RaceDistance = Distances[(int)RaceInfo.DistanceType];
			Debug.Log(RaceInfo.ToString());
		}
		StaticCarsController.ChangeCar(rival_id, "rival_car");
		CurrentCarInfo rival = StaticCarsController.RivalCurrentCar;
		if(!Tutorial)
		{
			rival.UpgradesLevels = RaceInfo.RivalUpgradesLevels;
			rival.WithUpgradeParameters[0] = RaceInfo.RivalCarPower;
			rival.CalculateLevel();
		}
		
		// Before the traffic is built.
		CarAnimation.RaceWithPolice = Configuration.CheckReadyPolicePursuit();
		
		// The countdown asks which camera is on.
		CarCamerasComponent.gindex = Configuration.Data.SavedCamera;
		
		CarControllers = new CarDragControllerClass[2];
		CarControllers[0] = new CarDragControllerClass(StaticCarsController.UserCurrentCar, InterfaceControl, RaceDistance);
		CarControllers[1] = new CarDragControllerClass(rival, InterfaceControl, RaceDistance);
		MenuController.UserCarController = CarControllers[0];
		InterfaceControl.UserControl = CarControllers[0];
		TutorialControl.UserDragControl = CarControllers[0];
		TutorialControl.Init();
		
		// The settings.
		if(Tutorial)
		{
			CarCamerasComponent.enabled = false;
			TutorialControl.ChangeCamera(0);
		}
		else
		{
			CarControllers[0].SetCamera();
		}
		if(Configuration.Data.PC_RaceInterfaceHide)
		{
			InterfaceControl.HideDesktopInterface();
		}
		RaceMusic.volume = 0.125f * Configuration.Data.CurrentRaceMusicLevel;
		RaceMusic.enabled = Configuration.Data.CurrentRaceMusicLevel != 0;
		RaceMusic.Play();
		
		if(CarAnimation.RaceWithPolice && !Configuration.Data.NotFirstPolicePursuit)
		{
			InterfaceControl.OpenAboutPoliceWindow();
		}
	}
	
	void Update()
	{
		CarControllers[0].Update();
		CarControllers[1].Update();
		
		// The tutorial's race ends with its last stage, the turn it asks for once it is made.
		if(Tutorial && TutorialControl.CurrentStage == TutorialControl.Stages.Length - 2 && Time.timeScale != 0f)
			CarAnimation.RaceFinish = true;
		if(!RaceEnded && CarAnimation.RaceFinish)
		{
			RaceEnded = true;
			if(Tutorial)
			{
				TutorialControl.RaceEnd();
			}
			else
			{
				FillAfterRaceData();
				if(CarDragControllerClass.PoliceCaught)
					ShowPoliceFine();
				else
					ResultsTime = RESULTS_DELAY;
			}
		}
		
		if(ResultsTime > 0)
		{
			ResultsTime -= Time.deltaTime;
			if(ResultsTime <= 0 || Input.GetMouseButtonUp(0))
			{
				ResultsTime = 0;
				ShowResults();
			}
		}
	}
	
	/// <summary>
	/// The result: a win is a finish before the rival's; the finish gap of a win over a rival
	/// still running is its distance to go at its speed. The prize is won only with a win, and
	/// while there is a debt a part of it pays the debt.
	/// </summary>
	private void FillAfterRaceData()
	{
		CarDragControllerClass user = CarControllers[0], rival = CarControllers[1];
		BeforeRaceInfoStruct before = StaticRaceController.BeforeRaceData;
		AfterRaceInfoStruct after = new AfterRaceInfoStruct();
		after.Index = before.Index;
		after.Number = before.Number;
		after.PowerLevel = before.PowerLevel;
		after.Mode = before.Mode;
		after.Difficulty = before.DifficultyType;
		after.AfterPolicePursuit = CarAnimation.RaceWithPolice;
		
		bool finished = !CarDragControllerClass.FailureRace && user.FinishTime > 0;
		after.Win = finished && (rival.FinishTime == 0 || rival.FinishTime > user.FinishTime);
		after.Time = finished ? user.FinishTime : CarDragInformator.raceTime;
		if(finished)
		{
			after.FinishSepartionTime = rival.FinishTime > 0
				? Mathf.Abs(user.FinishTime - rival.FinishTime)
				: (RaceDistance - rival.Distance) / Mathf.Max(rival.DrivetrainControl.velo, 1f);
		}
		after.Time402m = user.Time402m;
		after.Time804m = user.Time804m;
		after.AccelTime0to60 = user.Statistics.mph_60_time;
		after.AccelTime0to100 = user.Statistics.mph_100_time;
		after.MaxSpeed = user.MaxSpeed;
		after.Shifts = user.Shifts;
		after.GoodShifts = user.GoodShifts;
		after.PerfectShifts = user.PerfectShifts;
		
		float prize = after.Win ? RaceInfo.PrizeCost : 0f;
		if(Configuration.Data.Debt > 0)
		{
			after.DebtPay = prize * DEBT_PAY_PART;
		}
		after.PrizeCost = prize - after.DebtPay;
		if(CarDragControllerClass.PoliceCaught)
			after.Fine = Configuration.Data.CurrentMoney * POLICE_FINE_PART;
		
		StaticRaceController.AfterRaceData = after;
		StaticRaceController.AfterRace = true;
		Debug.Log("Race end: win " + after.Win + ", time " + after.Time + ", prize " + after.PrizeCost + ", debt pay " + after.DebtPay + ", fine " + after.Fine);
	}
	
	/// <summary>
	/// Caught by the police: the punishment window with the fine, whose close quits the race.
	/// </summary>
	private void ShowPoliceFine()
	{
		InterfaceControl.HideInterface(false);
		InterfaceControl.SetPoliceFinedLabel(String.Format(Configuration.LangDictionary["PoliceFinedMoney"], ReturnFormat.Money(StaticRaceController.AfterRaceData.Fine)));
		InterfaceControl.OpenPolicePunishmentWindow();
	}
	
	/// <summary>
	/// Two pages: the rewards (AfterRaceRewardsTitles) and the checkpoints of both cars.
	/// </summary>
	private void ShowResults()
	{
		Dictionary<string, string> dict = Configuration.LangDictionary;
		AfterRaceInfoStruct after = StaticRaceController.AfterRaceData;
		InterfaceControl.HideInterface(false);
		InterfaceControl.VisibleCrashBackground(false);
		new AfterRaceMenu().Build();
		
		string title = dict[CarDragControllerClass.FailureRace ? (CarDragControllerClass.EngineOverheating ? "EngineOverheating" : "Failure") : (after.Win ? "YouWin" : "YouLose")];
		string debt = after.DebtPay > 0 ? String.Format(dict["DebtEndRace"], ReturnFormat.Money(after.DebtPay)) : String.Empty;
		string[] rewards = new string[]
		{
			String.Format(dict["AfterRaceRewardsTitles"], debt, ReturnFormat.Money(after.PrizeCost)),
			String.Join(" \n", new string[]
			{
				ReturnFormat.Time(after.Time, FormatPostfixTypeE.Text),
				ReturnFormat.Money(after.PrizeCost + after.DebtPay),
				ReturnFormat.Time(after.FinishSepartionTime, FormatPostfixTypeE.Text),
				after.GoodShifts.ToString(),
				after.PerfectShifts.ToString(),
				ReturnFormat.Time(after.AccelTime0to60, FormatPostfixTypeE.Text),
				ReturnFormat.Time(after.AccelTime0to100, FormatPostfixTypeE.Text),
				ReturnFormat.Speed(after.MaxSpeed, FormatPostfixTypeE.Text)
			})
		};
		
		// The marks in feet, shown in metres.
		int[] marks = new int[] { 60, 330, 660, 990, 1320 };
		string[] checkpoints = new string[] { "\n", dict["Your"] + "\n", dict["Rival"] + "\n" };
		for(int c = 0; c < 2; c++)
		{
			CarDragStatistics s = CarControllers[c].Statistics;
			float[] times = new float[] { s.ft_60_time, s.ft_330_time, s.ft_660_time, s.ft_990_time, s.ft_1320_time };
			for(int i = 0; i < times.Length; i++)
			{
				checkpoints[c + 1] += (times[i] > 0 ? ReturnFormat.Time(times[i], FormatPostfixTypeE.Text) : "-") + "\n";
			}
			checkpoints[c + 1] += CarControllers[c].Shifts;
		}
		for(int i = 0; i < marks.Length; i++)
		{
			checkpoints[0] += Mathf.RoundToInt(marks[i] * 0.3048f) + " " + dict["m"] + "\n";
		}
		checkpoints[0] += dict["SwitchGears"];
		
		new ThumbedThroughWindow(new WindowListStruct[]
		{
			new WindowListStruct(title, new float[] { 0.69f, 0.31f }, rewards),
			new WindowListStruct(dict["CheckPoints"], new float[] { 0.4f, 0.3f, 0.3f }, checkpoints)
		}).Build();
	}
	
	/// <summary>
	/// Stops the time and the engines and opens the pause menu.
	/// </summary>
	public static void PauseGame()
	{
		Time.timeScale = 0f;
		for(int i = 0; i < CarControllers.Length; i++)
		{
			CarControllers[i].SoundControl.EnableSoundFunc(false);
		}
		StaticRaceController.RaceControl.InterfaceControl.HideInterface(false);
		new InRaceMenu().Build();
	}
	
	/// <summary>
	/// Leaves the race: the drag controllers' data cleared, the time running, the results and
	/// menu closed. The caller loads the next scene.
	/// </summary>
	public static void QuitAfterRace()
	{
		CarControllers[0].CleanData();
		CarControllers[1].CleanData();
		AfterRestart = false;
		Time.timeScale = 1f;
		StaticWindowController.DestroyWindow();
		CreateMenu.Destroy();
	}
}
