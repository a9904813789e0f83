/*
 * Draws a vertical list of tappable options on the right of the screen, using GUITexture boxes
 * with GUI labels on top. Build lays the points out and must run before Update, HideList or OnGUI.
 * A tap on a point highlights it, calls the handler with its index and turns the previous choice
 * back to grey.
 */
using UnityEngine;
public class SideListPoint {
	public string Text;
	public Rect GuiRect;
	public Rect BoundRect;
	public GameObject PointGO;
	public SideListPoint(string _text) {
		Text = _text;
	}
}
public class SideList {
	private SideListPoint[] Points;
	private int PointsCount;
	private int DefaultPoint;
	private GUIStyle SideRectStyle;
	private int CurrentPush = -1;
	private DelegateVoidOneInt Handler;
	
	private bool GUIActive = true;
	private bool UpdateActive = true;
	
	public SideList (SideListPoint[] _points, DelegateVoidOneInt _handler, int _default) {
		Points = _points;
		Handler = _handler;
		PointsCount = Points.Length;
		DefaultPoint = _default;
	}
	
	/// <summary>
	/// Index 0 marks an unselected point, index 1 the selected one.
	/// </summary>
	private static Color[] PointsColors = new Color[] {
			new Color(0.5f, 0.5f, 0.5f, 0.5f),
			new Color(0.0f, 0.35f, 0.0f, 0.5f)
		};
	public void Build () {
		float _width = ScreenValues.UI_PanelRect.width;
		float _icon_height = ScreenValues.UI_IconRect.height;
		int _slots_count = 5;
		// Five slots fill the space between the menu strip and the icon band. At 720 high the icon
		// height is 98.4 and MenuHeight is 136.8, so each slot is (720 - 136.8 - 177.12) / 5 =
		// 81.216, and the first box starts at y = 533.04.
		float _height = ( Screen.height - ScreenValues.MenuHeight - (_icon_height * 1.8f) ) / (_slots_count);
		
		Rect _box_rect = new Rect(Screen.width - _width + 20, (Screen.height - _icon_height * 1.9f), _width - 30, _height);
		float _pointboxSpan = Screen.width / 800.0f * 8.0f;
		if(_pointboxSpan > 8.0f) _pointboxSpan = 8.0f;
		StaticCarsController.ExpandUserInfoPanel(true);
		for(int i = 0; i < PointsCount; i++) {
			if(Points[i] != null) {
				Points[i].PointGO = StaticHelpFunctions.CreateGUITexture(
					1,
					"SideListPoint", "window",
					_box_rect );
				Points[i].BoundRect = _box_rect;
				Rect _label_rect = _box_rect;
				// GUITexture rects count y from the bottom and GUI labels count it from the top,
				// so the label rect is flipped: 720 - 533.04 - 81.216 = 105.744.
				_label_rect.y = (Screen.height-_label_rect.y - _height);
				Points[i].GuiRect = _label_rect;
				// Each following point sits one slot plus the gap lower, with the gap capped at 8
				// pixels.
				_box_rect.y = _box_rect.y - (_height + _pointboxSpan);
			}
		}
		if(DefaultPoint != -1 && DefaultPoint < Points.Length) {
			Points[DefaultPoint].PointGO.guiTexture.color = PointsColors[1];
			CurrentPush = DefaultPoint;
		}
		CreateMenu.CSideList = this;
		SideRectStyle = new GUIStyle(StaticWindowController.RectangleTextStyle);
		if(!ScreenValues.SmallResolution) {
			SideRectStyle.fontSize = 16;
		} else {
			SideRectStyle.fontSize = 10;
		}
	}
	public void Update () {
		if(UpdateActive) {
			if(Input.GetMouseButtonDown(0)) {
				// Update, HideList and OnGUI index every point, so none of them may be null.
				for(int i = 0; i < PointsCount; i++) {
					if(Points[i].BoundRect.Contains(Input.mousePosition)) {
						Points[i].PointGO.guiTexture.color = PointsColors[1];
						Handler(i);
						if(CurrentPush != -1 && CurrentPush < Points.Length && CurrentPush != i) {
							Points[CurrentPush].PointGO.guiTexture.color = PointsColors[0];
						}
						CurrentPush = i;
					}
				}
			}
		}
	}
	public void HideList(bool _visible) {
		StaticCarsController.ExpandUserInfoPanel(_visible);
		for(int i = 0; i < PointsCount; i++) {
			Points[i].PointGO.guiTexture.enabled = _visible;
		}
		GUIActive = _visible;
		UpdateActive = _visible;
	}
	public void OnGUI () {
		if(GUIActive) {
			for(int i = 0; i < PointsCount; i++) {
				GUI.Label(Points[i].GuiRect, Points[i].Text, SideRectStyle);
			}
		}
	}
}
