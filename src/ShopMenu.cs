/*
 * The car shop. Configuration.SwitchGameMode(GameModeE.Shop) has put StaticCarsController into
 * shop mode, so previous and next go through every car of the database with its price. View is the
 * camera look-around and its cancel. Buy asks first and then answers with what
 * Configuration.AddCar returns: 0 bought, 1 not enough money, 2 already owned. A player without a
 * car is welcomed and can't leave before buying one. Back returns to the main menu with the
 * player's own car.
 */
using UnityEngine;

public class ShopMenu : Menu
{
	/// <summary>
	/// What AddCar returns, in order, answered with these strings.
	/// </summary>
	private static readonly string[] BuyResults = new string[] { "SuccessfulBuy", "FailedBuy", "AlreadyHaveCar" };

	private float BuyCost;

	public ShopMenu()
	{
		PointsHandles = new DelegateVoidNoParams[]
		{
			PreviousPoint,
			CameraPoint,
			BuyPoint,
			NextPoint
		};

		PointsButtons = new string[]
		{
			"left",
			"camera",
			"shop",
			"right"
		};

		PointsShifts = new bool[] { false, false, false, false };

		Parent = new MainMenu();
	}

	public override void Build()
	{
		base.Build();
		if (Configuration.PlayerCars.Length == 0)
			new TextWindow(Dict["Welcome"]).Build();
	}

	private void PreviousPoint()
	{
		StaticCarsController.ChangeCar(-1);
	}

	private void CameraPoint()
	{
		CreateMenu.ChangeButton(1, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
		StaticCarsController.LookAround(true);
		PointsHandles[1] = CancelCameraPoint;
	}

	private void CancelCameraPoint()
	{
		CreateMenu.ChangeButton(1, PointsButtons[1], PointsStrings[1]);
		StaticCarsController.LookAround(false);
		PointsHandles[1] = CameraPoint;
	}

	private void BuyPoint()
	{
		CancelCameraPoint();
		CurrentCarInfo Info = StaticCarsController.UserCurrentCar;

		// The same half price that the price label shows for the social gift.
		BuyCost = Info.Price;
		if (StaticCarsController.CarModelString == "Fighter" && Configuration.Data.SocialWindowGift)
			BuyCost *= 0.5f;

		string str = string.Format(Configuration.LangDictionary["ConfirmBuyCar"], Info.Name, BuyCost * 1000f);
		new ConfirmationWindow(str, WindowBuyHandle).Build();
		if (Info.Name == "Stalin")
			InterfaceC.VisibleStalinLike(true);
	}

	private void NextPoint()
	{
		StaticCarsController.ChangeCar(1);
	}

	private void WindowBuyHandle(bool button)
	{
		if (button)
		{
			int result = Configuration.AddCar(StaticCarsController.CarModelString, BuyCost);
			new TextWindow(Configuration.LangDictionary[BuyResults[result]]).Build();
		}
		InterfaceC.VisibleStalinLike(false);
	}

	public override void BackButtonHandler()
	{
		if (Configuration.PlayerCars.Length == 0)
		{
			new TextWindow(Dict["BuyFirstCar"]).Build();
			return;
		}

		base.BackButtonHandler();
		Configuration.SwitchGameMode(GameModeE.Main);
		Configuration.LoadCurrentPlayerCar();
		StaticCarsController.ChangeCar(Configuration.CurrentPlayerCar, "load_player_car");
	}
}
