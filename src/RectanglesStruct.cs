/*
 * A GUI rectangle record with an int color, text, draw and bounds rects, and a style.
 */
using UnityEngine;

public struct RectanglesStruct
{
    public int Color;

    public string Text;

    public Rect GUIRect;

    public Rect BoundsRect;

    public GUIStyle TextStyle;
}
