/*
 * Plays the "right_turn" animation clip each time the P key is pressed.
 */
using UnityEngine;

public class turnAnimateTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.P))
		{
			animation.Play("right_turn");
		}
	}
}
