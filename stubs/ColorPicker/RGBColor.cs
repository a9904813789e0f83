// Stand-in for the colour-picker asset, written for this project from its callers: the picker's
// colour (components 0..1), made from and turned back into a Unity Color.
using UnityEngine;

public class RGBColor
{
	public float r, g, b, a;

	public RGBColor(Color c) { r = c.r; g = c.g; b = c.b; a = c.a; }
	public RGBColor(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

	public Color ToUnityColor() { return new Color(r, g, b, a); }
	public override string ToString() { return ToUnityColor().ToString(); }
}
