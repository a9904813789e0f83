// The garage of a returning player (issue 3: J3, J4, J5, J17, J18, J19, J22, J23, J24), played
// through the player, and the rules these jobs rest on: the save's hash, the stable check, the
// settings' save and reload. Screen points are for the default 1280x720 screen.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class GarageTests
{
	const string Menu = "UI%20Root/Camera/Bottom/MenuExample/", Center = "UI%20Root/Camera/Center/";
	const string Back = "tap " + Menu + "BackButton; frames 40";
	// The confirmation window's yes and no; the list window's next page.
	const string Yes = "click 380 210", No = "click 880 210", NextPage = "click 1160 440; frames 2";

	// A button of the menu strip (1..6).
	static string Point(int n) { return "tap " + Menu + "Grid/" + n + "/Sprite; frames 30"; }
	// A settings line's arrow (line 0 at the top; right or left).
	static string Arrow(int line, bool right) { return "click " + (right ? 1198 : 760) + " " + (610 - 75 * line); }

	// Sets a key of the save's file (null removes it), as someone editing it by hand would.
	static void Edit(string prefs, string key, string value)
	{
		string text = Regex.Replace(File.ReadAllText(prefs), "[^\n]*\t" + Regex.Escape(key) + "\t[^\n]*\n", m =>
			value == null ? "" : m.Value.Substring(0, m.Value.IndexOf('\t') + 1) + key + "\t" + value + "\n");
		File.WriteAllText(prefs, text);
	}

	[Fact]
	public void J3_ReturningPlayerHasTheMainMenuInfoPanelCarAndMusicBanner()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; show; show Kopeyka(Clone)");
		Assert.Matches("Load [0-9a-f]{16}\n", output);
		string[] buttons = { "race", "garage", "shop", "statistics", "settings", "quit" };
		for (int i = 0; i < 6; i++) Assert.Contains("Grid/" + (i + 1) + "/Sprite: " + buttons[i] + "\n", output);
		Assert.Contains("UserInfoPanel/CarName: Kopeyka\n", output);
		Assert.Contains("UserInfoPanel/Money: 4 000$\n", output);
		Assert.Contains("UserInfoPanel/Debt: 100 000$\n", output);
		Assert.Matches("MusicInfoPanel/TrackName: (Desert Coyote|Prime Time|Biting Elbows)\n", output);
		Assert.Contains("Kopeyka(Clone) active position (0.0, 0.0, 0.0)", output);
	}

	[Fact]
	public void J4_EditedSaveOpensLaunchProtectionWhoseResetWipesProgress()
	{
		string prefs = Play.ReturningPlayer();
		Edit(prefs, "History:CurrentMoney", "400");
		string output = Play.Run(prefs, "frames 60; show; tap " + Center + "LaunchProtectionWindow/ResetButton; frames 60; prefs");
		Assert.Contains("LaunchProtectionWindow/Title: Failed to load the save file", output);
		Assert.DoesNotContain("UserInfoPanel/Money", output);
		Assert.DoesNotContain("Grid/1/Sprite", output);
		Assert.Contains("Load 2 Level", output); // a new game: the tutorial race
		Assert.Contains("History:Cars = \n", output);
		Assert.Contains("History:NotFirstLaunch = 0\n", output);
	}

	[Fact]
	public void SaveHashCoversProgressNotSettings_AnUnmarkedOldSaveIsTakenUnlessItHoldsALockedCar()
	{
		// A setting outside the hash: the game starts, with the edited music level.
		string prefs = Play.ReturningPlayer();
		Edit(prefs, "History:CurrentMusicLevel", "3");
		string output = Play.Run(prefs, "frames 60; show; show Main%20Camera");
		Assert.DoesNotContain("LaunchProtectionWindow/Title", output);
		Assert.Contains("volume = 0.375\n", output);
		// A save from before the hash (no version, no key) is taken and marked.
		Edit(prefs, "HashKey", null); Edit(prefs, "VersionString", null);
		output = Play.Run(prefs, "frames 60; show; prefs");
		Assert.DoesNotContain("LaunchProtectionWindow/Title", output);
		Assert.Contains("MenuName: main menu", output);
		Assert.Matches("HashKey = [0-9a-f]{16}\n", output);
		// Half marked (a version without its key), or old with a car not to be had without a code.
		Edit(prefs, "HashKey", null);
		Assert.Contains("LaunchProtectionWindow/Title", Play.Run(prefs, "frames 60; show"));
		Edit(prefs, "VersionString", null); Edit(prefs, "History:Cars", "Semerka!!");
		Assert.Contains("LaunchProtectionWindow/Title", Play.Run(prefs, "frames 60; show"));
	}

	[Fact]
	public void StableCheckClampsInflatedMoneyAndStoresTheCorrectedWinsSoItActsOnce()
	{
		// Money given outside the game (the hidden MoneyBoost) is clamped at the next start, once.
		string prefs = Play.ReturningPlayer();
		Play.Run(prefs, "frames 30; send \"Main Camera\" MoneyBoost");
		string first = Play.Run(prefs, "frames 60; show; tap " + Center + "StableProtectionWindow/CloseButton; frames 5; show");
		string[] screens = first.Split("scene ");
		Assert.Contains("StableProtectionWindow/Title: Game progress stabilization system", screens[1]);
		Assert.Contains("Money: 9 998$\n", screens[2]);
		Assert.DoesNotContain("StableProtectionWindow", screens[2]);
		string second = Play.Run(prefs, "frames 60; show");
		Assert.DoesNotContain("StableProtectionWindow", second);
		Assert.Contains("Money: 9 998$\n", second);
		// More wins than races (an old save, so without hash): corrected and stored at the first start.
		prefs = Play.ReturningPlayer();
		Edit(prefs, "HashKey", null); Edit(prefs, "VersionString", null); Edit(prefs, "History:RaceWin", "5");
		Assert.Contains("WinRcountVSRaceCount True", Play.Run(prefs, "frames 60"));
		Assert.Contains("WinRcountVSRaceCount False", Play.Run(prefs, "frames 60"));
	}

	[Fact]
	public void J5_MainMenuButtonsOpenTheirMenusAndBackOrEscapeReturns()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Point(1) + "; show; " + Back + "; show; "
			+ Point(2) + "; show; key Escape; frames 40; show; " + Point(3) + "; show; " + Back + "; show; "
			+ Point(4) + "; show; key Escape; frames 40; show; " + Point(5) + "; show; " + Back + "; show");
		string[] screens = output.Split("scene ");
		string[] opened = { "Grid/1/Sprite: races_career", "MenuName: garage", "MenuName: shop", "MenuName: statistics", "MenuName: settings" };
		for (int i = 0; i < 5; i++)
		{
			Assert.Contains(opened[i], screens[1 + 2 * i]);
			Assert.Contains("BackButton: back", screens[1 + 2 * i]);
			Assert.Contains("MenuName: main menu", screens[2 + 2 * i]);
			Assert.Contains("Grid/6/Sprite: quit", screens[2 + 2 * i]);
			Assert.DoesNotContain("BackButton", screens[2 + 2 * i]);
			Assert.DoesNotContain("window ", screens[2 + 2 * i]);
		}
	}

	[Fact]
	public void J17_StatisticsShowsTwoPagesAndDeleteAsksThenResetsProgress()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Point(4) + "; show; " + NextPage + "; show; "
			+ Point(1) + "; " + No + "; frames 5; show; " + Point(1) + "; " + Yes + "; frames 60; prefs");
		string[] screens = output.Split("scene ");
		Assert.Contains("General statistics", screens[1]);
		Assert.Contains("Spent money: \nBuy cars: ", screens[1]);
		Assert.Contains(": 0$ \n1 000$ \n1 \n", screens[1]); // earned, spent, cars bought
		Assert.Contains("Races statistics", screens[2]);
		Assert.Contains("Shifts count: ", screens[2]);
		Assert.Contains("window ThumbedThroughWindow", screens[3]); // "no": back to the statistics
		Assert.Contains("General statistics", screens[3]);
		Assert.Contains("Load 2 Level", output);
		Assert.Contains("History:Cars = \n", output);
		Assert.Contains("History:BuyCars = 0\n", output);
	}

	[Fact]
	public void J18_SettingsAboutPagesAndANewLanguageSavedShowsAfterTheReload()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 60; " + Point(5) + "; " + Point(4) + "; show; " + NextPage + "; show; "
			+ Point(1) + "; " + Arrow(0, true) + "; show; " + Back + "; " + Yes + "; frames 60; show; prefs");
		string[] screens = output.Split("scene ");
		Assert.Contains(": About game\n", screens[1]);
		Assert.Contains(": Resources used in the game\n", screens[2]);
		Assert.Contains(": Language\n", screens[3]);
		Assert.Contains(": українська\n", screens[3]);
		Assert.Equal(2, Regex.Matches(output, "Load [0-9a-f]{16}").Count); // the start, then the reload
		Assert.Contains("MenuName: головне меню", screens[4]);
		Assert.Contains("History:CurrentLanguage = 2\n", output);
	}

	[Fact]
	public void SettingsAreKeptOnlyWhenSaved_SoundsApplyWithoutAReload()
	{
		// Graphics changed, then "no": nothing stored. Music level down twice, "yes": stored, the
		// music quieter, back to the main menu without a reload.
		string prefs = Play.ReturningPlayer();
		string output = Play.Run(prefs, "frames 60; " + Point(5) + "; " + Point(3) + "; " + Arrow(0, false) + "; " + Point(2) + "; " + No
			+ "; frames 5; " + Arrow(3, false) + "; " + Arrow(3, false) + "; " + Back + "; " + Yes + "; frames 40; show; show Main%20Camera; prefs");
		Assert.Single(Regex.Matches(output, "Load [0-9a-f]"));
		Assert.Contains("MenuName: main menu", output);
		Assert.Contains("volume = 0.75\n", output);
		Assert.Contains("History:CurrentMusicLevel = 6\n", output);
		Assert.Contains("History:GraphicsQualityLevel = 2\n", output);
	}

	[Fact]
	public void J19_CheatCodeWindowRefusesAMadeUpCodeAndDeleteAllClearsTheStoredCodes()
	{
		string prefs = Play.ReturningPlayer();
		Edit(prefs, "History:CheatCodes", "0badc0de");
		Edit(prefs, "History:CheatsCount", "1");
		string window = Center + "CheatCodeWindow/";
		string output = Play.Run(prefs, "frames 60; " + Point(5) + "; " + Point(6) + "; type " + window + "Input/Label 1a2b3c4d; tap " + window
			+ "CheckButton; show; prefs; tap " + window + "DeleteAllButton; prefs");
		Assert.Contains("CheatCodeWindow/UID: UID: ", output);
		Assert.Contains("CheatCodeWindow/Status: wrong code\n", output);
		Assert.Contains("CheatCodeWindow/List: \n", output); // a stored code that isn't this device's counts for nothing
		string[] saves = output.Split("ChangeCarNames1 = ");
		Assert.Contains("History:CheatsCount = 1\n", saves[1]);
		Assert.Contains("History:CheatsCount = 0\n", saves[2]);
		Assert.Contains("History:CheatCodes = \n", saves[2]);
	}

	[Fact]
	public void J22_QuitSavesAndEndsThePlayer()
	{
		string prefs = Play.ReturningPlayer();
		string output = Play.Run(prefs, "frames 600; " + Point(6) + "; show");
		Assert.Matches("Save [0-9a-f]{16}\n$", output); // the last thing printed: the show never ran
		Match time = Regex.Match(Play.Run(prefs, "prefs"), "History:GameTime = ([0-9.]+)");
		Assert.True(float.Parse(time.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 40f, time.Value);
	}

	[Fact]
	public void J23_MusicPlaysTracksInTurnItsBannerHidesAfterSevenSecondsAmbienceLoops()
	{
		string output = Play.Run(Play.ReturningPlayer(), "frames 30; show EnviromentSound/AudioSourceGO; show; frames 190; show; frames 30; show; "
			+ "frames 3400; show; show Main%20Camera");
		Assert.Contains("clip = garage_ambience\n    volume = 1\n    pitch = 1\n    loop = True", output);
		Assert.Contains("isPlaying = True", output.Split("scene ")[0]);
		string[] screens = output.Split("scene ");
		string first = Regex.Match(screens[1], "TrackName: ([^\n]*)\n.*GroupName: ([^\n]*)\n", RegexOptions.Singleline).Result("$1-$2");
		Assert.Contains("MusicInfoPanel", screens[2]);
		Assert.DoesNotContain("MusicInfoPanel", screens[3]);
		string next = Regex.Match(screens[4], "TrackName: ([^\n]*)\n.*GroupName: ([^\n]*)\n", RegexOptions.Singleline).Result("$1-$2");
		Assert.NotEqual(first, next);
		Assert.Contains("clip = " + next + "\n    volume = 1\n", screens[4]);
	}

	[Fact]
	public void J24_FPSCounterShowsWhenSetAndSlowFramesOfferTheGraphicsSettings()
	{
		string prefs = Play.ReturningPlayer();
		string output = Play.Run(prefs, "frames 60; " + Point(5) + "; " + Arrow(3, true) + "; " + Back + "; " + Yes + "; frames 100; show");
		Assert.Contains("gui (x:1200.00, y:660.00, width:200.00, height:20.00): 30 | Good\n", output);
		output = Play.Run(prefs, "frames 60; show; " + Yes + "; frames 5; show", "--frame-time 0.25");
		string[] screens = output.Split("scene ");
		Assert.Contains(": 4 | Good\n", screens[1]);
		Assert.Contains("WARNING! On your device, seen poor performance", screens[1]);
		Assert.Contains("MenuName: settings", screens[2]);
		Assert.Contains(": Graphics settings\n", screens[2]);
	}
}
