/*
 * Holds a wheel's tire type and disk ID, both 2 by default.
 */
using UnityEngine;

public class WheelData : MonoBehaviour
{
	public int DiskID = 2;
	public int TireType = 2;
}
