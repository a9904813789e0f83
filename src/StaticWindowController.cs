/*
 * Holds the one open window and forwards Update and OnGUI to it, with OnGUI also gated by
 * GUIState. HideAllGUIElements(false) records which car and user panels were showing and closes
 * them. HideAllGUIElements(true) reopens only those, so it needs a hide call first.
 */
using UnityEngine;

public static class StaticWindowController {
	public static GUIStyle TextStyle;
	public static GUIStyle ListTitleStyle;
	public static GUIStyle ListTextStyle;
	public static GUIStyle RectangleTextStyle;
	
	public static Window CurrentWindow;
	public static bool GUIState = true;
	public static bool[] GUIElementsState;
	
	public static void Update () {
		if(CurrentWindow != null) {
			CurrentWindow.Update();
		}
	}
	public static void OnGUI () {
		if(GUIState && CurrentWindow != null) {
			CurrentWindow.OnGUI();
		}
	}
	public static void HideAllGUIElements(bool visible) {
		if(!visible) {
			// This order fixes each flag's index below: upgrade, features, info rects, then user
			// information.
			GUIElementsState = new bool[] {
				StaticCarsController.ShowCarUpgradeText,
				StaticCarsController.ShowCarFeaturesText,
				StaticCarsController.ShowCarInformationText,
				Configuration.ShowUserInformationState
			};
			if(GUIElementsState[0]) {
				StaticCarsController.ShowCarUpgradePart(false, StaticCarsController.CurrentTuningPart);
			}
			if(GUIElementsState[1]) {
				StaticCarsController.ShowCarFeatures(false);
			}
			if(GUIElementsState[2]) {
				StaticCarsController.ShowCarInfoRects(false);
			}
			if(GUIElementsState[3]) {
				Configuration.ShowUserInformation(false);
			}
		} else {
			if(GUIElementsState[0]) {
				StaticCarsController.ShowCarUpgradePart(true, StaticCarsController.CurrentTuningPart);
			}
			if(GUIElementsState[1]) {
				StaticCarsController.ShowCarFeatures(true);
			}
			if(GUIElementsState[2]) {
				StaticCarsController.ShowCarInfoRects(true);
			}
			if(GUIElementsState[3]) {
				Configuration.ShowUserInformation(true);
			}
		}
	}
	/// <summary>
	/// Does nothing when no window is open; the window's own Destroy clears CurrentWindow.
	/// </summary>
	public static void DestroyWindow () {
		if(CurrentWindow != null) {
			CurrentWindow.Destroy();
		}
	}
}
