/*
 * Moves its object along Z at 20 units per second, after all Update calls.
 */
using UnityEngine;

public class CubeMoveTest : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
		transform.position += new Vector3 (0, 0, 20 * Time.deltaTime);
	}
}
