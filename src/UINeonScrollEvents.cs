/*
 * Forwards click, drag and press events on this object to NeonControl.UpdatePercents.
 */
using UnityEngine;

public class UINeonScrollEvents : MonoBehaviour
{
	public NeonInterfaceController NeonControl;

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
		this.NeonControl.UpdatePercents();
	}
}
