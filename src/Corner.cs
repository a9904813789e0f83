/// <summary>
/// The four corners of a rectangle, top row first.
/// </summary>
public enum Corner
{
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight
}
