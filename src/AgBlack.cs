/*
 * Stretches the attached GUI texture's pixel inset to cover the whole screen at start.
 */
using UnityEngine;

public class AgBlack : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        Rect pixInset = guiTexture.pixelInset;		
        pixInset.width = Screen.width;
        pixInset.height = Screen.height;
        guiTexture.pixelInset = pixInset;
	}
}
