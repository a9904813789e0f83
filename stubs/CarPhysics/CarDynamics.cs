// Stand-in for the car-physics asset, written for this project from its callers: the car's dynamics
// settings (which controller drives it, air density for drag, suspension travel in metres).
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public enum ControllerType { Axis, Mouse, Mobile, Arcade, External }

	public ControllerType controller = ControllerType.Axis;
	public float airDensity = 1.2f;
	public float suspensionTravelFront = 0.2f;
	public float suspensionTravelRear = 0.2f;
}
