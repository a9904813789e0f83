// Part of the stand-in for the Unity 4.x engine, written for this project: immediate-mode GUI
// (GUI, GUIUtility, GUIStyle, Font) and the GUI elements (GUITexture, GUIText). Nothing is drawn:
// GUI.Drawn records what each OnGUI pass asked to draw.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// What was drawn since the last BeginFrame: labels give their text, textures their name.
		public static readonly List<(Rect rect, string text)> Drawn = new List<(Rect rect, string text)>();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void BeginFrame()
		{
			Drawn.Clear();
			matrix = Matrix4x4.identity;
		}

		public static void Label(Rect position, string text) { Drawn.Add((position, text)); }
		public static void Label(Rect position, string text, GUIStyle style) { Drawn.Add((position, text)); }
		public static void DrawTexture(Rect position, Texture image) { Drawn.Add((position, image == null ? "" : image.name)); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 p = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one)
				* Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextClipping { Overflow, Clip }

	public sealed class Font : Object { }

	[Serializable]
	public sealed class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	[Serializable]
	public sealed class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public bool richText = true;
		public TextClipping clipping;
		public Vector2 contentOffset;
		public float fixedWidth, fixedHeight;

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active);
			font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
			wordWrap = other.wordWrap; richText = other.richText; clipping = other.clipping;
			contentOffset = other.contentOffset; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
		}
		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor, background = s.background }; }
	}

	public class GUIElement : Behaviour
	{
		// Unity's placement: the transform's position is a viewport point, its scale a fraction of
		// the screen, and pixelInset an offset and size in pixels.
		internal Rect ScreenRect(Rect inset)
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w * 0.5f + inset.x, p.y * h - s.y * h * 0.5f + inset.y,
				s.x * w + inset.width, s.y * h + inset.height);
		}
		internal virtual Rect Inset { get { return new Rect(0f, 0f, 0f, 0f); } }
		public Rect GetScreenRect() { return ScreenRect(Inset); }
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		internal override Rect Inset { get { return pixelInset; } }
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
	}
}
