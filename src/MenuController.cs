/*
 * Sets up the menu when the scene starts and drives it each frame. Start hands the inspector's
 * camera, styles and colours to the static menu, window and car controllers. It then runs
 * ScreenValues.Init, which has to happen before any window or side list reads ScreenValues sizes.
 * Update and OnGUI pass each frame on to those controllers in a fixed order. The corner finders
 * probe NGUI colliders with rays to locate their on-screen edges.
 */
using UnityEngine;
using System.Collections;
public class MenuController : MonoBehaviour {
	public GUIStyle HintStyle;
	public GUIStyle UserInfoStyle;
	
	public GUIStyle WindowTextStyle;
	public GUIStyle WindowListTitleStyle;
	public GUIStyle WindowListTextStyle;
	public GUIStyle WindowRectangleTextStyle;
	
	public Camera NGUICam;
	public BoxCollider UIPanelBox;
	public BoxCollider UIPanelDebtBox;
	public BoxCollider NeonBottomBox;
	
	public Color[] StandartRivalColors;
	
	/// <summary>
	/// When false, OnGUI draws nothing, including the load screen and the user car's GUI.
	/// </summary>
	public static bool GUIEnabled = true;
	
	[HideInInspector]
	public static CarDragControllerClass UserCarController;
	
	[HideInInspector]
	public static float GameTime;
	private int EscapeDown;
	
	#region Initialization
	void Start () {
		GameObject mainCameraGO = GameObject.Find("Main Camera");
		CreateMenu.CurrentCamera = mainCameraGO.GetComponent<Camera>();
		
		CreateMenu.HintStyle = HintStyle;
		StaticCarsController.StandartRivalColors = StandartRivalColors;
		StaticWindowController.TextStyle = WindowTextStyle;
		StaticWindowController.ListTitleStyle = WindowListTitleStyle;
		StaticWindowController.ListTextStyle = WindowListTextStyle;
		StaticWindowController.RectangleTextStyle = WindowRectangleTextStyle;
		
		ScreenValues.Init(this);
		MemoryFont = UserInfoStyle.font;
		// Sizes grow at three quarters the rate of screen height above 600: at height 1200 the
		// list text gets (52 - 26) * 0.75 + 26 = 45.5, floored to 45.
		WindowListTextStyle.fontSize = Mathf.FloorToInt(((Screen.height / 600.0f * 26.0f) - 26) * 0.75f + 26);
		UserInfoStyle.fontSize = Mathf.FloorToInt(((Screen.height / 600.0f * 16.0f) - 16) * 0.75f + 16);
		// When the screen is below 800x480 in both dimensions, fixed small sizes replace the
		// scaled ones.
		if(ScreenValues.SmallResolution) {
			HintStyle.fontSize = 18;
			WindowListTextStyle.fontSize = 14;
			WindowRectangleTextStyle.fontSize = 12;
			WindowTextStyle.fontSize = 16;
			UserInfoStyle.fontSize = 12;
		}
		Configuration.UserInfoTextStyle = UserInfoStyle;
	}
	#endregion
	
	#region Update
	void Update () {
		CreateMenu.Update();
		StaticWindowController.Update();
		StaticCarsController.Update();
		GameTime += Time.deltaTime;
	}
	#endregion
	
	#region GUI
	void OnGUI () {
		if(GUIEnabled) {
			CreateMenu.OnGUI();
			StaticWindowController.OnGUI();
			StaticCarsController.OnGUI();
			Configuration.OnGUI();
			// While a load screen exists it is drawn instead of the user car's GUI.
			if(Configuration.LoadScreen != null) {
				Configuration.LoadScreen.OnGUI();
			} else if(UserCarController != null) {
				UserCarController.OnGUI();
			}
		}
	}
	#endregion
	
	#region Misc
	/// <summary>
	/// Walks right from the screen centre along the top pixel row, in steps of 5% of the width,
	/// until a ray from NGUICam hits the collider, keeping the last missed x. It then halves the
	/// step until it is under 3 pixels, moving that x toward the edge. The collider is enabled only
	/// during the search, since a disabled collider never reports hits; the first loop ends only on
	/// a hit.
	/// </summary>
	public float FindLeftCorner (BoxCollider _col) {
		_col.enabled = true;
		Vector3 point = new Vector3(Screen.width / 2.0f, Screen.height - 1, 0);
		
		float step = Screen.width * 0.05f;
		float edgeX = 0.0f;
		Ray ray;
		RaycastHit hitInfo;
		do {
			edgeX = point.x;
			point.x -= -1 * step;
			ray = NGUICam.ScreenPointToRay(point);
		} while(!_col.Raycast(ray, out hitInfo, 100.0f));
		
		do {
			step = step / 2.0f;
			point.x = edgeX + step / 2;
			ray = NGUICam.ScreenPointToRay(point);
			bool hit = _col.Raycast(ray, out hitInfo, 100.0f);
			if(hit) {
				edgeX -= step / 2;
			} else {
				edgeX += step;
			}
		} while(step >= 3.0f);
		_col.enabled = false;
		return edgeX;
	}
	/// <summary>
	/// Same search along the y axis, walking down from the top row 10 pixels left of the right edge
	/// in steps of 5% of the height.
	/// </summary>
	public float FindTopCorner (BoxCollider _col) {
		_col.enabled = true;
		Vector3 point = new Vector3(Screen.width - 10, Screen.height - 1, 0);
		
		float step = Screen.height * 0.05f;
		float edgeY = 0.0f;
		Ray ray;
		RaycastHit hitInfo;
		do {
			edgeY = point.y;
			point.y -= 1 * step;
			ray = NGUICam.ScreenPointToRay(point);
		} while(!_col.Raycast(ray, out hitInfo, 100.0f));
		do {
			step = step / 2.0f;
			point.y = edgeY - step / 2;
			ray = NGUICam.ScreenPointToRay(point);
			bool hit = _col.Raycast(ray, out hitInfo, 100.0f);
			if(hit) {
				edgeY += step / 2;
			} else {
				edgeY -= step;
			}
		} while(step >= 3.0f);
		_col.enabled = false;
		return edgeY;
	}
	#endregion
	
	#region Scene Loading
	private AsyncOperation _async;
	
	public void LoadScene (int _id) {
		StartCoroutine(ALoadScene(_id));
	}
	/// <summary>
	/// Polls the load operation once per frame until Unity reports it done.
	/// </summary>
	public IEnumerator ALoadScene(int _id) {
		_async = Application.LoadLevelAsync(_id);
		while(!_async.isDone) {
			yield return null;
		}
	}
	#endregion
	
	private Font MemoryFont;
}
public static class ScreenValues {
	public static float MenuHeight;
	public static Rect[] CarInfoRects;
	public static Rect UI_IconRect;
	public static Rect UI_PanelRect;
	public static Rect[] UI_GUI_Rects;
	
	public static bool GraphicsMali;
	public static bool GraphicsTegra;
	public static bool SmallResolution;
	
	private static MenuController MenuControl;
	/// <summary>
	/// Must run before the Get methods, which call back into the controller stored here. GPU flags
	/// match the device name in either capitalisation. Above 1280 pixels wide the panel width stops
	/// scaling: 0.285 * width * 1280 / (0.7 * width) is about 521 for any such width, while exactly
	/// 1280 wide gives 364.8.
	/// </summary>
	public static void Init (MenuController _controller) {
		int height = Screen.height;
		int width = Screen.width;
		string _GraphicsDeviceName = SystemInfo.graphicsDeviceName;
		GraphicsMali = _GraphicsDeviceName.IndexOf("Mali") != -1 || _GraphicsDeviceName.IndexOf("mali") != -1;
		GraphicsTegra = _GraphicsDeviceName.IndexOf("Tegra") != -1 || _GraphicsDeviceName.IndexOf("tegra") != -1;
		SmallResolution = width < 800 && height < 480;
		
		MenuHeight = 0.19f * height;
		float upPanelWidth = 0.285f * width * (width > 1280 ? (1280.0f / (width * 0.70f)) : 1);
		float upPanelHeight = 0.145f * height;
		// The panel and icon rects hold their sizes negated as x and y.
		UI_PanelRect = new Rect(-upPanelWidth, -upPanelHeight, upPanelWidth, upPanelHeight);
		UI_IconRect = new Rect(-(upPanelWidth - 10), -(upPanelHeight - 5), upPanelWidth * 0.145f, upPanelHeight - 6);
		MenuControl = _controller;
	}
	public static float GetUIPanelLeftSideX () {
		return MenuControl.FindLeftCorner(MenuControl.UIPanelBox);
	}
	public static float GetUIDebtY () {
		return MenuControl.FindTopCorner(MenuControl.UIPanelDebtBox);
	}
	public static float GetUINeonBottomY () {
		return MenuControl.FindTopCorner(MenuControl.NeonBottomBox);
	}
}
