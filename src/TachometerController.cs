/*
 * Turns the drivetrain's RPM into dashboard feedback and handles gear changes for the player's
 * car. Each frame, Update reads the RPM, turns it into a 0–1 cutoff fraction, fills the tach
 * sprite with it and sorts the fraction into a shift window. That window sets the interface
 * colour, vibration and tutorial prompts. Staying in the last window for more than 3 seconds fails
 * the race. SwitchGear sends the player's shift to the car controller and starts a short pause
 * during which the gauge is not redrawn. InterfaceControl is picked up lazily from the drag
 * controller on the first Update, so Update must run before SwitchGear or ChangeLEDColor is used.
 */
using UnityEngine;
using System;

public class TachometerController
{
	private const float SWITCH_GEAR_INTERVAL = 0.35f;
	
	public static Rect TachometerRect;
	public static Camera CurrentCamera;
	private Vector3[] TachometersTilts = {new Vector3(-3, -180, 0),new Vector3(3, -180 , 0),new Vector3(0, -180 , 0)};
	public CarDragControllerClass DragController;

	public static GameObject TachometerPlane;
	public GUITexture LEDGUITexture;
	private Material CutOffMaterial;
	private GearStateE OldGearState = GearStateE.Early;
	private Drivetrain DrivetrainControl;
	public Rect[] TachometerButtons;
	private Texture[] ArrowsTexture;
	/// <summary>
	/// Seconds left in the post-shift pause; while it is positive and SwitchGearBool is set, the
	/// tach fill is frozen.
	/// </summary>
	private float SwitchGearTime = 0f;
	private float MaxRPM;
	private float LastFrameRPM;
	private float CurrentRPM;
	private float LastRPM;
	private float CutOffCoefficient;
	private int CurrentPush = -1;
	private int GearsCount;
	private int CurrentGear;
	private bool LastGear = false;
	private bool NeutralGear;
	private bool SwitchGearBool = false;
	private bool DownShift = false;
	/// <summary>
	/// Seconds spent in the Delay window since the state was last anything else; reset to 0
	/// whenever the state leaves Delay or the race is failed.
	/// </summary>
	private float LateTime = 0f;
	private CarCameras CarCamerasComponent;
	public bool StartAnimationStop = false;
	private RaceInterfaceController InterfaceControl;
	
	public TachometerController(CarDragControllerClass _drag_controller)
	{
		DragController = _drag_controller;
		DrivetrainControl = DragController.DrivetrainControl;
		MaxRPM = DrivetrainControl.maxRPM;
		TachometerPlane = new GameObject();
		// Passing false deactivates the plane, so the tachometer starts hidden, both here and
		// again in Build.
		HideTachometer(false);
		CurrentGear = 2;
		GearsCount = DrivetrainControl.gearRatios.Length;
		CarCamerasComponent = CarDragControllerClass.CarCamerasComponent;
	}
	
	public void Build(){
		StartAnimationStop = true;
		HideTachometer(false);
		DragController.SetupGUIBoxes();
	}
	
	/// <summary>
	/// The int is cast straight to RaceInterfaceStage, so the GearStateE values and the stage
	/// values must stay in the same order.
	/// </summary>
	private void ChangeLEDColor(int ColorIndex){
		InterfaceControl.SetInterfaceColor((RaceInterfaceStage)ColorIndex);
		// Index 3 gives one short buzz, but only above gear 2. Index 2 opens the shift tutorial
		// only when the tutorial is waiting for a gear status.
		if (ColorIndex == 3 && CurrentGear > 2){
			InterfaceControl.SetVibrate(new long[]{15,10},-1);
		}
		
		if (ColorIndex == 2 && InterfaceControl.TutorialControl.WaitGearStatus){
			InterfaceControl.TutorialControl.OpenShiftTutor();
		}
	}
	
	public static void HideTachometer(bool _visible) {
		TachometerPlane.active = _visible;
	}
	
	public void Update(){
		
		if (InterfaceControl == null){
			InterfaceControl = DragController.InterfaceControl;
		}
		
		if(StartAnimationStop){
			LastFrameRPM = CurrentRPM;
			CurrentRPM = DrivetrainControl.rpm;
			// The fill is redrawn only when RPM has moved more than 25 since the last drawn value.
			// LastRPM is reset to 0 on a shift, so the first frame after the pause always redraws.
			if(!SwitchGearBool&&Math.Abs(CurrentRPM-LastRPM)>25){
				// For example, 5200 rpm with MaxRPM 8000 gives 0.65, which is still Early.
				CutOffCoefficient = CurrentRPM/MaxRPM;
				InterfaceControl.SetFillTacho(CutOffCoefficient);
				LastRPM = CurrentRPM;
			}
			if(SwitchGearTime>0){
				SwitchGearTime -= Time.deltaTime;
			}else if(SwitchGearBool){
				SwitchGearBool = false;
			}
			if(!LastGear){
				if(CarDragControllerClass.RaceStartBool){
					GearStateE CurrentState = GetCurrentGearState();
					// The colour changes only while RPM is rising, so a dip after a shift does not
					// flash the colours back down.
					if(CurrentState != OldGearState&&LastFrameRPM<CurrentRPM){
						ChangeLEDColor((int)CurrentState);
						OldGearState = CurrentState;
					}
					if(CurrentState == GearStateE.Delay){
						LateTime += Time.deltaTime;
						
						// Failure applies only outside the tutorial. LateTime is cleared so the
						// failure flags are set once per 3-second run.
						if(LateTime>3f&&!RaceController.Tutorial){
							CarDragControllerClass.EngineOverheating = true;
							CarDragControllerClass.FailureRace = true;
							CarAnimation.RaceFinish = true;
							LateTime = 0f;
							
						}
					}else{
						LateTime = 0f;
					}
				}
			}else{
				// On the top gear there are no more shifts, so the shift markers are hidden and
				// the colour is forced back to index 0, once.
				if(OldGearState!=GearStateE.Early){
					InterfaceControl.ShiftPointVisible(false);
					ChangeLEDColor(0);
					OldGearState = GearStateE.Early;
				}
			}
		}
	}
	
	public void SwitchGear(int _direction){
		if(!LastGear){
			// Index 0 means shift up; any other value means shift down.
			bool _up = _direction==0?true:false;
			SwitchGearBool = true;
			SwitchGearTime = SWITCH_GEAR_INTERVAL;
			LastRPM = 0f;
			DragController.CurrentController.gearUp = _up;
			DragController.CurrentController.gearDown = !_up;
			// The target gear is predicted from the drivetrain's current gear, not from
			// CurrentGear. Reaching index GearsCount-1 sets LastGear, which disables any further
			// shifts.
			CurrentGear = DragController.DrivetrainControl.gear + (_up?1:-1);
			NeutralGear = CurrentGear ==1;
			LastGear = CurrentGear == GearsCount-1;
			if(LastGear){ InterfaceControl.DeactivateShiftButton(); }
			if(_up){
				// The shift is graded with the cutoff fraction drawn before the shift, because
				// LastRPM reset does not touch CutOffCoefficient.
				GearStateE EndGearState = GetCurrentGearState();
				DragController.SwitchGearUser(EndGearState);
			}
			InterfaceControl.CancelVibrate();
			InterfaceControl.SetVibrate(new long[]{15,10},0.3f);
		}
	}

	private GearStateE GetCurrentGearState(){
		GearStateE _state = GearStateE.Early;
		// Below 0.655 is Early. For example, 0.70 is Good, 0.82 is Perfect and 0.90 is Delay.
		if(CutOffCoefficient >= 0.655f){ // 655
			if(CutOffCoefficient <= 0.79f){ // 790
				_state = GearStateE.Good;
			}
			else if(CutOffCoefficient <= 0.844f){ // 844
				_state = GearStateE.Perfect;
			}else if(CutOffCoefficient>0.844f){_state = GearStateE.Delay;}
		}
		return _state;
	}
}
