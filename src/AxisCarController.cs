/*
 * Reads the raw steering, throttle, brake, handbrake and clutch axes. In the race the game drives
 * it as well: throttle is the pedal the race holds, gearUp and gearDown are shift requests that
 * the next GetInput consumes, and TurnLeft/TurnRight move the car one lane along the five race
 * lanes ("CarPoint_1" to "CarPoint_5", current_line 1 to 5) while during_depose is set. A side
 * contact blocks the turn toward the other car (BlockedTurn -1 left, 1 right), and
 * CancelPlannedTurn sends a car that was changing lane back to the lane it left.
 */
using UnityEngine;

public class AxisCarController : CarController
{
	//lane change speed, metres per second sideways
	private const float DEPOSE_SPEED = 5f;
	
	public bool gearUp, gearDown, during_depose;
	public int current_line, BlockedTurn;
	public float throttle;
	
	//x of the five lanes, from "CarPoint_1" (left) to "CarPoint_5"
	private float[] LinesX;
	//the lane left by the last turn
	private int LastLine;
	
	protected override void Awake()
	{
		base.Awake();
		if(Configuration.Mode == GameModeE.Race)
		{
			// The car starts in the lane nearest to its spawn point.
			LinesX = new float[5];
			float x = transform.position.x;
			for(int i = 0; i < 5; i++)
			{
				LinesX[i] = GameObject.Find("CarPoint_" + (i + 1)).transform.position.x;
				if(current_line == 0 || Mathf.Abs(LinesX[i] - x) < Mathf.Abs(LinesX[current_line - 1] - x))
					current_line = i + 1;
			}
			LastLine = current_line;
		}
	}
	
	public void TurnLeft()
	{
		Turn(-1);
	}
	
	public void TurnRight()
	{
		Turn(1);
	}
	
	/// <summary>
	/// A turn toward a blocked side or off the road is ignored. Turns add up, so two turns in a row
	/// move the car two lanes; a turn back during a lane change keeps the lane it turns back to as
	/// the lane left.
	/// </summary>
	private void Turn(int _side)
	{
		int line = current_line + _side;
		if(BlockedTurn == _side || line < 1 || line > LinesX.Length)
			return;
		if(!during_depose || line != LastLine)
			LastLine = current_line;
		current_line = line;
		during_depose = true;
	}
	
	public void CancelPlannedTurn()
	{
		if(during_depose)
		{
			current_line = LastLine;
		}
	}
	
	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		if(during_depose)
		{
			Vector3 position = transform.position;
			float target = LinesX[current_line - 1];
			float step = DEPOSE_SPEED * Time.deltaTime;
			if(Mathf.Abs(target - position.x) <= step)
			{
				position.x = target;
				during_depose = false;
			}
			else
			{
				int side = target > position.x ? 1 : -1;
				// Blocked by a car at that side: the car holds its place until the contact ends.
				if(BlockedTurn == side)
					return;
				position.x += side * step;
			}
			transform.position = position;
		}
	}
	
	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear)
	{
		steerInput = Input.GetAxisRaw("Horizontal");
		throttleInput = Mathf.Max(Input.GetAxisRaw("Throttle"), throttle);
		brakeInput = Input.GetAxisRaw("Brake");
		handbrakeInput = Input.GetAxisRaw("Handbrake");
		clutchInput = Input.GetAxisRaw("Clutch");
		// The target gear starts as the current gear and changes by one for each shift button
		// pressed this frame or shift asked by the race; pressing both cancels out.
		targetGear = this.drivetrain.gear;
		if (Input.GetButtonDown("ShiftUp") || gearUp)
		{
			targetGear++;
		}
		if (Input.GetButtonDown("ShiftDown") || gearDown)
		{
			targetGear--;
		}
		gearUp = false;
		gearDown = false;
	}
}
