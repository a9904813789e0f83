/*
 * Forwards click, drag and press events on this object to SuspControl.UpdatePercents.
 */
using UnityEngine;

public class UISuspensionScrollEventsForwards : MonoBehaviour
{
	public SuspensionInterface SuspControl;

	public void OnClick()
	{
		this.SharedHandler();
	}

	public void OnDrag()
	{
		this.SharedHandler();
	}

	public void OnPress()
	{
		this.SharedHandler();
	}

	private void SharedHandler()
	{
		this.SuspControl.UpdatePercents();
	}
}
