/*
 * Draws a texture centred on pos with immediate-mode GUI, spinning it clockwise by 135 × deltaTime
 * / 2 degrees, which is 67.5 degrees per second, on every OnGUI call. The draw area and pivot are
 * computed once in Start, so later changes to pos or size have no effect until the component
 * restarts.
 */
using UnityEngine;

// Rotating GUI. 
// This script rotates a GUI.

[ExecuteInEditMode]
public class RotatableGuiItem : MonoBehaviour
{
	// Picture you want to rotate (keep it rectangular):
	public Texture2D 	texture;
	
	// The size of the picture:
	public Vector2 		size = new Vector2(128.0f, 128.0f);
	
	// The position of the picture, will be the center:
	public Vector2 		pos  = new Vector2(     0.0f,   0.0f);
	
	// Current rotation in degrees, + = clockwise
	public float		angle;
	
	private Rect 		rect;
	private Vector2 	pivot;

	// Setup
	void Start ()
	{     
		UpdateSettings();
	}

	/// <summary>
	/// For example, size 128×128 at pos (0,0) gives a rect from (-64,-64) with its pivot at (0,0).
	/// </summary>
	void UpdateSettings()
	{
		// The rect that will be used (where on the screen and what size):
		rect  = new Rect (pos.x - size.x / 2.0f, pos.y - size.y / 2.0f, size.x, size.y);
		
		// The point we'll rotate around, e.g. in this case the center of that rect:
		pivot = new Vector2 (rect.xMin + rect.width  * 0.5f, rect.yMin + rect.height * 0.5f);
	}

	// Rotate!
	void OnGUI ()
	{
		// Update it's angle based on how long it's been since the last frame:
		// rotation speed in degrees per second / how many frames per second (fps) = rotation since last frame.
		angle += 135 * Time.deltaTime / 2.0f;
		
		// Everything up till 360 degrees:
		if (angle > 360.0f)
			angle -= 360.0f;
		
		// Save the current matrix:
		Matrix4x4 savedMatrix = GUI.matrix;
		
		// Rotate around pivot using angle:
		GUIUtility.RotateAroundPivot (angle, pivot);

		// Draw the texture:
		GUI.DrawTexture (rect, texture);
	
		// Reset to the old matrix so later GUI isn't rotated as well:
		GUI.matrix = savedMatrix;
	}
}
