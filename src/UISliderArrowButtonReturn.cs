/*
 * Maps this arrow's name to a spoiler slider index: "Left" with "Length" gives 0, "Left" alone
 * gives 1, "Length" alone gives 2, and neither gives 3.
 */
using System;
using UnityEngine;

public class UISliderArrowButtonReturn : MonoBehaviour
{
	public SpoilersInterfaceController SpoilerControl;

	private void OnPress()
	{
		bool isLeft = base.name.Contains("Left");
		bool isLength = base.name.Contains("Length");
		int sliderIndex = 0;
		if (isLeft)
		{
			if (!isLength)
			{
				sliderIndex = 1;
			}
		}
		else if (isLength)
		{
			sliderIndex = 2;
		}
		else
		{
			sliderIndex = 3;
		}
		this.SpoilerControl.SetPressSliderArrows(sliderIndex);
	}
}
