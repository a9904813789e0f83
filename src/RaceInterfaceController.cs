/*
 * Runs the NGUI race dashboard and maps touch, keyboard and gamepad input to the car controller in
 * UserControl. LaunchButtonClick unlocks the shift, line and nitro actions through LaunchRelease.
 * Until then, those inputs do nothing outside the tutorial. During the tutorial, each input works
 * only at its own stage and while time is paused, then resumes time and moves the tutorial on.
 * Update also counts down the timers that hide the shift text, advance tutorial stages, stop
 * vibration and block new vibration.
 */
using UnityEngine;

public class RaceInterfaceController : MonoBehaviour {
	
	public GameObject InterfaceRoot;
	
	public GameObject AboutPoliceWindow;
	public GameObject PolicePunishmentWindow;
	public UILabel PoliceFinedMoney;
	
	public TutorialController TutorialControl;
	
	public UISprite 	/* Shift button	*/ ShiftButton, ShiftBackground, 
				/* Line buttons */ LineBackground, ShiftPoints, LineButton,  
				/* Start button */ StartButton,
				/* N2o buttons */   NitroButton,
			    /* Pause Buton */ PauseButton,
				/* Tacho fill */ TachoFillSprite,
				/* Car's arrow */ ArrowSprite,
				/* Shift text */ TextShiftSprite;
	
	public UILabel /* Speed*/ SpeedLabel, /* Time */ TimeLabel, /* Gear */ GearLabel;
	
	public AudioSource /* Shift beep */ ShiftBeep, /* City sound */ CitySound;
	public static AudioSource StaticCitySound;
	
	public GameObject CrashLabel,CrashBackground;
	[HideInInspector]public CarDragControllerClass UserControl;
	
	[HideInInspector]public bool ActivatedLaunch;
	/// <summary>
	/// LaunchRelease becomes true after a valid launch and is never cleared here. N2ODisactive
	/// keeps colour updates from overwriting the disabled nitro sprite.
	/// </summary>
	private bool LaunchRelease,N2ODisactive;		
	private float LastSwitchTime;
	private float TutorialNextStageTime;
	private float JoyXTime,VibrationTime,NotVibrateTime;
	
	private void Start () {
		JoyXTime 	 = 0;
		VibrationTime = 0;
		NotVibrateTime = 0;
		// For example, a sound level of 1 gives a volume of 0.125 × 0.3 = 0.0375.
		CitySound.volume = 0.125f *(Configuration.Data.CurrentSoundsLevel/1)*0.3f;
		StaticCitySound = CitySound;
	}
	
	private void Update () {
		// Hides the shift-quality text one second after SetShiftText showed it.
		if (LastSwitchTime>0){
			LastSwitchTime -= Time.deltaTime;
			if(LastSwitchTime<=0){
				SetShiftText(false,RaceInterfaceStage.Blue);
			}
		}
		if(TutorialNextStageTime>0){
			TutorialNextStageTime -= Time.deltaTime;
			// When a tutorial step's delay expires, the next stage is shown. Reaching stage 7
			// re-arms a 2-second delay, so stage 8 follows without input.
			if (TutorialNextStageTime<=0){
				TutorialControl.NextStage();
				if(TutorialControl.CurrentStage == 7){
					TutorialNextStageTime = 2f;
				}
			}
		}
		
		// The same key first launches; after launch, it fires nitro instead.
		if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.JoystickButton7)){
			if(!LaunchRelease){
				LaunchButtonClick();
			}else{
				N2OButtonRelease();
			}
		}
		if(Input.GetKeyUp(KeyCode.Space)||Input.GetKeyUp(KeyCode.W)||Input.GetKeyUp(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.JoystickButton6)){
			ShiftUpButton();
		}
		
		float _horiz_joy = Input.GetAxis("Horizontal"),
			  _horiz_joy2 = Input.GetAxis("Horizontal2");
		// The sum gate rate-limits stick turns to one per 0.2 seconds. Only an axis at exactly ±1
		// turns. For example, 0.6 and 0.5 sum to 1.1, which resets the timer but does not turn.
		if (Mathf.Abs(_horiz_joy) + Mathf.Abs(_horiz_joy2) >=1 && JoyXTime>0.2f) {
			JoyXTime = 0f;
			if(_horiz_joy ==-1 || _horiz_joy2 == -1){
				TurnLeftClick();
			}else if(_horiz_joy ==1 || _horiz_joy2 == 1){
				TurnRightClick();
			}
		}
		
		if(Input.GetKeyUp(KeyCode.LeftArrow)||Input.GetKeyUp(KeyCode.A)){
			TurnLeftClick();
		}
		if(Input.GetKeyUp(KeyCode.RightArrow)||Input.GetKeyUp(KeyCode.D)){
			TurnRightClick();
		}
		if(Input.GetKeyUp(KeyCode.H))
		{
			HideDesktopInterface();
		}
		
		// This is added after the check, so a stick held at full tilt turns again every time 0.2
		// seconds have built up.
		JoyXTime +=Time.deltaTime;
		// The timer is armed only by a SetVibrate call with a positive duration.
		if (VibrationTime>0){
			VibrationTime-=Time.deltaTime;
			if (VibrationTime<=0){
		        CancelVibrate();
			}
		}
		if (NotVibrateTime>0){
			NotVibrateTime -=Time.deltaTime;
		}
	}
	
	public void HideDesktopInterface(){
		ShiftButton.active = false;
		ShiftBackground.active = false;
		StartButton.active = false;
		HideLineControlBlock();
	}
	
	/// <summary>
	/// The shift-marker fill rises with the stage (0.2, 0.45, 0.75, 1). The perfect stage also
	/// plays the beep, except in the tutorial or when the beep is turned off.
	/// </summary>
	public void SetInterfaceColor(RaceInterfaceStage _stage){
		switch(_stage){
			case RaceInterfaceStage.Gray: 
				ShiftButton.spriteName = "shift_grey";
				LineButton.spriteName = "line_grey";
				ShiftPoints.fillAmount = 0.2f;
				if (!N2ODisactive) NitroButton.spriteName = "nitro_grey";
				break;
			case RaceInterfaceStage.Blue:
				ShiftButton.spriteName = "shift_blue";
				LineButton.spriteName = "line_blue";
				ShiftPoints.fillAmount = 0.45f;
				if (!N2ODisactive) NitroButton.spriteName = "nitro_blue";
				break;
			case RaceInterfaceStage.Green:
				ShiftButton.spriteName = "shift_green";
				LineButton.spriteName = "line_green";				
				ShiftPoints.fillAmount = 0.75f;
				if (!N2ODisactive) NitroButton.spriteName = "nitro_green";
				if(!RaceController.Tutorial && !Configuration.Data.DisabledShiftBeep){
					ShiftBeep.Play();
				}
				break;
			case RaceInterfaceStage.Red:
				ShiftButton.spriteName = "shift_red";
				LineButton.spriteName = "line_red";
				ShiftPoints.fillAmount = 1f;
				if (!N2ODisactive) NitroButton.spriteName = "nitro_red";
				break;
		}
		SetArrow(_stage);
	}
	
	public void ShiftPointVisible(bool _vis){
		ShiftPoints.enabled = _vis;
	}
	
	private void SetArrow(RaceInterfaceStage _stage){
		switch(_stage){
			case RaceInterfaceStage.Gray: 
				ArrowSprite.enabled = false;	
				break;
			case RaceInterfaceStage.Blue:
				ArrowSprite.enabled = true;
				ArrowSprite.spriteName = "arrow_blue";
				break;
			case RaceInterfaceStage.Green:
				ArrowSprite.enabled = true;
				ArrowSprite.spriteName = "arrow_green";
				break;
			case RaceInterfaceStage.Red:
				ArrowSprite.enabled = true;
				ArrowSprite.spriteName = "arrow_red";
				break;
		}
	}
	
	/// <summary>
	/// Showing the text starts the 1-second hide timer in Update. Passing false hides it at once
	/// without touching the timer.
	/// </summary>
	public void SetShiftText(bool _enabled, RaceInterfaceStage _stage){
		TextShiftSprite.enabled = _enabled;
		if(_enabled){
			LastSwitchTime = 1;
			switch(_stage){
			case RaceInterfaceStage.Gray:
					TextShiftSprite.spriteName = "early_shift";
			        break;
			case RaceInterfaceStage.Blue:
					TextShiftSprite.spriteName = "good_shift";
			        break;
			case RaceInterfaceStage.Green:
					TextShiftSprite.spriteName = "perfect_shift";
			        break;
			case RaceInterfaceStage.Red:
					TextShiftSprite.spriteName = "bad_shift";
			        break;
			}
		}
	}
	
	public void SetFillTacho(float _value){
		TachoFillSprite.fillAmount = _value;
	}
	
	/// <summary>
	/// The collider is disabled as well, so the hidden launch button can no longer be tapped.
	/// </summary>
	public void ReplaceLaunchButton(){
		StartButton.enabled = false;
		StartButton.transform.parent.GetComponent<BoxCollider>().enabled = false;
		NitroButton.enabled = true;
	}
	
	public void ActivateLaunch(){
		ActivatedLaunch = true;
		EnableButton(StartButton);
	}
	
	/// <summary>
	/// The sprite goes back to full white, and the parent's hover colour and press scale are turned
	/// back on if they exist.
	/// </summary>
	public void EnableButton(UISprite _button){
		_button.color = new Color(1,1,1,1);
		GameObject buttonObject = _button.transform.parent.gameObject;
		if (buttonObject.GetComponent<UIButtonColor>() != null){
			buttonObject.GetComponent<UIButtonColor>().enabled = true;
		}
		
		if (buttonObject.GetComponent<UIButtonScale>() != null){
			buttonObject.GetComponent<UIButtonScale>().enabled = true;
		}
	}
	
	/// <summary>
	/// ActivatedLaunch is set only by the countdown, so an early press does nothing. In the
	/// tutorial, launch is accepted only at stage 2, and the next stage is shown 2.5 seconds later.
	/// </summary>
	public void LaunchButtonClick(){
			if (ActivatedLaunch) {
	 			if (!TutorialControl.TutorialActive || TutorialControl.TutorialActive && TutorialControl.CurrentStage == 2){
					UserControl.LaunchButtonRelease();
					LaunchRelease = true;
					EnableButton(ShiftButton);
					EnableButton(LineButton);
					CancelVibrate();
					if (TutorialControl.TutorialActive) {
						TutorialNextStageTime = 2.5f;
						TutorialControl.HideAllStages();
						HideInterface(false);
					}
				}
			}
	}
	
	/// <summary>
	/// In the tutorial, a shift counts only while the tutorial waits for it. Time resumes only if
	/// it was paused, and stage 4 also schedules the next stage after 2 seconds.
	/// </summary>
	public void ShiftUpButton(){
			if (LaunchRelease) {
				if (TutorialControl.TutorialActive)  {
					if (TutorialControl.WaitPressShift) {
						UserControl.ShiftUpButtonRelease();
						if (Time.timeScale  == 0){
							TutorialControl.HideAllStages();
							if (TutorialControl.CurrentStage == 4) {
								TutorialControl.NormalizeTimeScale();
								TutorialNextStageTime = 2f;
							}else{
							TutorialControl.NormalizeTimeScale();
							}
							TutorialControl.WaitGearStatus = true;
							TutorialControl.WaitPressShift = false;
						}
					}
				}else{
					UserControl.ShiftUpButtonRelease();
				}
	
				// Blocks SetVibrate for one second after any accepted shift press.
				NotVibrateTime = 1f;
				
			}
	}
	
	public void VisibleCrashBackground(bool _visible){
		CrashLabel.SetActiveRecursively(_visible);
		CrashBackground.SetActiveRecursively(_visible);
	}
	
	public void PauseButtonHandl(){
		RaceController.PauseGame();
	}
	
	public void N2OButtonActive(){
		N2ODisactive = false;
		NitroButton.spriteName = "nitro_gray";
		EnableButton(NitroButton);
	}
	
	/// <summary>
	/// The hover and press effects are turned off, and the flag keeps SetInterfaceColor from
	/// replacing the disabled sprite.
	/// </summary>
	public void N2OButtonDisactive(){
		Debug.Log("N2ODisactivate");
		N2ODisactive = true;
		NitroButton.spriteName = "nitro_dis";
		GameObject buttonObject = NitroButton.transform.parent.gameObject;
		if (buttonObject.GetComponent<UIButtonColor>() != null){
			buttonObject.GetComponent<UIButtonColor>().enabled = false;
		}
		
		if (buttonObject.GetComponent<UIButtonScale>() != null){
			buttonObject.GetComponent<UIButtonScale>().enabled = false;
		}
	}
	
	/// <summary>
	/// The shift button is dimmed to dark grey and its hover and press effects are turned off.
	/// </summary>
	public void DeactivateShiftButton(){
		GameObject buttonObject = ShiftButton.transform.parent.gameObject;
		buttonObject.GetComponent<UIButtonColor>().enabled = false;
		buttonObject.GetComponent<UIButtonScale>().enabled = false;
		ShiftButton.color = new Color(0.2f,0.2f,0.2f,1);
	}
	
	/// <summary>
	/// Outside the tutorial, nitro fires once. In the tutorial, it fires only at stage 8 while time
	/// is paused, but it is marked used at stage 8 either way.
	/// </summary>
	public void N2OButtonRelease(){
		if (!N2ODisactive) {
				if (!TutorialControl.TutorialActive)
				{
					UserControl.N2OActivate(true);
					N2ODisactive = true;
				}
				if (TutorialControl.TutorialActive && TutorialControl.CurrentStage == 8) 
				{
					if (Time.timeScale == 0){
						UserControl.N2OActivate(true);
						TutorialControl.HideAllStages();
						TutorialControl.NormalizeTimeScale();
						HideLineControlBlock();
					}
					N2ODisactive = true;
				}
		}
	}
	
	private void HideLineControlBlock(){
			LineButton.transform.parent.gameObject.SetActiveRecursively(false);
			LineBackground.transform.parent.gameObject.SetActiveRecursively(false);
			NitroButton.transform.parent.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// In the tutorial, a left turn is accepted only at stage 9 and not while a shift is awaited.
	/// </summary>
	public void TurnLeftClick(){
			if (LaunchRelease && !TutorialControl.TutorialActive)
			{
				UserControl.TurnLeft();
			}
			if (TutorialControl.TutorialActive && TutorialControl.CurrentStage == 9 && !TutorialControl.WaitPressShift) 
			{
				TutorialControl.HideAllStages();
				TutorialControl.NormalizeTimeScale();
				UserControl.TurnLeft();
			}
	}
	
	/// <summary>
	/// In the tutorial, a right turn works at stages 5 and 6 while time is paused. Stage 5 moves on
	/// after 2 seconds and stage 6 after 0.5 seconds.
	/// </summary>
	public void TurnRightClick(){
			if (LaunchRelease && !TutorialControl.TutorialActive)
			{
				UserControl.TurnRight();
			}
			if (TutorialControl.TutorialActive) 
			{
				if (TutorialControl.CurrentStage == 5 || TutorialControl.CurrentStage == 6)
				{
					if (!TutorialControl.WaitPressShift && Time.timeScale  == 0) 
					{
						TutorialControl.HideAllStages();
						TutorialControl.NormalizeTimeScale();
						TutorialNextStageTime = TutorialControl.CurrentStage == 5?2f:0.5f;
						HideLineControlBlock();
						UserControl.TurnRight();
					}
				}
			}
	}
	
	public void SetSpeed(string _speed){
		SpeedLabel.text = _speed;
	}
	
	public void SetTime(string _time){
		TimeLabel.text = _time;
	}
	
	public void SetGear(string _gear){
		GearLabel.text = _gear;
	}
	
	public void SetPoliceFinedLabel(string _money){
		PoliceFinedMoney.text = _money;
	}
	
	public void OpenPolicePunishmentWindow(){
		PolicePunishmentWindow.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// The race is wrapped up and the loading screen shown before the history is saved and level 1
	/// is loaded.
	/// </summary>
	public void ClosePolicePunishmentWindow(){
		PolicePunishmentWindow.SetActiveRecursively(false);
		RaceController.QuitAfterRace();
		new LoadingScreen().Build();
		HistoryController.Save();
		
		Configuration.LoadLevel(1);
	}
	
	public void OpenAboutPoliceWindow(){
		HideInterface(false);
		AboutPoliceWindow.SetActiveRecursively(true);
		// Setting the time scale to 0 pauses the race while the dialog is open.
		// CloseAboutPoliceWindow restores it to 1.
		Time.timeScale=0;
	}
	
	public void CloseAboutPoliceWindow(){
		Time.timeScale=1;
		AboutPoliceWindow.SetActiveRecursively(false);
		HideInterface(true);
	}
	
	/// <summary>
	/// The argument is the visibility applied to all children: false hides the dashboard and true
	/// shows it. The root itself is always left active.
	/// </summary>
	public void HideInterface(bool _visible){
		Debug.Log("Hide interface"+_visible);
		InterfaceRoot.SetActiveRecursively(_visible);
		InterfaceRoot.active = true;
	}
	
	/// <summary>
	/// Nothing happens if vibration is turned off in the settings, during the post-shift block, or
	/// in the tutorial. A duration of 0 or less sets no stop timer here, so only an explicit
	/// CancelVibrate ends it.
	/// </summary>
	public void SetVibrate(long[] pattern,float duration){
		Debug.Log("SetVibrate "+duration);
		if (!Configuration.Data.NotVibrate)
		{
			if (NotVibrateTime <=0 && !RaceController.Tutorial) {
				VibrationManager.Vibrate(pattern,0);
				if (duration>0) {
					VibrationTime = duration;
				}
			}
		}
	}
	
	public void CancelVibrate(){
		Debug.Log("CancelVibrate");
		VibrationManager.Cancel();
	}
}
