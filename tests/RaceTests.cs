// The race (issue 6): the race menus, a drag race from the lights to the results, the pause and
// after-race menus, the race options, and what the garage makes of a race (prize, debt, statistics,
// career wins, the rating, social and end-debt windows). Each test plays a returning player's save
// through the player. The shifts are pressed when the tachometer shows the window they aim at; the
// car's own run is the same each time, so those moments are fixed frames after the launch.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

public class RaceTests
{
	const string Grid = "UI%20Root/Camera/Bottom/MenuExample/Grid/", Dash = "UI%20Root/Camera/Center/Interface/";
	const string Pause = "tap " + Dash + "Top/PauseButton";
	// The race point of the main menu, then its career (1) or quick (2) point.
	const string Career = "frames 30; tap " + Grid + "1/Sprite; frames 5; tap " + Grid + "1/Sprite; frames 5";
	const string Quick = "frames 30; tap " + Grid + "1/Sprite; frames 5; tap " + Grid + "2/Sprite; frames 5";
	// Quick-race cells (bottom-left origin, 1280x720): beginner quarter mile, beginner mile.
	const string QuarterMile = "click 250 575", Mile = "click 1015 573";
	// The launch as the light turns green (4 s after the race scene starts).
	const string Launch = "frames 118; key LeftShift";
	// The launch, a lane to the right (out of the oncoming car's lane), a shift in the middle of each
	// green window of the first three gears, then the finish of a quarter mile and the results.
	const string Drive = Launch + "; frames 5; key D; frames 139; key Space; frames 74; key Space; frames 161; key Space; frames 250";
	// The launch, no shift: the first gear's red zone overheats the engine; then the results.
	const string Overheat = Launch + "; frames 340";

	static string Point(int n) { return "tap " + Grid + n + "/Sprite"; }

	static readonly Lazy<string> Returning = new Lazy<string>(Play.ReturningPlayer);

	/// <summary>
	/// A copy of a returning player's save (tutorial played, starter car, 4 000$, debt 100 000$).
	/// </summary>
	static string Save()
	{
		string prefs = Play.NewPrefs();
		File.Copy(Returning.Value, prefs);
		return prefs;
	}

	/// <summary>
	/// The traffic is random and the scripts do not dodge it: a run whose race ends in a crash is
	/// played again from the same save, as a person would try again.
	/// </summary>
	static string Run(string prefs, string commands)
	{
		string save = File.ReadAllText(prefs);
		for (int attempt = 1; ; attempt++)
		{
			string output = Play.Run(prefs, commands);
			if (!output.Contains("Crash into") && !output.Contains("Crashed...") || attempt == 12)
				return output;
			File.WriteAllText(prefs, save);
		}
	}

	static string[] Screens(string output) { return output.Split("\nscene "); }

	static float Label(string screen, string path)
	{
		string line = screen.Split('\n').First(l => l.StartsWith("label UI Root/Camera/Center/Interface/" + path + ": "));
		return float.Parse(line.Substring(line.IndexOf(": ") + 2).Split(' ')[0], CultureInfo.InvariantCulture);
	}

	// ---------------------------------------------------------------- the jobs

	[Fact]
	public void J26_QuickRaceFromTheMainMenuToTheResultsThenThePrizeDebtPayAndStatisticsAreInTheSave()
	{
		string output = Run(Save(), Quick + "; show; " + QuarterMile + "; " + Drive + "; show; click 1164 447; frames 2; show; "
			+ Point(3) + "; frames 30; show; prefs");
		string[] screens = Screens(output);
		Assert.Contains("window RectanglesWindow", screens[1]);
		Assert.Contains("Quick race - 0 level", screens[1]);
		Assert.Contains("beginner\nquarter mile\n650$", screens[1]);
		Assert.Contains("DistanceType: QuarterMile PrizeCost: 0.65", output);
		// The results: the rewards with the debt's share, then the checkpoints of both cars; the
		// after-race menu under them.
		Assert.Contains("): You win!", screens[2]);
		Assert.Contains("Debt pay (30%): -195$\nTotal: 455$", screens[2]);
		Assert.Contains("s. \n650$ \n", screens[2]);
		Assert.Contains("Grid/2/Sprite: right", screens[2]);
		Assert.Contains("): Checkpoints", screens[3]);
		Assert.Contains("402 m\nShifts", screens[3]);
		Assert.Contains("): Your\n", screens[3]);
		// The garage: the prize less the debt's share, the debt less it, the race's statistics.
		Assert.StartsWith("1", screens[4]);
		Assert.Contains("MenuName: main menu", screens[4]);
		Assert.Contains("Money: 4 455$", screens[4]);
		Assert.Contains("Debt: 99 805$", screens[4]);
		Assert.Contains("History:CurrentMoney = 4.455\n", output);
		Assert.Contains("History:Debt = 99.805\n", output);
		Assert.Contains("History:RaceCount = 1\n", output);
		Assert.Contains("History:RaceWin = 1\n", output);
		Assert.Contains("History:Shifts = 3\n", output);
		Assert.Contains("History:PerfectShifts = 3\n", output);
		Assert.Contains("History:BestTime402m = 17.", output);
		Assert.Contains("History:MaxSpeed = 13", output);
		Assert.DoesNotContain("History:BestAccelTime0to60 = 0\n", output);
	}

	[Fact]
	public void J25_CareerCellStartsItsRaceAWinIsMarkedAndNextTakesTheNextCareerRace()
	{
		// The sixth race of the level (index 5, a quarter mile), won; the after-race menu's next
		// race is the seventh (index 6: Bandit, half mile, 3 000$), left from the pause menu.
		string output = Run(Save(), Career + "; show; click 488 280; " + Drive + "; show; " + Point(2) + "; frames 5; show; "
			+ Pause + "; " + Point(3) + "; frames 30; " + Career + "; show; prefs");
		string[] screens = Screens(output);
		Assert.Contains("Career - 0 level", screens[1]);
		Assert.Contains("6. Destroyer\nquarter mile\n2 750$", screens[1]);
		Assert.Contains("RivalCarName: Destroyer RivalCarPower: 85 RivalCarUpgradesLevels: 0,0,0,5,0,5 DistanceType: QuarterMile PrizeCost: 2.75", output);
		Assert.Contains("): You win!", screens[2]);
		Assert.Contains("RivalCarName: Bandit RivalCarPower: 95 RivalCarUpgradesLevels: 0,0,0,6,1,6 DistanceType: HalfMile PrizeCost: 3", output);
		Assert.Contains("Clock/Time: 0.00", screens[3]);
		// Back in the garage the won race is marked: its prize is halved, its flag saved.
		Assert.Contains("6. Destroyer\nquarter mile\n1 375$", screens[4]);
		Assert.Contains("7. Bandit\nhalf mile\n3 000$", screens[4]);
		Assert.Contains("History:CarrerRacesWin = 0;0;0;0;0;1;0;0;0;", output);
		Assert.Contains("History:CurrentMoney = 5.92", output);
		Assert.Contains("History:RaceCount = 1\n", output);
	}

	[Fact]
	public void QuickRaceRivalsAreDrawnFromEveryCarOfThePowerRange()
	{
		// The starter car's range (65 to 140 hp) holds the six cheapest cars; fifty quick races
		// each draw one of them.
		string race = Quick + "; " + QuarterMile + "; frames 30; " + Pause + "; " + Point(3) + "; frames 30; ";
		string output = Run(Save(), string.Concat(Enumerable.Repeat(race, 50)));
		string[] rivals = output.Split("RivalCarName: ").Skip(1).Select(r => r.Substring(0, r.IndexOf(" RivalCarPower"))).Distinct().ToArray();
		string[] fitting = { "Kopeyka", "Destroyer", "Semerka", "Stalin", "Bandit", "Rabbit MK2" };
		Assert.All(rivals, r => Assert.Contains(r, fitting));
		Assert.Contains("Rabbit MK2", rivals);
	}

	[Fact]
	public void J27_CountdownLaunchNitroDashboardAndRival()
	{
		// A level of nitro bought in the garage (500$), then a quick race: a launch pressed before
		// the light is ignored; the launch at green; nitro a second later (the same key).
		string output = Run(Save(), "frames 30; " + Point(2) + "; frames 5; " + Point(2) + "; frames 5; " + Point(4) + "; frames 5; "
			+ Point(1) + "; frames 5; click 384 212; frames 5; key Escape; frames 5; key Escape; frames 5; key Escape; " + Quick + "; "
			+ QuarterMile + "; frames 30; show TrafficLight/Light; show; key LeftShift; frames 30; show TrafficLight/Light; frames 55; "
			+ "key LeftShift; frames 30; show TrafficLight/Light; key LeftShift; frames 60; show; frames 90; " + Pause + "; " + Point(3) + "; frames 10; prefs");
		string[] lights = output.Split("TrafficLight/Light active");
		Assert.Contains("material TL_red", lights[1]);
		Assert.Contains("material TL_yellow", lights[2]);
		Assert.Contains("material TL_green", lights[3]);
		Assert.Contains("History:CurrentMoney = 3.5\n", output);
		Assert.Contains("History:Cars = Kopeyka!!0,0,0,1,0,0,\n", output);
		// Nothing launched before the second press; the race clock runs from the green light.
		Assert.DoesNotContain("\nLaunch", lights[1]);
		Assert.Contains("\nLaunch", lights[2]);
		Assert.Contains("Race start", lights[2]);
		string[] screens = Screens(lights[3]);
		Assert.Contains("Tachometer/Speed: 0 KMH", lights[1]);
		Assert.Contains("Tachometer/Gear: N", lights[1]);
		Assert.Contains("Clock/Time: 0.00", lights[1]);
		Assert.Contains("Pedals/StartButton/Sprite: start", lights[1]);
		Assert.Contains("Pedals/NitroButton/Sprite: nitro_gray", screens[1]);
		Assert.Contains("Tachometer/Gear: 1", screens[1]);
		Assert.InRange(Label(screens[1], "Clock/Time"), 2.8f, 3.3f);
		Assert.InRange(Label(screens[1], "Tachometer/Speed"), 30f, 60f);
		// Nitro for its three seconds (the screen two seconds in falls within them); the rival
		// drives by itself.
		int on = output.IndexOf("Nitro True"), off = output.IndexOf("Nitro False");
		Assert.True(on > 0 && off > on);
		Assert.Contains("scene 2", output.Substring(on, off - on));
		Assert.Contains("\n1 60 ft ", output);
	}

	[Fact]
	public void J28_PausePlayRestartQuitAndAfterRaceRestartNextQuit()
	{
		// A quick mile: pause, back to the game; pause, restart; an overheated race, then next
		// race (after the mile comes the quarter mile); an overheated race, then restart; pause, quit.
		string output = Run(Save(), Quick + "; " + Mile + "; " + Launch + "; frames 30; " + Pause + "; frames 30; show; " + Point(1)
			+ "; frames 30; show; " + Pause + "; " + Point(2) + "; frames 5; show; frames 113; key LeftShift; frames 340; show; "
			+ Point(2) + "; " + Overheat + "; " + Point(1) + "; " + Launch + "; frames 30; " + Pause + "; " + Point(3) + "; frames 30; show; prefs");
		string[] screens = Screens(output);
		Assert.Contains("Grid/1/Sprite: play", screens[1]);
		Assert.Contains("Grid/2/Sprite: restart", screens[1]);
		Assert.Contains("Grid/3/Sprite: quit", screens[1]);
		Assert.DoesNotContain("Interface/Tachometer", screens[1]);
		// The time stood still during the pause: two seconds of driving in three.
		Assert.Contains("Interface/Tachometer/ShiftButton", screens[2]);
		Assert.InRange(Label(screens[2], "Clock/Time"), 1.8f, 2.1f);
		// Restarted: the same race from its start.
		Assert.Contains("Clock/Time: 0.00", screens[3]);
		Assert.Contains("Pedals/StartButton/Sprite: start", screens[3]);
		Assert.Contains("): Engine overheating...", screens[4]);
		Assert.Contains("Grid/1/Sprite: restart", screens[4]);
		Assert.Contains("Grid/2/Sprite: right", screens[4]);
		string[] races = output.Split("RivalCarName: ").Skip(1).Select(r => r.Substring(0, r.IndexOf('\n'))).ToArray();
		Assert.Equal(4, races.Length);
		Assert.Contains("DistanceType: Mile", races[0]);
		Assert.Equal(races[0], races[1]);
		Assert.Contains("DistanceType: QuarterMile", races[2]);
		Assert.Equal(races[2], races[3]);
		Assert.Contains("MenuName: main menu", screens[5]);
		// The two races that ended count; the one left from the pause does not.
		Assert.Contains("History:RaceCount = 2\n", output);
	}

	[Fact]
	public void J20_AfterElevenRacesTheRatingWindowGivesTheCarAndAfterSixteenTheSocialWindowItsGift()
	{
		string races = "";
		for (int i = 0; i < 10; i++)
			races += Overheat + "; " + Point(1) + "; ";
		string social = "";
		for (int i = 0; i < 4; i++)
			social += Overheat + "; " + Point(1) + "; ";
		string output = Play.Run(Save(), Quick + "; " + QuarterMile + "; " + races + Overheat + "; " + Point(3) + "; frames 30; show; "
			+ "tap UI%20Root/Camera/Center/RateWindow/RateButton; frames 10; show; " + Quick + "; " + QuarterMile + "; " + social
			+ Overheat + "; " + Point(3) + "; frames 30; show; tap UI%20Root/Camera/Center/SocialWindow/FacebookButton; frames 10; show; "
			+ Point(3) + "; frames 5; " + string.Concat(Enumerable.Repeat(Point(1) + "; ", 6)) + "frames 2; show; prefs");
		string[] screens = Screens(output);
		Assert.Contains("RateWindow/Title: Rate the game!", screens[1]);
		Assert.Contains("RateWindow/RateButton/Label: Rate now", screens[1]);
		Assert.DoesNotContain("Center/SocialWindow/", screens[1]);
		// The gift: the Bullet with its own kit and colours, now the player's car.
		Assert.DoesNotContain("Center/RateWindow/", screens[2]);
		Assert.Contains("UserInfoPanel/CarName: Bullet", screens[2]);
		Assert.Contains("SocialWindow/Title: Connect to the society!", screens[3]);
		Assert.Contains("OpenURL https://www.facebook.com/", output);
		Assert.DoesNotContain("Center/SocialWindow/", screens[4]);
		Assert.Contains("MenuName: main menu", screens[4]);
		// The social gift: the Fighter at half price in the shop.
		Assert.Contains("CarInfo/CarName: Fighter\nlabel UI Root/Camera/TopLeft/CarInfo/CarPrice: -50% = 55 000$", screens[5]);
		Assert.Contains("History:RaceCount = 16\n", output);
		Assert.Contains("History:Cars = Kopeyka!!;Bullet!", output);
		Assert.Contains("History:CarsBodyKits = Bullet:3;", output);
		Assert.Contains("History:ShowRatingWindow = 1\n", output);
		Assert.Contains("History:SocialWindowGift = 1\n", output);
	}

	[Fact]
	public void J21_ADebtPaidOffByARacePrizeOpensTheEndDebtWindow()
	{
		// A save from before the save's hash (no HashKey, no VersionString), which the hash check
		// takes as it is, owing 100$: the debt's share of one quick-race prize (195$) pays it off.
		string prefs = Play.NewPrefs();
		File.WriteAllLines(prefs, File.ReadAllLines(Returning.Value)
			.Where(l => !l.StartsWith("string\tHashKey\t") && !l.StartsWith("string\tVersionString\t"))
			.Select(l => l.StartsWith("float\tHistory:Debt\t") ? "float\tHistory:Debt\t0.1" : l));
		string output = Run(prefs, "frames 30; show; " + Quick + "; " + QuarterMile + "; " + Drive + "; "
			+ Point(3) + "; frames 30; show; tap UI%20Root/Camera/Center/EndDebtWindow/CloseButton; frames 5; show; prefs");
		string[] screens = Screens(output);
		Assert.Contains("UserInfoPanel/Debt: 100$", screens[1]);
		Assert.DoesNotContain("LaunchProtectionWindow", screens[1]);
		Assert.Contains("EndDebtWindow/Title: Congratulations!", screens[2]);
		Assert.Contains("EndDebtWindow/CloseButton/Label: Close", screens[2]);
		Assert.DoesNotContain("EndDebtWindow", screens[3]);
		Assert.Contains("UserInfoPanel/Debt: 0$", screens[3]);
		Assert.Contains("UserInfoPanel/Money: 4 455$", screens[3]);
		Assert.Contains("History:Debt = 0\n", output);
	}

	[Fact]
	public void J32_HHidesTheDesktopInterfaceAndTheSettingsGiveCameraUnitsVibrationAndShiftBeep()
	{
		// A quick race with the first start's settings: H; the tachometer's green window 144 frames
		// after the launch, then a shift. Then the settings: miles per hour, vibration, the front
		// bumper camera and the interface hidden (general), no shift beep (sounds); the same race.
		string race = Quick + "; " + QuarterMile + "; frames 118; show CameraParent/Main%20Camera; show; key LeftShift; frames 10; show; key H; "
			+ "frames 2; show; frames 130; show Race/ShiftBeep; key Space; frames 2; show; " + Pause + "; " + Point(3) + "; frames 30";
		string settings = Point(5) + "; frames 5; click 1198 535; click 1198 460; click 1198 310; click 1198 235; " + Point(1) + "; frames 5; "
			+ "click 384 212; frames 30; " + Point(5) + "; frames 5; " + Point(2) + "; frames 5; click 1198 235; "
			+ "tap UI%20Root/Camera/Bottom/MenuExample/BackButton; frames 5; click 384 212; frames 10";
		string output = Run(Save(), race + "; " + settings + "; " + race + "; prefs");
		string[] races = output.Split("RivalCarName: ");
		Assert.Equal(3, races.Length);
		string[] before = Screens(races[1]), after = Screens(races[2]);
		// H: the shift, launch and lane buttons go; the speed, time and pause stay.
		Assert.Contains("Tachometer/ShiftButton/Sprite", before[2]);
		Assert.Contains("Lines/LineControl", before[2]);
		Assert.DoesNotContain("Tachometer/ShiftButton/Sprite", before[3]);
		Assert.DoesNotContain("Lines/", before[3]);
		Assert.Contains("Tachometer/Speed: ", before[3]);
		Assert.Contains("Top/PauseButton/Sprite: pause", before[3]);
		// First start: the rear camera, km/h, the beep at the green window, no vibration.
		Assert.Contains("gindex = 0", races[1]);
		Assert.True(CameraZ(races[1]) < -3f);
		Assert.Contains("Tachometer/Speed: 0 KMH", before[1]);
		Assert.Contains("isPlaying = True", Beep(races[1]));
		Assert.DoesNotContain("Vibrate [", races[1]);
		Assert.Contains("History:CurrentUnit = 1\n", output);
		Assert.Contains("History:NotVibrate = 0\n", output);
		Assert.Contains("History:SavedCamera = 1\n", output);
		Assert.Contains("History:PC_RaceInterfaceHide = 1\n", output);
		Assert.Contains("History:DisabledShiftBeep = 1\n", output);
		// The settings: the interface hidden from the start, the front bumper camera, mph, no beep
		// at the green window, and the shift's vibration reaches the vibration plug-in.
		Assert.DoesNotContain("Tachometer/ShiftButton/Sprite", after[1]);
		Assert.DoesNotContain("Pedals/StartButton", after[1]);
		Assert.Contains("Tachometer/Speed: 0 MPH", after[1]);
		Assert.Contains("gindex = 1", races[2]);
		Assert.True(CameraZ(races[2]) > 1f);
		Assert.Contains("isPlaying = False", Beep(races[2]));
		Assert.Contains("Vibrate [15,10] repeat 0", races[2]);
		Assert.InRange(Label(after[4], "Tachometer/Speed"), 30f, 40f);
		Assert.Contains("Tachometer/TextShift: perfect_shift", after[4]);
	}

	// The race camera's distance along the road from the player's car at the start line.
	static float CameraZ(string output)
	{
		string line = output.Substring(output.IndexOf("CameraParent/Main Camera active position ("));
		line = line.Substring(line.IndexOf('(') + 1, line.IndexOf(')') - line.IndexOf('(') - 1);
		return float.Parse(line.Split(", ")[2], CultureInfo.InvariantCulture);
	}

	static string Beep(string output)
	{
		string shown = output.Substring(output.IndexOf("Race/ShiftBeep active"));
		return shown.Substring(0, shown.IndexOf("\nscene "));
	}

	// ---------------------------------------------------------------- the rules

	[Fact]
	public void ShiftsAreRatedByTheTachometerEarlyGoodPerfectOrLate()
	{
		// First gear in its blue window, second in its green one, third at once; after a restart,
		// first gear in its red zone. Each rating shows on the dashboard.
		string output = Run(Save(), Quick + "; " + QuarterMile + "; " + Launch + "; frames 5; key D; frames 118; key Space; show; frames 97; key Space; show; "
			+ "frames 15; key Space; show; " + Pause + "; " + Point(2) + "; " + Launch + "; frames 5; key D; frames 147; key Space; show; " + Pause + "; " + Point(3));
		string[] ratings = Screens(output).Skip(1)
			.Select(s => s.Split('\n').FirstOrDefault(l => l.Contains("Tachometer/TextShift: ")))
			.Select(l => l == null ? "" : l.Substring(l.IndexOf(": ") + 2)).ToArray();
		Assert.Equal(new[] { "good_shift", "perfect_shift", "early_shift", "bad_shift" }, ratings);
	}

	[Fact]
	public void HoldingTheRedZoneOverheatsTheEngineAndFailsTheRaceWithoutAPrize()
	{
		string output = Run(Save(), Quick + "; " + QuarterMile + "; " + Launch + "; frames 200; show; frames 140; show; " + Point(3) + "; frames 30; prefs");
		string[] screens = Screens(output);
		Assert.Contains("Tachometer/ShiftButton/Sprite: shift_red", screens[1]);
		Assert.DoesNotContain("\nwindow ", screens[1]);
		Assert.Contains("): Engine overheating...", screens[2]);
		Assert.Contains("Total: 0$", screens[2]);
		Assert.Contains("History:RaceCount = 1\n", output);
		Assert.Contains("History:RaceWin = 0\n", output);
		Assert.Contains("History:CurrentMoney = 4\n", output);
		Assert.Contains("History:Debt = 100\n", output);
	}

	[Fact]
	public void ARivalFinishingFirstWinsTheRaceAndThePlayerGetsNoPrize()
	{
		// The same drive as the won quick race, launched 15 s after the green light.
		string output = Run(Save(), Quick + "; " + QuarterMile + "; frames 450; " + Drive + "; show; click 1164 447; frames 2; show; " + Point(3) + "; frames 30; prefs");
		string[] screens = Screens(output);
		Assert.Contains("): You lose . . .", screens[1]);
		Assert.Contains("Total: 0$", screens[1]);
		// The rival's checkpoints to the finish line.
		string rival = screens[2].Substring(screens[2].IndexOf("): Rival"));
		Assert.Equal(5, rival.Split('\n').Count(l => l.EndsWith(" s.")));
		Assert.Contains("History:RaceCount = 1\n", output);
		Assert.Contains("History:RaceWin = 0\n", output);
		Assert.Contains("History:CurrentMoney = 4\n", output);
		Assert.Contains("History:Debt = 100\n", output);
		Assert.Contains("History:MaxFinishSepartionTime = 0\n", output);
	}
}
