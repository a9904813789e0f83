/*
 * Modal windows drawn as a window texture over a dark backdrop. The constructor closes any open
 * window and sizes Position in top-down GUI coordinates. Build creates the textures, registers the
 * window as the current one and hides the other panels, and Destroy undoes all of that. Subclasses
 * add text, yes/no buttons or a title, and the controller calls their Update and OnGUI while they
 * are current.
 */
using UnityEngine;

#region Windows

public class Window {
	protected Rect Position;
	private GameObject WindowGO;
	private GameObject DarkBackgroundGO;
	public bool DarkMenu;
	public bool Extended;
	public Window () : this(false, true) { }
	/// <summary>
	/// Hints stay visible only for an extended window without the dark backdrop. Only non-extended
	/// windows switch the menu's handlers off, and Destroy switches them back on.
	/// </summary>
	public Window (bool _extended, bool _dark_menu) {
		if(StaticWindowController.CurrentWindow != null) {
			StaticWindowController.DestroyWindow();
		}
		CreateMenu.VisibleHints(_extended && !_dark_menu);
		if(!_extended) {
			CreateMenu.MenuControl.ControledHandlers(false);
		}
		if(!_extended) {
			// Screens up to 480 high get a larger share: at 800x480 the window is 640x288 at (80,
			// 96).
			if(Screen.height > 480) {
				Position.width = Screen.width * 0.5f;
				Position.height = Screen.height * 0.5f;
				Position.x = (Screen.width - Position.width) /2;
				Position.y = (Screen.height - Position.height) /2;
			} else {
				Position.width = Screen.width * 0.8f;
				Position.height = Screen.height * 0.6f;
				Position.x = (Screen.width - Position.width) /2;
				Position.y = (Screen.height - Position.height) /2;
			}
		} else {
			// Extended windows span 90% of the width and start 10 pixels from the top, ending 10
			// pixels above the menu strip.
			Position.width = Screen.width - 0.1f * Screen.width;
			Position.height = Screen.height - 20 - ScreenValues.MenuHeight;
			Position.x = (Screen.width - Position.width) /2;
			Position.y = 10;
		}
		DarkMenu = _dark_menu;
		Extended = _extended;
	}
	public virtual void Build () {
		Rect _background_rect = new Rect(0, 0, Screen.width, Screen.height);
		// GUITexture rects count y from the bottom, so Position is flipped: an 800x600 window at
		// (200, 150) sized 400x300 gets y = 600 - 300 - 150 = 150. An extended dark window also
		// grows down by MenuHeight to cover the menu strip.
		Rect _window_rect =
			new Rect(
				Position.x,
				Screen.height - Position.height - Position.y - ( Extended && DarkMenu ? ScreenValues.MenuHeight : 0),
				Position.width,
				Position.height + ( Extended && DarkMenu ? ScreenValues.MenuHeight : 0)
			);
		// Without the dark menu, the backdrop starts MenuHeight up from the bottom and leaves the
		// menu strip uncovered.
		if(!DarkMenu) {
			_background_rect.y = ScreenValues.MenuHeight;
		}
		DarkBackgroundGO = StaticHelpFunctions.CreateGUITexture(2, "GUIDarkBackground", "dark", _background_rect);
		WindowGO = StaticHelpFunctions.CreateGUITexture(3, "GUIInformationWindow", "window", _window_rect);
		StaticWindowController.CurrentWindow = this;
		Configuration.ShowUserInformation(false);
		StaticWindowController.HideAllGUIElements(false);
	}
	public virtual void Update () { }
	public virtual void OnGUI () { }
	public virtual void Destroy () {
		CreateMenu.VisibleHints(true);
		Object.Destroy(WindowGO);
		Object.Destroy(DarkBackgroundGO);
		StaticWindowController.CurrentWindow = null;
		Configuration.ShowUserInformation(true);
		StaticWindowController.HideAllGUIElements(true);
		CreateMenu.MenuControl.ControledHandlers(true);
	}
}

public class TextWindow: Window {
	protected string Text;
	protected Rect TextPosition;
	protected float ForBuildTime;
	protected DelegateVoidOneBool Handler;
	public TextWindow(string _text) : this(_text, null) { }
	public TextWindow (string _text, DelegateVoidOneBool _handle) {
		Text = _text;
		TextPosition = new Rect(Position.x + 20, Position.y + 20, Position.width - 40, Position.height - 40);
		ForBuildTime = 0;
		Handler = _handle;
		// Uses the same scaling as the menu fonts: at height 1080 the size is 38.
		StaticWindowController.TextStyle.fontSize = Mathf.FloorToInt(((Screen.height / 600.0f * 24.0f) - 24) * 0.75f + 24);
	}
	public override void Update () {
		// Taps are ignored for the first second. After that a mouse release closes the window, and
		// Destroy then passes true to the handler.
		if(ForBuildTime <= 1) {
			ForBuildTime+= Time.deltaTime;
		}
		if(ForBuildTime > 1 && Input.GetMouseButtonUp(0)) {
			this.Destroy();
		}
	}
	public override void OnGUI () {
		GUI.Label(TextPosition, Text, StaticWindowController.TextStyle);
	}
	public override void Destroy () {
		base.Destroy();
		if(Handler != null) Handler(true);
	}
}

public class ConfirmationWindow: TextWindow {
	protected Rect[] ButtonsRects;
	protected GameObject[] ButtonsGO;
	protected GameObject ButtonsParent;
	protected DelegateVoidOneBool WindowHandle;
	protected int ButtonPush = -1;
	protected Color[] ButtonsColors = new Color[] {
			new Color(0.67f, 0.55f, 0),
			new Color(0.5f, 0.5f, 0.5f)
		};
	/// <summary>
	/// base(_text) leaves the TextWindow handler null, so only WindowHandle receives the answer.
	/// </summary>
	public ConfirmationWindow(string _text, DelegateVoidOneBool _window_handle) : base(_text) {
		ButtonsRects = new Rect[2]; ButtonsGO = new GameObject[2];
		ButtonsParent = new GameObject("ButtonsParent");
		WindowHandle = _window_handle;
	}
	public override void Build () {
		base.Build();
		int _width = 128; int _height = 64;
		for(int i = 0; i < 2; i++) {
			// The buttons sit at the window's left and right edges. Their y is bottom-up, so for
			// the 800x600 window it is 300 - 150 = 150, the window's bottom edge. The bottom line
			// fills the gap between them.
			float _x = Position.x + (Position.width - _width) * i;
			float _y = Screen.height * 0.5f - (Position.height / 2);
			Rect _button_rect = new Rect(_x, _y, _width, _height);
			Rect _bottom_line_rect = new Rect(_x + _width, _y, Position.width - _width*2, _height);
			if(i == 0) {
				GameObject _bottom_line_go = StaticHelpFunctions.CreateGUITexture(4, "GUIConfirmationWindow:BottomLine", "window_bottom", _bottom_line_rect);
				_bottom_line_go.transform.parent = ButtonsParent.transform;
			}
			ButtonsRects[i] = _button_rect;
			ButtonsGO[i] = StaticHelpFunctions.CreateGUITexture(4, "GUIConfirmationWindow:Button" + i, i == 0 ? "yes" : "no", _button_rect);
			ButtonsGO[i].transform.parent = ButtonsParent.transform;
		}
	}
	/// <summary>
	/// Replaces TextWindow's timer, so only the buttons close this window.
	/// </summary>
	public override void Update () {
		if(Input.GetMouseButtonDown(0)) {
			for(int i = 0; i < 2; i++) {
				if(ButtonsRects[i].Contains(Input.mousePosition)) {
					ButtonsGO[i].guiTexture.color = ButtonsColors[0];
					ButtonPush = i;
				}
			}
		}
		// A release inside the pressed button first closes the window, then passes true for the
		// first button and false for the second. A release anywhere else greys the button again.
		if(ButtonPush != -1 && Input.GetMouseButtonUp(0)) {
			if(ButtonsRects[ButtonPush].Contains(Input.mousePosition)) {
				Destroy();
				WindowHandle((ButtonPush == 0 ? true : false));
			} else ButtonsGO[ButtonPush].guiTexture.color = ButtonsColors[1];
		}
	}
	public override void OnGUI() {
		base.OnGUI();
	}
	public override void Destroy() {
		base.Destroy();
		// Destroying the parent also removes the buttons and bottom line under it.
		Object.Destroy(ButtonsParent);
	}
}

public class TitleExtendedWindow : Window {
	protected string Title;
	protected Rect TitleRect;
	public TitleExtendedWindow () : this(string.Empty) { }
	/// <summary>
	/// Always extended and without the dark backdrop. The title starts 8% of the screen width in
	/// and 20 pixels down, or 10 pixels down on small screens.
	/// </summary>
	public TitleExtendedWindow (string _title) : base(true, false) {
		Title = _title;
		TitleRect = new Rect(Position.x + (0.08f * Screen.width), Position.y + 20, Position.width - 40, Position.height - 40);
		if(ScreenValues.SmallResolution) TitleRect.yMin = Position.y + 10;
	}
	public override void OnGUI () {
		GUI.Label(TitleRect, Title, StaticWindowController.ListTitleStyle);
	}
}

#endregion
