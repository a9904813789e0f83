/*
 * Garage menu of six buttons whose handlers, icons and shift flags are matched by array index.
 * Left and right step through the user's cars, and upgrade and visual tuning open submenus. The
 * camera button toggles a look-around view, and the sell button asks for confirmation before
 * selling. Opening a submenu or selling first cancels look-around, so the camera button is put
 * back.
 */
using UnityEngine;
using System.Runtime;
using System.Security;

public class GarageMenu : Menu
{
	public GarageMenu()
	{
		PointsHandles = new DelegateVoidNoParams[]
		{
			LeftPoint,
			UpgradePoint,
			VisualTuningPoint,
			CameraPoint,
			SellPoint,
			RightPoint
		};

		PointsButtons = new string[]
		{
			"left",
			"tuning",
			"eye",
			"camera",
			"delete",
			"right"
		};

		PointsShifts = new bool[] { false, true, true, false, false, false };

		Parent = new MainMenu();
	}

	private void LeftPoint()
	{
		StaticCarsController.ChangeCar(-1);
	}

	private void UpgradePoint()
	{
		CancelCameraPoint();
		new UpgradeMenu().Build();
	}

	private void VisualTuningPoint()
	{
		CancelCameraPoint();
		new VisualTuningMenu().Build();
	}

	private void CameraPoint()
	{
		CreateMenu.ChangeButton(3, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
		StaticCarsController.LookAround(true);
		// Index 3 now cancels instead of starting, so the same button toggles; CancelCameraPoint
		// swaps it back.
		PointsHandles[3] = CancelCameraPoint;
	}

	private void CancelCameraPoint()
	{
		CreateMenu.ChangeButton(3, PointsButtons[3], PointsStrings[3]);
		StaticCarsController.LookAround(false);
		PointsHandles[3] = CameraPoint;
	}

	private void SellPoint()
	{
		CancelCameraPoint();
		CurrentCarInfo Info = StaticCarsController.UserCurrentCar;
		// The amount shown is the car's Price times 500, so a Price of 20 shows 10000.
		string confirmationText = string.Format(Configuration.LangDictionary["ConfirmSellCar"], Info.Name, Info.Price * 500f);
		new ConfirmationWindow(confirmationText, WindowSellHandle).Build();
		if (Info.Name == "Stalin")
			InterfaceC.VisibleStalinDisLike(true);
	}

	private void RightPoint()
	{
		StaticCarsController.ChangeCar(1);
	}

	private void WindowSellHandle(bool button)
	{
		if (button)
		{
			bool sold = StaticCarsController.SellCar();
			if(!sold)
				new TextWindow(Configuration.LangDictionary["FailedSell"]).Build();
		}
		// Runs whether or not the sale was confirmed, hiding what SellPoint showed for that car.
		InterfaceC.VisibleStalinDisLike(false);
	}

	public override void BackButtonHandler()
	{
		base.BackButtonHandler();
		Configuration.SwitchGameMode(GameModeE.Main);
	}
}
