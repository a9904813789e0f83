/*
 * Creates GUITexture objects and switches groups of scene objects on and off. Hiding captures
 * every scene GameObject into SceneObjects, and showing walks that same array, so each show has to
 * follow a hide. The recursive helpers visit every descendant of each object they are given.
 */
using UnityEngine;

public static class StaticHelpFunctions {
	
	public static GameObject[] SceneObjects;
	private static GameObject CurrentScreen;
	
	/// <summary>
	/// Zero scale makes pixelInset alone set the on-screen rect, and the z position sets draw order
	/// among GUITextures. An empty texture name skips loading.
	/// </summary>
	public static GameObject CreateGUITexture (int _z_index, string _go_name, string _texture_name, Rect _gt_pixel_inset) {
		GameObject _go = new GameObject(_go_name, typeof(GUITexture));
		_go.transform.position = new Vector3(0, 0, _z_index);
		_go.transform.localScale = Vector3.zero;
		GUITexture _gt = _go.guiTexture;
		if (_texture_name != string.Empty)
			_gt.texture = (Texture)Resources.Load(_texture_name, typeof(Texture));
		_gt.pixelInset = _gt_pixel_inset;
		return _go;
	}
	public static void VisibleOtherObjects (bool _visible) {
		if(!_visible) SceneObjects = (GameObject[])(Object.FindSceneObjectsOfType(typeof(GameObject)));
		// Objects destroyed since the capture compare equal to null and are skipped.
		foreach (GameObject _go in SceneObjects)
			if (_go != null) {
				ActivateOther(_go.transform, _visible);
			}
	}
	public static void VisibleGUIObject (bool _visible) {
		if (!_visible) SceneObjects = (GameObject[])(Object.FindSceneObjectsOfType(typeof(GameObject)));
		foreach (GameObject _go in SceneObjects)
			if (_go != null) {
				ActivateGUI(_go.transform, _visible);
			}
	}
	public static void ActivateGUI(Transform _tr, bool _active) {
		int _tr_childcount = _tr.childCount;
		GUITexture _gt = _tr.GetComponent<GUITexture>();
		if (_gt != null) _tr.active = _active;
		if (_tr_childcount > 0) {
			for (int _i = 0; _i < _tr_childcount; _i++) {
				ActivateGUI(_tr.GetChild(_i), _active);
			}
		}
	}
	/// <summary>
	/// Leaves the named cameras, camera parents, the menu controller and any object with a
	/// GUITexture untouched, but still recurses into their children.
	/// </summary>
	public static void ActivateOther(Transform _tr, bool _active) {
		int _tr_childcount = _tr.childCount;
		string _tr_name = _tr.name;
		GUITexture _gt = _tr.GetComponent<GUITexture>();
		if (_tr_name != "CameraPositionShop" && _tr_name != "CameraPositionVisual" && _tr_name != "Main Camera"
			&& _tr_name != "MenuController" && !_tr_name.Contains("CameraParent") && _gt == null)
			_tr.active = _active;
		if (_tr_childcount > 0) {
			for (int _i = 0; _i < _tr_childcount; _i++) {
				ActivateOther(_tr.GetChild(_i), _active);
			}
		}
	}
	public static void VisibleMultiChildren(this Transform _tr, bool _visible) {
		VisibleMultiChildren(_tr, _visible, false);
	}
	/// <summary>
	/// The root keeps its state; only its descendants, at every depth, are switched.
	/// </summary>
	public static void VisibleMultiChildren(Transform _tr, bool _visible, bool _child) {
		if (_tr != null) {
			int _childs = _tr.childCount;
			if(_child) _tr.gameObject.active = _visible;
			for (int _i = 0; _i < _childs; _i++) {
				VisibleMultiChildren(_tr.GetChild(_i), _visible, true);
			}
		}
	}
}
