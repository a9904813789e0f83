// The visual tuning jobs (J10-J16) played from a returning player's save: 4 000$, the Kopeyka with
// its factory body and Shtamp K2 rims, no tuning. A purchase is checked on the car and in the save
// after a restart; the rules the jobs rest on follow.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test plays a fresh returning player's save through Play.Run; a test that checks a purchase
/// runs the same prefs file a second time, so the second run starts from what the first one saved.
/// </summary>
public class TuningTests
{
	/// <summary>
	/// Grid cells are addressed as Grid + n + "/Sprite". Back waits 35 frames so the previous menu
	/// is showing before the next tap.
	/// </summary>
	const string Grid = "UI%20Root/Camera/Bottom/MenuExample/Grid/", Back = "tap UI%20Root/Camera/Bottom/MenuExample/BackButton; frames 35";
	/// <summary>
	/// Car prefixes the player's car clone, so "show " + Car + "Body/..." reads one part of the car
	/// as it is built in the scene.
	/// </summary>
	const string Panels = "UI%20Root/Camera/TopRight/", Paint = Panels + "Paint/", Disks = Panels + "Disks/", Neon = Panels + "Neon/",
		Suspension = Panels + "Suspension/", Spoilers = Panels + "Spoilers/", Kits = Panels + "BodyKits/", Car = "Kopeyka(Clone)/";

	// The garage's visual tuning hub, then its page n (1 paint, 2 body kits, 3 suspension, 4 neon,
	// 5 spoilers, 6 rims).
	const string Hub = "frames 60; tap " + Grid + "2/Sprite; frames 40; tap " + Grid + "3/Sprite; frames 40";
	/// <summary>
	/// Page(4), for example, expands to Hub, then a tap on Grid/4/Sprite and 10 frames, which opens
	/// the neon page from the main menu.
	/// </summary>
	static string Page(int n) { return Hub + "; " + Tap(n); }
	/// <summary>
	/// Tap has no Hub in front of it, so it is used once a Back has already returned to the tuning
	/// hub, as in the refused-purchase test.
	/// </summary>
	static string Tap(int n) { return "tap " + Grid + n + "/Sprite; frames 10"; }

	// Press a buy (sell, remove...) button, read the question, answer yes, read the answer and close it.
	static string Buy(string button) { return "tap " + button + "; frames 2; show; click 384 212; frames 2; show; frames 29; click 640 360; frames 3"; }

	/// <summary>
	/// Returns the first group of every match in order of appearance, or an empty array, so
	/// Assert.Equal checks both the values and their sequence.
	/// </summary>
	static string[] All(string output, string pattern) { return Regex.Matches(output, pattern).Select(m => m.Groups[1].Value).ToArray(); }

	[Fact]
	public void HubOpensEachTuningPageAndBackLeadsToTheGarage()
	{
		// Each page adds two MenuName lines: the page's own and, after Back, the hub's again.
		string pages = string.Concat(Enumerable.Range(1, 6).Select(n => "; tap " + Grid + n + "/Sprite; frames 35; show; " + Back + "; show"));
		// Hub itself prints nothing, and the final Back leaves the hub for the garage, so the
		// expected list holds 6 × 2 + 1 = 13 names.
		string output = Play.Run(Play.ReturningPlayer(), Hub + pages + "; " + Back + "; show");
		Assert.Equal(new[] { "painting", "visual tuning", "choose tuning kit", "visual tuning", "suspension settings", "visual tuning",
			"install neon lights", "visual tuning", "choose spoiler", "visual tuning", "change rims", "visual tuning", "garage" },
			All(output, "MenuName: (.*)"));
	}

	[Fact]
	public void PaintBoughtShowsOnTheCarAndIsKeptAfterRestart()
	{
		string prefs = Play.ReturningPlayer();
		// pick sets the colour to pure red before the matt finish is chosen; the trailing show
		// reads the money after the answer window is closed.
		string buy = Play.Run(prefs, Page(1) + "; pick 255 0 0; tap " + Paint + "MattTypeButton; " + Buy(Paint + "BuyButton") + "; show");
		Assert.Contains("paint your car so? It will cost you 525$", buy);
		Assert.Contains("Succsess!", buy);
		// 4 000$ − 525$ = 3 475$.
		Assert.Contains("Money: 3 475$", buy);
		// Waiting 60 frames lets the restarted garage build the car before its body's material is
		// read.
		string after = Play.Run(prefs, "frames 60; show " + Car + "Body/kit_standart/body; prefs");
		// Red picked as 255 0 0 comes back as RGBA 1.000, 0.000, 0.000 on the matt shader.
		Assert.Matches(@"material MattShader .*_Color=RGBA\(1.000, 0.000, 0.000, 1.000\)", after);
		Assert.Contains("History:Cars = Kopeyka!1,0,0,", after);
		Assert.Contains("History:CarsPaintsTypes = Kopeyka:2:0\n", after);
	}

	[Fact]
	public void PaintPriceFollowsEachFinishAndTheOldPaintIsNotSoldAgain()
	{
		// Six prices are shown in order: on opening, after caramel, matt and chrome, after
		// switching to the rims with matt, and after ReturnOldButton. The last Buy is only shown,
		// never answered.
		string output = Play.Run(Play.ReturningPlayer(), Page(1) + "; show; tap " + Paint + "CaramelTypeButton; show; tap " + Paint + "MattTypeButton; show; tap "
			+ Paint + "ChromeTypeButton; show; tap " + Paint + "DisksButton; tap " + Paint + "MattTypeButton; show; tap " + Paint + "ReturnOldButton; show; "
			+ "tap " + Paint + "BuyButton; frames 2; show");
		// Body 3% of the car's 5 000$ times 3 metallic, 4 caramel, 2 matt, 1 chrome; rims half of that.
		Assert.Equal(new[] { "675$", "825$", "525$", "375$", "300$", "675$" }, All(output, "Paint/Price: (.*)"));
		// Buying the unchanged old paint is refused outright, with no question asked first.
		Assert.Contains("You car is already painted in this way!", output);
		Assert.DoesNotContain("Do you really want to paint", output);
	}

	[Fact]
	public void RimChosenThenGroupSwitchedIsBoughtWithItsTyreAndKeptAfterRestart()
	{
		string prefs = Play.ReturningPlayer();
		// Cell 25 is chosen first; RadiusRight and SetRight then change the radius and the group,
		// and the same rim is still bought.
		string buy = Play.Run(prefs, Page(6) + "; tap " + Disks + "List/Grid/25/Background; tap " + Disks + "RadiusRight; tap " + Disks + "SetRight; show; "
			+ Buy(Disks + "BuyButton") + "; show");
		Assert.Contains("Disks/SetName: Space", buy);
		Assert.Contains("Disks/Radius: R14", buy);
		Assert.Contains("install this rim? It will cost you 2 500$", buy);
		Assert.Contains("Wheels installed!", buy);
		// 4 000$ − 2 500$ = 1 500$.
		Assert.Contains("Money: 1 500$", buy);
		// The front-left wheel shows both parts of the purchase: the tyre mesh and the rim as a
		// child.
		string after = Play.Run(prefs, "frames 60; show " + Car + "wheels_kit_standart/wheelFL/TireFL; prefs");
		Assert.Contains("sharedMesh = Tire2", after);
		Assert.Contains("child Disk25", after);
		Assert.Contains("History:CarsDisks = Kopeyka:25:1\n", after);
	}

	[Fact]
	public void NeonBoughtWithColourAndFlickerComesBackAfterRestartUntilRemoved()
	{
		string prefs = Play.ReturningPlayer();
		// Flicker is switched on before the show, so the period label is read with the flicker
		// active.
		string buy = Play.Run(prefs, Page(4) + "; tap " + Neon + "List/Grid/2/Background; pick 0 255 0; tap " + Neon + "FlickerButton; show; "
			+ Buy(Neon + "BuyButton") + "; show; prefs");
		Assert.Contains("Neon/Flicker/Period: 1.5 s.", buy);
		Assert.Contains("install this neon light? It will cost you 3 100$.", buy);
		Assert.Contains("Neon lights installed!", buy);
		// 4 000$ − 3 100$ = 900$.
		Assert.Contains("Money: 900$", buy);
		Assert.Contains("History:CarsNeons = Kopeyka:2:1.5:0&1&0&\n", buy);
		// The rear neon plane is read before the neon page is opened, so its material is the one
		// restored from the save.
		string after = Play.Run(prefs, "frames 60; show NeonParent/neon_plane_rear; " + Page(4) + "; show; " + Buy(Neon + "RemoveButton") + "; show NeonParent; prefs");
		// The colour picked as 0 255 0 comes back as green on the lamp material after the restart.
		Assert.Contains("_MainTex=Lamp2 (Texture2D) _Color=RGBA(0.000, 1.000, 0.000,", after);
		Assert.Contains("Neon/Installed: pattern №1", after);
		Assert.Contains("Do you really want to remove your neon light?", after);
		Assert.Contains("You have successfully removed your old neon!", after);
		Assert.Contains("NeonParent inactive", after);
		Assert.Contains("History:CarsNeons = \n", after);
	}

	[Fact]
	public void SuspensionInstalledComesBackAfterRestartUntilSetToStock()
	{
		string prefs = Play.ReturningPlayer();
		// The scrollbar positions 0.2 and 0.75 are stored in the save unchanged, while the labels
		// show them as -2 cm and +50%.
		string buy = Play.Run(prefs, Page(3) + "; scroll " + Suspension + "DistScrollBar 0.2; scroll " + Suspension + "MassScrollBar 0.75; show; "
			+ Buy(Suspension + "InstallButton") + "; prefs");
		Assert.Contains("Suspension/Dist: -2 cm", buy);
		Assert.Contains("Suspension/Mass: +50%", buy);
		Assert.Contains("change suspension this way? It will cost you 150$.", buy);
		Assert.Contains("History:CarsSuspensions = Kopeyka:0.2:0.75\n", buy);
		string after = Play.Run(prefs, "frames 60; show " + Car + "Body; " + Page(3) + "; " + Buy(Suspension + "StockButton") + "; show " + Car + "Body; prefs");
		// Body is shown twice in the second run: first lowered and tilted by the installed
		// suspension, then back at zero after StockButton.
		string[] body = All(after, "Kopeyka\\(Clone\\)/Body active (.*)");
		Assert.Equal(new[] { "position (0.0, -0.1, 0.0) rotation (0.4, 0.0, 0.0) scale (1.0, 1.0, 1.0)", "position (0.0, 0.0, 0.0) rotation (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0)" }, body);
		Assert.Contains("Do you really want to change settings to default?", after);
		Assert.Contains("History:CarsSuspensions = \n", after);
	}

	[Fact]
	public void SpoilerBoughtWithItsSizesComesBackAfterRestartAndIsSoldForHalf()
	{
		string prefs = Play.ReturningPlayer();
		string buy = Play.Run(prefs, Page(5) + "; show; tap " + Spoilers + "List/Grid/3/Background; scroll " + Spoilers + "Parameters/LengthScrollBar 0.8; scroll "
			+ Spoilers + "Parameters/HeightScrollBar 0.3; " + Buy(Spoilers + "Parameters/BuyButton") + "; prefs");
		// The show runs before any list cell is tapped, which is what the first scene section
		// captures.
		Assert.DoesNotContain("Spoilers/Parameters/BuyButton", buy.Split("scene ")[1]); // nothing to buy before a spoiler is chosen
		Assert.Contains("this spoiler? It  will cost you 3 600$.", buy);
		Assert.Contains("Spoiler successfully installed!", buy);
		// Length 0.8 and height 0.3 are saved as the percentages that the labels show, 15 and -10.
		Assert.Contains("History:CarsSpoilers = Kopeyka:3:15:-10\n", buy);
		// Sizes edited on the bought spoiler, then "return old": its labels and sizes come back.
		string back = Play.Run(prefs, Page(5) + "; scroll " + Spoilers + "Parameters/LengthScrollBar 0.5; tap " + Spoilers + "ReturnOldButton; show; show "
			+ Car + "Body/spoiler_position/sp3(Clone)");
		// The length scrolled to 0.5 is undone by ReturnOldButton, so the label is back at +15%
		// instead of the edited value.
		Assert.Contains("Spoilers/Parameters/LengthPercent: +15%", back);
		Assert.Contains("sp3(Clone) active position (0.0, 1.1, -1.9) rotation (0.0, 0.0, 0.0) scale (1.0, 0.9, 1.1)", back);
		// Choosing spoiler 1 and then ReturnOldButton puts the installed sp3 back before it is
		// sold.
		string after = Play.Run(prefs, "frames 60; show " + Car + "Body/spoiler_position/sp3(Clone); " + Page(5) + "; show; tap " + Spoilers + "List/Grid/1/Background; tap "
			+ Spoilers + "ReturnOldButton; show " + Car + "Body/spoiler_position; " + Buy(Spoilers + "SellButton") + "; show " + Car + "Body/spoiler_position; prefs");
		Assert.Contains("sp3(Clone) active position (0.0, 1.1, -1.9) rotation (0.0, 0.0, 0.0) scale (1.0, 0.9, 1.1)", after);
		Assert.Contains("Spoilers/Installed: Street S4", after);
		Assert.Contains("Spoilers/Parameters/LengthPercent: +15%", after);
		Assert.Contains("Spoilers/Parameters/HeightPercent: -10%", after);
		// Captures the child lines under spoiler_position: one sp3 child before the sale, and an
		// empty capture after it.
		Assert.Equal(new[] { "  child sp3(Clone)\n", "" }, All(after, "spoiler_position active [^\n]*\n((?:  child [^\n]*\n)*)"));
		Assert.Contains("sell you old spoiler for 1 800$?", after);
		Assert.Contains("Spoiler successfully sold!", after);
		Assert.Contains("History:CarsSpoilers = \n", after);
		// The save keeps money in thousands here (the starting 4 000$ is 4): 4 000 − 3 600 + 1 800
		// = 2 200, stored as 2.2.
		Assert.Contains("History:CurrentMoney = 2.2\n", after);
	}

	[Fact]
	public void BodyKitBoughtComesBackAfterRestartAndTheFactoryBodyAsksFirstThenReturnsFree()
	{
		string prefs = Play.ReturningPlayer();
		// Kit3 is the tuning kit of stage 2, which the save records as 2.
		string buy = Play.Run(prefs, Page(2) + "; tap " + Kits + "Kit3; " + Buy(Grid + "2/Sprite") + "; show; prefs");
		Assert.Contains("buy a tuning kit 2 stages of 1 000$?", buy);
		Assert.Contains("Body successfully installed!", buy);
		Assert.Contains("History:CarsBodyKits = Kopeyka:2\n", buy);
		string after = Play.Run(prefs, "frames 60; show " + Car + "Body/kit02/kit02_body; " + Page(2) + "; show; tap " + Kits + "Kit1; "
			+ Buy(Grid + "2/Sprite") + "; show " + Car + "Body/kit_standart/body; show " + Car + "Body/kit02/kit02_body; prefs");
		Assert.Contains("kit02_body active", after);
		Assert.Contains("BodyKits/Installed: tuning-kit, 2 stage", after);
		Assert.Contains("Do you really want to set the factory body? Previously purchased tuning kits will be lost!", after);
		Assert.Contains("kit_standart/body active", after);
		Assert.Contains("kit02_body inactive", after);
		Assert.Contains("History:CarsBodyKits = Kopeyka:0\n", after);
		// Only the kit's 1 000$ was charged, so the free return to the factory body leaves 3, that
		// is 3 000$.
		Assert.Contains("History:CurrentMoney = 3\n", after);
	}

	[Fact]
	public void RimsNeonAndSpoilerDearerThanTheMoneyAreRefusedAndChargeNothing()
	{
		// Each chosen item costs more than the 4 000$ held, and each Buy is answered yes anyway.
		string output = Play.Run(Play.ReturningPlayer(), Page(6) + "; tap " + Disks + "List/Grid/27/Background; " + Buy(Disks + "BuyButton") + "; " + Back + "; "
			+ Tap(4) + "; tap " + Neon + "List/Grid/11/Background; " + Buy(Neon + "BuyButton") + "; " + Back + "; "
			+ Tap(5) + "; tap " + Spoilers + "List/Grid/13/Background; " + Buy(Spoilers + "Parameters/BuyButton") + "; show; prefs");
		Assert.Contains("install this rim? It will cost you 8 700$.", output);
		Assert.Contains("install this neon light? It will cost you 14 700$.", output);
		Assert.Contains("this spoiler? It  will cost you 23 000$.", output);
		// The rim and the spoiler share one refusal text; the neon has its own, checked next.
		Assert.Equal(2, Regex.Matches(output, "You don’t have enough money for this operation.").Count);
		Assert.Contains("You don”t have enough money for this neon.", output);
		// After the refusal, the spoiler page in the last scene still offers its buy button.
		Assert.Contains("Spoilers/Parameters/BuyButton", output.Substring(output.LastIndexOf("scene 1")));
		Assert.Contains("History:CarsDisks = \n", output);
		Assert.Contains("History:CarsNeons = \n", output);
		Assert.Contains("History:CarsSpoilers = \n", output);
		// The money stays at 4, because none of the three refusals charged anything.
		Assert.Contains("History:CurrentMoney = 4\n", output);
	}
}
