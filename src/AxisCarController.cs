/*
 * Reads the raw steering, throttle, brake, handbrake and clutch axes.
 */
using UnityEngine;

public class AxisCarController : CarController
{
	public bool gearUp, gearDown, during_depose;
	public int current_line, BlockedTurn;
	public void TurnLeft() { }
	public void TurnRight() { }
	public void CancelPlannedTurn() { }

	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear)
	{
		steerInput = Input.GetAxisRaw("Horizontal");
		throttleInput = Input.GetAxisRaw("Throttle");
		brakeInput = Input.GetAxisRaw("Brake");
		handbrakeInput = Input.GetAxisRaw("Handbrake");
		clutchInput = Input.GetAxisRaw("Clutch");
		// The target gear starts as the current gear and changes by one for each shift button
		// pressed this frame; pressing both cancels out.
		targetGear = this.drivetrain.gear;
		if (Input.GetButtonDown("ShiftUp"))
		{
			targetGear++;
		}
		if (Input.GetButtonDown("ShiftDown"))
		{
			targetGear--;
		}
	}
}
