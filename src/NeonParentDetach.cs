/*
 * Moves this object to sit directly under its hierarchy root at startup.
 */
using UnityEngine;

public class NeonParentDetach : MonoBehaviour {
    void Start () 
	{
		transform.parent = transform.root;
	}
}
