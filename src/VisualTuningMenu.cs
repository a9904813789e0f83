/*
 * The visual tuning hub: paint, body kits, suspension, neon, spoilers and rims, each opening its
 * own menu. Every one of those menus builds a VisualTuningMenu as its parent, so the constructor
 * only sets the menu up; Build puts the garage into the hub's view (the visual camera, no car
 * panels), which the child menus also restore when they go back. Back returns to the garage view.
 */
using UnityEngine;

public class VisualTuningMenu : Menu
{
	public VisualTuningMenu()
	{
		PointsHandles = new DelegateVoidNoParams[]
		{
			PaintPoint,
			BodyKitsPoint,
			SuspensionPoint,
			NeonPoint,
			SpoilersPoint,
			DisksPoint
		};

		PointsButtons = new string[]
		{
			"paint",
			"body_kits",
			"suspension",
			"neon",
			"spoiler",
			"disk"
		};

		PointsShifts = new bool[] { true, true, true, true, true, true };

		Parent = new GarageMenu();
	}

	public override void Build()
	{
		base.Build();
		CreateMenu.ChangeCameraPosition(1);
		StaticCarsController.ShowCarInfoRects(false);
		StaticCarsController.ShowCarFeatures(false);
	}

	private void PaintPoint()
	{
		new PaintMenu().Build();
	}

	private void BodyKitsPoint()
	{
		new BodyKitChangeMenu().Build();
	}

	private void SuspensionPoint()
	{
		new SuspensionChangeMenu().Build();
	}

	private void NeonPoint()
	{
		new NeonChangeMenu().Build();
	}

	private void SpoilersPoint()
	{
		new SpoilerChangeMenu().Build();
	}

	private void DisksPoint()
	{
		new DiskChangeMenu().Build();
	}

	public override void BackButtonHandler()
	{
		base.BackButtonHandler();
		StaticCarsController.LookAround(false);
	}
}
