// Stand-in for the car-physics asset, written for this project from its callers: one wheel. Callers
// only switch it on and off; the Drivetrain does the car's motion.
using UnityEngine;

public class Wheel : MonoBehaviour
{
}
