/*
 * On press, reports slider 0 to the neon controller if this object's name contains "Left",
 * otherwise slider 1.
 */
using System;
using UnityEngine;

public class UINeonSliderButtonReturn : MonoBehaviour
{
	public NeonInterfaceController NeonControl;

	private void OnPress()
	{
		bool isLeft = base.name.Contains("Left");
		int sliderIndex = 0;
		if (!isLeft)
		{
			sliderIndex = 1;
		}
		this.NeonControl.SetPressSliderArrows(sliderIndex);
	}
}
