/*
 * Maps this arrow's name to a suspension slider index: "Left" without "Dist" gives 0, "Left" with
 * "Dist" gives 1, no "Left" and no "Dist" gives 2, and "Dist" alone gives 3.
 */
using System;
using UnityEngine;

public class UISuspensionSliderArrowReturn : MonoBehaviour
{
	public SuspensionInterface SuspControl;

	private void OnPress()
	{
		bool isLeft = base.name.Contains("Left");
		bool isMass = !base.name.Contains("Dist");
		int sliderIndex = 0;
		if (isLeft)
		{
			if (!isMass)
			{
				sliderIndex = 1;
			}
		}
		else if (isMass)
		{
			sliderIndex = 2;
		}
		else
		{
			sliderIndex = 3;
		}
		this.SuspControl.SetPressSliderArrows(sliderIndex);
	}
}
