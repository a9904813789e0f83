/*
 * Runs the tutorial race as a chain of TutorialStage objects, only one of them shown at a time.
 * Init reads the tutorial flag and opens stage 0. NextStage and OpenShiftTutor advance the chain,
 * RaceEnd jumps to the last stage, and Update then waits before loading the garage level.
 * CloseStage resets time scale to 1, so any pause must come after a stage switch.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{
	public TutorialStage[] Stages;
	private Transform MainCamera;
	public Transform TutorialCamera;
	public Transform[] Objects;

	public int CurrentStage;

	[HideInInspector]
	public int RightTurnCount;
	[HideInInspector]
	public bool TutorialActive;

	[HideInInspector]
	public bool WaitGearStatus;
	[HideInInspector]
	public bool WaitPressShift;

	[HideInInspector]
	public CarDragControllerClass UserDragControl;

	private float JumpToGarage = 5f;

	public void Init()
	{
		this.TutorialActive = RaceController.Tutorial;
		Configuration.DebugString = Configuration.DebugString + "TutorialController Init, active = " + this.TutorialActive + "\n";
		this.CurrentStage = 0;
		this.RightTurnCount = 0;
		if (this.TutorialActive)
		{
			this.HideAllStages();
			this.Stages[this.CurrentStage].EnableStage();
			// MainCamera is set only here, so ChangeCamera(0) needs an active tutorial.
			this.MainCamera = GameObject.Find("CameraParent").transform;
		}
		// The extra Objects are shown only while the tutorial is active.
		for (int i = 0; i < this.Objects.Length; i++)
		{
			this.Objects[i].gameObject.SetActiveRecursively(this.TutorialActive);
		}
	}

	public void ChangeCamera(int _index)
	{
		Debug.Log("tutor camera " + _index);
		if (_index == 0)
		{
			this.MainCamera.position = this.TutorialCamera.position;
			this.MainCamera.rotation = this.TutorialCamera.rotation;
		}
		else
		{
			this.UserDragControl.SetCamera();
		}
	}

	public void HideAllStages()
	{
		Debug.Log("HideAllStages");
		for (int i = 0; i < this.Stages.Length; i++)
		{
			this.Stages[i].CloseStage();
		}
	}

	public void OpenShiftTutor()
	{
		// This is ignored while a stage has time paused.
		if (Time.timeScale != 0f)
		{
			this.UserDragControl.InterfaceControl.TextShiftSprite.gameObject.SetActiveRecursively(false);
			// From stage 3 this advances normally; from any other stage it shows stage 4 without
			// changing CurrentStage.
			if (this.CurrentStage == 3)
			{
				this.NextStage();
			}
			else
			{
				this.HideAllStages();
				this.Stages[4].EnableStage();
			}
			// The pause comes last because CloseStage, called in the switch above, restores time
			// scale to 1.
			this.NullTimeScale();
			this.WaitGearStatus = false;
			this.WaitPressShift = true;
		}
	}

	public void NextStage()
	{
		// This does nothing while time scale is 0, and Stages[CurrentStage + 1] must exist.
		if (Time.timeScale != 0f)
		{
			// These two checks see the stage being left; the check after the increment sees the
			// stage being entered.
			if (this.CurrentStage == 2)
			{
				this.UserDragControl.StartRace();
			}
			if (this.CurrentStage == 2)
			{
				this.WaitPressShift = true;
			}
			this.UserDragControl.InterfaceControl.InterfaceRoot.active = true;
			this.Stages[this.CurrentStage].CloseStage();
			this.CurrentStage++;
			this.Stages[this.CurrentStage].EnableStage();
			if (this.CurrentStage == 2)
			{
				this.ChangeCamera(1);
			}
		}
	}

	public void Update()
	{
		// This runs once, because JumpToGarage counts down from 5 in scaled time and is never
		// reset, so pauses lengthen the wait.
		if (this.CurrentStage == this.Stages.Length - 1 && this.JumpToGarage > 0f)
		{
			this.JumpToGarage -= Time.deltaTime;
			if (this.JumpToGarage <= 0f)
			{
				RaceController.CarControllers[0].CleanData();
				RaceController.CarControllers[1].CleanData();
				new LoadingScreen().Build();
				HistoryController.Save();
				Configuration.LoadLevel(1);
			}
		}
	}

	public void RaceEnd()
	{
		this.UserDragControl.InterfaceControl.InterfaceRoot.active = true;
		this.Stages[this.CurrentStage].CloseStage();
		this.CurrentStage = this.Stages.Length - 1;
		this.Stages[this.CurrentStage].EnableStage();
		AfterRaceInfoStruct afterRaceDataStruct = default(AfterRaceInfoStruct);
		// AfterTutorial is set only when BeforeRaceData.Tutorial is false; otherwise the struct
		// keeps its default values.
		if (!StaticRaceController.BeforeRaceData.Tutorial)
		{
			afterRaceDataStruct.AfterTutorial = true;
		}
		StaticRaceController.AfterRaceData = afterRaceDataStruct;
	}

	public void NullTimeScale()
	{
		Time.timeScale = 0f;
	}

	public void NormalizeTimeScale()
	{
		Time.timeScale = 1f;
	}
}
