/// <summary>
/// Wheel positions, with SELECT_WHEEL_POSITION at 0 before the four wheels.
/// </summary>
public enum WheelPos
{
	SELECT_WHEEL_POSITION,
	FRONT_LEFT,
	FRONT_RIGHT,
	REAR_LEFT,
	REAR_RIGHT
}
