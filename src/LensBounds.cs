/*
 * Holds tunable fade and X angles, in the same units as their defaults, for the front and back of
 * a lens; it has no behaviour of its own.
 */
using UnityEngine;

public class LensBounds : MonoBehaviour {
	
	public float FrontFadeAngle = 80;
	public float FrontEdgeFadeAngle = 30;
	public float FrontXAngle = 30;
	
	public float BackFadeAngle  = 80;
	public float BackEdgeFadeAngle = 45;
	public float BackXAngle = 30;

}
