// The shop, the garage's own cars, selling and upgrades (J6-J9) played from a returning player's
// save: 4 000$, the Kopeyka (5 000$) at factory level. Money for dearer purchases comes from the
// garage's MoneyBoost message, spent in the same run (the next start clamps it). The rules the jobs
// rest on follow the jobs.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ShopTests
{
	const string Menu = "UI%20Root/Camera/Bottom/MenuExample/", Back = "tap " + Menu + "BackButton; frames 40";
	const string Boost = "send \"Main Camera\" MoneyBoost", Yes = "click 384 212; frames 3", Close = "frames 31; click 640 360; frames 3";

	// A menu button. Main menu: 2 garage, 3 shop. Shop: 1 previous, 2 view, 3 buy, 4 next. Garage:
	// 1 previous, 2 upgrade, 4 view, 5 sell, 6 next. Upgrade: 1 engine ... 4 nitro ... 6 tires. A
	// part's page: down and up, or the one of them it has.
	static string Point(int n) { return "tap " + Menu + "Grid/" + n + "/Sprite; frames 5"; }
	static string Points(int n, int times) { return string.Join("; ", Enumerable.Repeat(Point(n), times)); }
	// Holding a button shows its caption.
	static string Caption(int n) { return "send " + Menu + "Grid/" + n + "/Sprite ButtonPress"; }
	// The shop's n-th car to the right bought with boosted money, then the garage.
	static string Bought(int n) { return "frames 60; " + Boost + "; " + Point(3) + "; " + Points(4, n) + "; " + Point(3) + "; " + Yes + "; " + Close + "; " + Back + "; " + Point(2); }

	static string[] All(string output, string pattern) { return Regex.Matches(output, pattern).Select(m => m.Groups[1].Value).ToArray(); }

	[Fact]
	public void J6_ShopBrowsesTheCarsWithTheirPricesLooksAroundAndBuysAfterConfirmation()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Boost + "; " + Point(3) + "; show; " + Point(4) + "; show; " + Points(1, 2) + "; show; "
			+ Points(4, 2) + "; " + Point(2) + "; show; " + Point(2) + "; " + Point(3) + "; show; " + Yes + "; show; prefs; " + Close + "; " + Back + "; show; show Kopeyka(Clone)");
		Assert.Equal(new[] { "Kopeyka 5 000$", "Destroyer 8 000$", "Volatile 325 000$" },
			All(output, "CarInfo/CarName: (.*)").Zip(All(output, "CarInfo/CarPrice: (.*)"), (car, price) => car + " " + price));
		Assert.Contains("Grid/2/Sprite: cancel", output);
		Assert.Contains("Do you really want to buy Destroyer for 8000 $?", output);
		Assert.Contains("Thank you for your purchase! Vehicle purchased and brought to you in the garage.", output);
		Assert.Contains("History:Cars = Kopeyka!!;Destroyer!!\n", output);
		string mainMenu = output.Split("scene ").Last();
		Assert.Contains("MenuName: main menu", mainMenu);
		Assert.Contains("Money: 296 000$", mainMenu);
		Assert.Contains("Kopeyka(Clone) active", mainMenu);
	}

	[Fact]
	public void J7_GarageGoesThroughTheOwnCarsBothWaysAndLooksAroundUntilCancelled()
	{
		string output = Play.Run(Play.ReturningPlayer(), Bought(1) + "; show; " + Point(6) + "; show; " + Point(6) + "; show; " + Point(1) + "; show; "
			+ Point(4) + "; show; show \"Main Camera\"; " + Point(4) + "; show; show \"Main Camera\"");
		Assert.Equal(new[] { "Kopeyka", "Destroyer", "Kopeyka", "Destroyer", "Destroyer" }, All(output, "CarInfo/CarName: (.*)"));
		Assert.Equal(new[] { "cancel", "camera" }, All(output, "Grid/4/Sprite: (.*)").Skip(4));
		Assert.Equal(new[] { "CarCameras\n", "CarCameras (disabled)\n" }, All(output, "\n  (CarCameras.*\n)"));
	}

	[Fact]
	public void J8_SellingAsksThenCreditsHalfThePriceAndTheOnlyCarIsRefused()
	{
		string output = Play.Run(Play.ReturningPlayer(), Bought(1) + "; " + Point(6) + "; " + Point(5) + "; show; " + Yes + "; show; prefs; "
			+ Point(5) + "; " + Yes + "; show");
		Assert.Contains("Do you really want to sell Destroyer for 4000 $?", output);
		string sold = output.Split("scene ")[2];
		Assert.Contains("CarInfo/CarName: Kopeyka", sold);
		Assert.Contains("Money: 300 000$", sold);
		Assert.Contains("History:Cars = Kopeyka!!\n", output);
		Assert.Contains("History:CarsCount = 1\n", output);
		Assert.Contains("You can not sell a single car in the garage.", output.Split("scene ")[3]);
	}

	[Fact]
	public void J9_AnUpgradeLevelIsBoughtAndSoldAtItsShownPriceWithItsCaptionsAndSaved()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Points(2, 2) + "; " + Point(1) + "; " + Caption(1) + "; show; " + Point(1) + "; show; "
			+ Yes + "; " + Caption(1) + "; " + Caption(2) + "; show; prefs; " + Back + "; " + Back + "; show; " + Point(2) + "; " + Point(1) + "; " + Point(1) + "; show; " + Yes + "; prefs");
		string[] screens = output.Split("scene ");
		Assert.Contains("Cost: 400$", screens[1]);
		Assert.Contains("Feature1/Value: 85 + 5 hp", screens[1]);
		Assert.Equal(new[] { "buy", "sell", "buy" }, All(output, "Grid/./Label: (.*)"));
		Assert.Contains("Do you really want to buy a more powerful engine 1 stage? Upgrade will cost you  400$.", screens[2]);
		Assert.Contains("Money: 3 600$", screens[3]);
		Assert.Contains("History:Cars = Kopeyka!!1,0,0,0,0,0,\n", screens[3]);
		Assert.Contains("MenuName: garage", screens[4]);
		Assert.Contains("CarFeatures/Feature2/Value: 90 hp", screens[4]);
		Assert.Contains("Do you really want to sell this upgrade for  200$, and return it to 0 the stage?", screens[5]);
		Assert.Contains("History:Cars = Kopeyka!!0,0,0,0,0,0,\n", screens[5]);
		Assert.Contains("History:CurrentMoney = 3.8", screens[5]);
	}

	// AddCar answers "already owned" before it looks at the money, and a refusal charges nothing.
	[Fact]
	public void AddCar_RefusesAnOwnedCarBeforeTheMoneyAndTooLittleMoneyWithoutCharging()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Point(3) + "; " + Point(3) + "; " + Yes + "; show; " + Close + "; "
			+ Point(4) + "; " + Point(3) + "; " + Yes + "; show; prefs");
		string[] screens = output.Split("scene ");
		Assert.Contains("Do you already have a car.", screens[1]);
		Assert.Contains("Do you have enough money to buy a car.", screens[2]);
		Assert.Contains("History:Cars = Kopeyka!!\n", screens[2]);
		Assert.Contains("History:CurrentMoney = 4\n", screens[2]);
		Assert.Contains("History:SpentMoney = 1\n", screens[2]);
	}

	// The social gift halves the Fighter's price on its label, and the purchase charges that half.
	[Fact]
	public void AddCar_ChargesTheSocialGiftsHalfPriceForTheFighter()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; tap UI%20Root/Camera/TopRight/SocialPanel; tap UI%20Root/Camera/Center/SocialWindow/FacebookButton; "
			+ Boost + "; " + Point(3) + "; " + Points(1, 6) + "; show; " + Point(3) + "; show; " + Yes + "; show; prefs");
		Assert.Contains("CarInfo/CarPrice: -50% = 55 000$", output);
		Assert.Contains("Do you really want to buy Fighter for 55000 $?", output);
		Assert.Contains("Thank you for your purchase!", output);
		Assert.Contains("History:CurrentMoney = 249\n", output);
		Assert.Contains("History:SpentMoney = 56\n", output);
	}

	// The Hunter (170 hp, power class 1 up to 180 hp): its first engine level (+10 hp) keeps the
	// class, the second (+9 hp) raises it, and selling that level lowers it again.
	[Fact]
	public void SaveCarUpgrade_WarnsOfAPowerClassChangeOnlyWhenTheLevelChangesIt()
	{
		string output = Play.Run(Play.ReturningPlayer(), Bought(9) + "; " + Point(6) + "; " + Point(2) + "; " + Point(1) + "; "
			+ Point(1) + "; show; " + Yes + "; " + Point(2) + "; show; " + Yes + "; " + Back + "; " + Back + "; show; " + Point(2) + "; " + Point(1) + "; "
			+ Point(1) + "; show; " + Yes + "; show");
		string[] screens = output.Split("scene ");
		Assert.Contains("engine 1 stage? Upgrade will cost you 2 480$.", screens[1]);
		Assert.DoesNotContain("power level", screens[1]);
		Assert.Contains("This upgrade will increase the power level of your vehicle class to 2 level! \nDo you really want to buy a more powerful engine 2 stage? Upgrade will cost you 3 100$.", screens[2]);
		Assert.Contains("CarFeatures/Feature1/Value: 2\n", screens[3]);
		Assert.Contains("The sale of this upgrade will reduce your car's power class to 1 level.\nDo you really want to sell this upgrade for 1 550$, and return it to 1 the stage?", screens[4]);
		Assert.Contains("Money: 268 970$", screens[5]);
	}

	// Not enough money for a level: the page answers so, and neither the level nor the money change.
	// The maximum level's page offers only the sale.
	[Fact]
	public void SaveCarUpgrade_TooLittleMoneyKeepsTheLevelAndTheMoney()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Points(2, 2) + "; " + Point(1) + "; " + Point(1) + "; " + Yes + "; "
			+ string.Join("; ", Enumerable.Repeat(Point(2) + "; " + Yes, 3)) + "; " + Caption(1) + "; show; " + Back + "; " + Point(4) + "; " + Point(1) + "; " + Yes + "; "
			+ string.Join("; ", Enumerable.Repeat(Point(2) + "; " + Yes, 2)) + "; show; prefs");
		string[] screens = output.Split("scene ");
		Assert.Contains("Level: maximum", screens[1]);
		Assert.Contains("Grid/1/Sprite: down\n", screens[1]);
		Assert.Contains("Grid/1/Label: sell\n", screens[1]);
		Assert.DoesNotContain("Grid/2/Sprite", screens[1]);
		Assert.Contains("Do you have enough money to buy this upgrade.", screens[2]);
		Assert.Contains("History:CurrentMoney = 0.67", screens[2]);
		Assert.Contains("History:Cars = Kopeyka!!4,0,0,2,0,0,\n", screens[2]);
	}

	// Selling removes the car, its levels and parts from the save, and the next start shows the car
	// that is left.
	[Fact]
	public void DeleteCar_RemovesTheCarWithItsLevelsAndPartsAndTheNextStartShowsTheCarLeft()
	{
		string prefs = Play.ReturningPlayer();
		string sold = Play.Run(prefs, Bought(1) + "; " + Point(6) + "; " + Point(3) + "; " + Point(3) + "; scroll UI%20Root/Camera/TopRight/Suspension/DistScrollBar 0.2; "
			+ "tap UI%20Root/Camera/TopRight/Suspension/InstallButton; " + Yes + "; " + Close + "; " + Back + "; " + Point(2) + "; " + Point(1) + "; " + Point(1) + "; " + Yes + "; "
			+ Back + "; " + Back + "; prefs; " + Point(5) + "; " + Yes + "; prefs");
		string[] saves = sold.Split("ChangeCarNames1");
		Assert.Contains("History:Cars = Kopeyka!!;Destroyer!!1,0,0,0,0,0,\n", saves[1]);
		Assert.Contains("History:CarsSuspensions = Destroyer:0.2:0.5\n", saves[1]);
		Assert.Contains("History:Cars = Kopeyka!!\n", saves[2]);
		Assert.Contains("History:CarsSuspensions = \n", saves[2]);
		string next = Play.Run(prefs, "frames 60; tap UI%20Root/Camera/Center/StableProtectionWindow/CloseButton; " + Point(2) + "; show");
		Assert.Contains("CarInfo/CarName: Kopeyka", next);
	}
}
