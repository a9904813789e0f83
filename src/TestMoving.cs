/*
 * Moves the object forward along its local z at 5 units per second.
 */
using UnityEngine;

public class TestMoving : MonoBehaviour 
{
    void Start()
    {
	
	}
	
	void Update () 
    {
	    transform.Translate(0F, 0F, 5F*Time.deltaTime);
	}
}
