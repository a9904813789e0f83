/*
 * Bundles a list title with column widths and texts; the column count is the widths array's
 * length.
 */
using UnityEngine;
public struct WindowListStruct {
	public string Title;
	public int ColumnsCount;
	public float[] ColumnsWidths;
	public string[] ColumnsStrings;
	public WindowListStruct (string _title, float[] _widths, string[] _text) {
		Title = _title;
		ColumnsCount = _widths.Length;
		ColumnsWidths = _widths;
		ColumnsStrings = _text;
	}
}
