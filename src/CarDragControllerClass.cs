using UnityEngine;

public class CarDragControllerClass
{
	public static bool RaceStartBool;
	public static bool EngineOverheating;
	public static bool FailureRace;
	public static CarCameras CarCamerasComponent;

	public Drivetrain DrivetrainControl;
	public RaceInterfaceController InterfaceControl;
	public AxisCarController CurrentController;
	public SoundController SoundControl;
	public int PlannedTurnIndex = -1;

	public void SetupGUIBoxes() { }
	public void StartRace() { }
	public void SetCamera() { }
	public void CleanData() { }
	public void SwitchGearUser(GearStateE _state) { }
	public void SideCollision(float _side) { }
	public void LaunchButtonRelease() { }
	public void ShiftUpButtonRelease() { }
	public void N2OActivate(bool _on) { }
	public void TurnLeft() { }
	public void TurnRight() { }
	public void OnGUI() { }
}
