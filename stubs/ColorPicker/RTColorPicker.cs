// Stand-in for the colour-picker asset, written for this project from its callers: the picker on the
// object named "RTColorPicker". Show opens it with a colour and a tag, Hide closes it; while it is
// shown, Pick (the player's `pick R G B`) sets the colour and raises OnColorChangeEvent with the tag.
using UnityEngine;

public delegate void ColorChangeHandler(RGBColor color, string tag);

public class RTColorPicker : MonoBehaviour
{
	public event ColorChangeHandler OnColorChangeEvent;

	public bool Shown;
	public RGBColor CurrentColor = new RGBColor(Color.white);
	public string CurrentTag = "";
	public float PosX, PosY;

	public void Show(Color color, string tag) { CurrentColor = new RGBColor(color); CurrentTag = tag ?? ""; Shown = true; }
	public void Show(RGBColor color) { CurrentColor = color; Shown = true; }
	public void Hide() { Shown = false; }
	public void SetPos(float x, float y) { PosX = x; PosY = y; }

	// The user chose a colour: only an open picker takes it. Returns whether it did.
	public bool Pick(Color color)
	{
		if (!Shown) return false;
		CurrentColor = new RGBColor(color);
		if (OnColorChangeEvent != null) OnColorChangeEvent(CurrentColor, CurrentTag);
		return true;
	}
}
