/*
 * Empty behaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class TestNormals : MonoBehaviour {

    
	void Start () 
    {
	
	}
	
	void Update () 
    {
        
	}
}
