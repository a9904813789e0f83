/*
 * Sends this button's object name to the paint controller on release, not on press.
 */
using UnityEngine;

public class UISharedPaintButtonsReceiver : MonoBehaviour
{
	public PaintInterfaceController PaintControl;

	public void OnPress(bool _down)
	{
		if (!_down)
		{
			this.PaintControl.SharedPaintButtonHandler(this.gameObject.name);
		}
	}
}
