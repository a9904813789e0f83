/*
 * Forwards click, drag and press events on this object to SpoilerControl.UpdatePercents.
 */
using UnityEngine;

public class UIScrollEventsForwards : MonoBehaviour
{
	public SpoilersInterfaceController SpoilerControl;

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
		this.SpoilerControl.UpdatePercents();
	}
}
