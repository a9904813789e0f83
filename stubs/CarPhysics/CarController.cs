// Stand-in for the car-physics asset, written for this project from its callers: the base of the car
// controllers. Each FixedUpdate it asks the subclass for its inputs, keeps them in the public fields
// and applies them to the Drivetrain on the same object: throttle, brake (the handbrake brakes too),
// clutch and the target gear, kept within the gear range. `handbrake` set holds the handbrake on.
using UnityEngine;

public abstract class CarController : MonoBehaviour
{
	protected Drivetrain drivetrain;
	public bool handbrake;
	public float throttleInput, brakeInput, steerInput, handbrakeInput, clutchInput;
	public int targetGear;

	protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear);

	protected virtual void Awake() { drivetrain = GetComponent<Drivetrain>(); }

	protected virtual void FixedUpdate()
	{
		if (drivetrain == null) drivetrain = GetComponent<Drivetrain>();
		if (drivetrain == null) return;
		GetInput(out throttleInput, out brakeInput, out steerInput, out handbrakeInput, out clutchInput, out targetGear);
		if (handbrake) handbrakeInput = 1f;
		drivetrain.throttle = Mathf.Clamp01(throttleInput);
		drivetrain.brake = Mathf.Clamp01(Mathf.Max(brakeInput, handbrakeInput));
		drivetrain.clutch = Mathf.Clamp01(clutchInput);
		if (targetGear != drivetrain.gear) drivetrain.SetGear(targetGear);
	}
}
