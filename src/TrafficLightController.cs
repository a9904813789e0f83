/*
 * Runs the start-line countdown: once started, the light turns yellow after 2 seconds and green
 * after 2 more. Green starts the race, so the race begins 4 seconds after StartTheCountDown. The
 * launch button is unlocked during the last half second before green.
 */
using UnityEngine;

public class TrafficLightController {
	private const float SWITCH_TIME = 2f;
	
	public bool StartTheCountDownState;
	
	private CarDragControllerClass DragControl;
	private Renderer TrafficLightRender;
	private int SwitchCount=0;
	private float SwitchTime = SWITCH_TIME;
	private string[] Colors = {"yellow","green"};
	
	public TrafficLightController(CarDragControllerClass _drag_controller){
		DragControl = _drag_controller;
		TrafficLightRender = GameObject.Find("TrafficLight").transform.FindChild("Light").renderer;
	}
	
	public void StartTheCountDown(){
		StartTheCountDownState = true;
		if(RaceController.CarCamerasComponent.gindex == 0){
			HistoryController.Data.FPSRace &= FPSCounter.Fps; 
			HistoryController.Save();
		}
	}
	
	public void Update(){
		if(StartTheCountDownState){
			// Each time SwitchTime runs out, the next material from Colors is loaded. After the
			// second one, SwitchTime is not reset, so this branch only does nothing on later
			// frames.
			if(SwitchTime<=0f){
				if(SwitchCount<2){
					TrafficLightRender.material = (Material)Resources.Load("TL_"+Colors[SwitchCount],typeof(Material));
					SwitchCount += 1;
					if (SwitchCount == 2){
						if(!Configuration.Data.DisabledStartBeep){
							DragControl.InterfaceControl.ShiftBeep.Play();
						}
						// The optional beep, the race start and the vibration cancel all happen on
						// the same frame that the light turns green.
						DragControl.StartRace();
						DragControl.InterfaceControl.CancelVibrate();
					}else{
						SwitchTime = SWITCH_TIME;
					}
				}
			}else {
				SwitchTime -= Time.deltaTime;
				// This fires only while waiting for green (SwitchCount 1) with under 0.5 seconds
				// left. ActivatedLaunch keeps it from repeating.
				if(SwitchCount==1&&SwitchTime<0.5f&&!DragControl.InterfaceControl.ActivatedLaunch){
						DragControl.InterfaceControl.ActivateLaunch();
					}
			}
		}
	}
}
