/*
 * Empty component with no fields or methods, usable as a scene marker.
 */
using UnityEngine;

public class CubemapNodeContainer : MonoBehaviour {
	
}
