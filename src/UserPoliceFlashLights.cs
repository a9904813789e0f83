/*
 * Every 0.15 seconds the glow moves to the next of the renderer's first three materials, so
 * exactly one is lit at a time.
 */
using UnityEngine;

public class UserPoliceFlashLights : MonoBehaviour {

	private float TurnTime;
	private int TurnCount;
	
	// Use this for initialization
	void Start () 
	{
		TurnTime = 0.15f;
		TurnCount = 0;
	}
	
	// Update is called once per frame
	void  Update () 
	{
		TurnTime-=Time.deltaTime;
		if(TurnTime<=0)
		{
			// Dims the lit material, advances the index and wraps it after 2, then lights the next
			// one, giving the order 0, 1, 2, 0.
			renderer.materials[TurnCount++].SetFloat("_GlowStrength", 0);
			if(TurnCount>2)
			{
				TurnCount = 0;
			}
			renderer.materials[TurnCount].SetFloat("_GlowStrength", 2);
			TurnTime = 0.15f;
		}
	}
}
