/*
 * Empty behaviour; Start and Update have no body.
 */
using UnityEngine;

public class TestRealtimeReflection : MonoBehaviour 
{
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}
}
