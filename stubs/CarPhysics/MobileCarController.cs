// Stand-in for the car-physics asset, written for this project from its callers: the touch-input car
// controller. Code sets the public throttle, brake, steer and clutch (0..1); the gear stays where it
// is unless the Drivetrain is shifted (ShiftUp/ShiftDown) or a subclass overrides GetInput.
using UnityEngine;

public class MobileCarController : CarController
{
	public float throttle, brake, steer, clutch;

	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear)
	{
		throttleInput = throttle;
		brakeInput = brake;
		steerInput = steer;
		handbrakeInput = 0f;
		clutchInput = clutch;
		targetGear = drivetrain.gear;
	}
}
