// The studio scene (J33) and the scripts that are set on objects in the editor (J34-J40), played
// through the player: scene 3, `add` with inspector values, keys and frames, read with `show`.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Plays the player in the studio (scene 3), the race (scene 2) or the garage (scene 1), with
/// either a new save or a returning player's save. Each test adds objects and scripts with `add`,
/// setting inspector values as name=value pairs, then drives them with keys, taps, clicks and
/// frames and asserts on the text that `show` and the scripts print. Every test takes the whole
/// output as one string and cuts it at a marker, such as an object's "active" line or "scene ". The
/// order of the shows in a command therefore fixes which array index holds which view.
/// </summary>
public class ScriptTests
{
	const string Car = "President(Clone)"; // the studio's car (its _car_id)

	/// <summary>
	/// Lazy plays the tutorial save only once for the whole class, on first use, with thread-safe
	/// initialisation. Each test then works on its own copy of that save, so no test writes into
	/// another's prefs file.
	/// </summary>
	static readonly Lazy<string> returning = new Lazy<string>(Play.ReturningPlayer);
	// A copy of a save that has played a first start (the garage opens on the main menu).
	static string ReturningSave()
	{
		// NewPrefs names the file after a fresh GUID, so File.Copy, which throws when its target
		// already exists, gets a path no earlier test has used.
		string prefs = Play.NewPrefs();
		File.Copy(returning.Value, prefs);
		return prefs;
	}

	/// <summary>
	/// Regex.Escape makes the part match literally, so the brackets in "(Clone)" match themselves.
	/// The method counts non-overlapping occurrences anywhere in the text, not only whole lines.
	/// </summary>
	static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

	[Fact]
	public void J33_StudioShowsItsCarWithTheStudioCubemapAndFrontLightsForNewAndEditedSaves()
	{
		// One command, run against both saves, reads the car's body material, the car's own
		// components and its lens lights after three frames.
		string look = "frames 3; show " + Car + "/Body/kit_standart/body; show " + Car + "; show " + Car + "/Body/LensLights";
		// The third argument is appended after the prefs path, so the player starts straight in
		// scene 3 instead of its usual first scene.
		string fresh = Play.Run(Play.NewPrefs(), look, "--scene 3");
		// A returning player's save with its money edited: the studio neither builds the garage's
		// menu nor opens its protection windows.
		string edited = ReturningSave();
		// The replacement rewrites only the CurrentMoney line, because [^\n]* stops at the line's
		// end. ${1} keeps the captured name and tab; a bare $1900 would ask for group 1900.
		File.WriteAllText(edited, Regex.Replace(File.ReadAllText(edited), "(float\tHistory:CurrentMoney\t)[^\n]*", "${1}900"));
		// The edited save's run happens while this array is built, so both outputs exist before
		// any assertion runs.
		foreach (string output in new[] { fresh, Play.Run(edited, look, "--scene 3") })
		{
			Assert.DoesNotContain("Exception", output);
			Assert.Contains("material body (Instance) (Reflective/Specular) _Cube=HardStudio (Cubemap)", output);
			Assert.Contains("ShadowEnable = False", output);
			Assert.Contains("SoundEnable = False", output);
			Assert.Contains("FLs = [FrontSpotLightStudio(Clone), FrontSpotLightStudio(Clone)]", output);
			// Exactly two child lines are allowed, so a duplicated light setup fails here even
			// though the FLs list above could still match.
			Assert.Equal(2, Count(output, "child FrontSpotLightStudio(Clone)"));
			Assert.DoesNotContain("CarShadowBlob", output);
		}
	}

	[Fact]
	public void J34_ReflectionScriptsGiveTheirMaterialsCubemaps()
	{
		// The reflection script sits on the body only, yet the body and the window must both end
		// with a RenderTexture cubemap.
		string race = Play.Run(Play.NewPrefs(), "frames 3; add Buffalo(Clone)/Body/kit_standart/body VeloReflection; frames 2; "
			+ "show Buffalo(Clone)/Body/kit_standart/body; show Buffalo(Clone)/Body/window", "--scene 2");
		Assert.DoesNotContain("Exception", race);
		Assert.Contains("material body (Instance) (Reflective/Specular) _Cube= (RenderTexture)", race);
		Assert.Contains("material window (Instance) (Reflective/Specular) _Cube= (RenderTexture)", race);

		// Values after a script's name are inspector settings. For example,
		// CameraCPosition=Main%20Camera names an object by its path, with %20 standing for the
		// space.
		string studio = Play.Run(Play.NewPrefs(), "frames 1; add Ball MeshFilter MeshRenderer RealtimeRefl sharedMesh=Cube sharedMaterial=chrome CameraCPosition=Main%20Camera; "
			+ "add " + Car + "/Body/kit_standart/body RealtimeReflectionTest; add Nodes CubemapNodeContainer; add Nodes/Node CubemapNode resolution=64 cubemap=city_cubemap; "
			+ "frames 7; show Ball; show " + Car + "/Body/window; show Nodes; show Nodes/Node", "--scene 3");
		Assert.DoesNotContain("Exception", studio);
		Assert.Contains("material chrome (Instance) (Diffuse) _Cube= (RenderTexture)", studio);
		Assert.Contains("_SpecCubeIBL= (RenderTexture)", studio);
		Assert.Contains("0\n1\n2\n3\n4\n5\n0\n", studio);
		// The text before the first CubemapNodeContainer component line must hold "Nodes active".
		// So the container shows up under the Nodes object's own heading, not under its child.
		Assert.Contains("Nodes active", studio.Split("\n  CubemapNodeContainer\n")[0]);
		Assert.Contains("  child Node\n", studio);
		Assert.Contains("cubemap = city_cubemap", studio);
		Assert.Contains("resolution = 64", studio);
		// RealtimeRefl's camera is gone once its one render is done.
		string once = Play.Run(Play.NewPrefs(), "frames 1; add Ball MeshFilter MeshRenderer RealtimeRefl sharedMesh=Cube sharedMaterial=chrome CameraCPosition=Main%20Camera; "
			+ "frames 2; show CubemapCamera", "--scene 3");
		// Shows CubemapCamera two frames after RealtimeRefl is added, and expects the player to
		// report that no such object exists.
		Assert.Contains("no object CubemapCamera", once);
	}

	[Fact]
	public void J35_CarVisualsAddShadowLightsSoundWheelsDragAndNeon()
	{
		string tyre = Car + "/wheels_kit_standart/wheelFL/TireFL";
		// Several scripts go on the studio car and its front-left tyre. A separate Glider with
		// mass 1805 and velocity 0,0,20 carries the drag script.
		string output = Play.Run(Play.NewPrefs(), "frames 1; add " + Car + " TestAddBlobs SoundEnable=true; add " + tyre + " WheelData; "
			+ "add " + Car + " VisualWheelController Wheels=" + tyre + " TiresModels=Tire1,Tire2,Tire3; "
			+ "add Glider Rigidbody CarDynamics AerodynamicResistance mass=1805 velocity=0,0,20; add " + Car + "/Body/NeonLamp NeonParentDetach; frames 2; "
			+ "add " + Car + "/CarShadowBlob(Clone) BlobShadowController; frames 1; show " + Car + "; show " + Car + "/CarShadowBlob(Clone); show " + tyre + "; "
			+ "key Z; key M; key N; key N; show " + tyre + "; show Glider; show " + Car + "/NeonLamp", "--scene 3");
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("SoundEnable = True", output);
		Assert.Contains("clip = EngineSound\n    volume = 0.6", output);
		Assert.Contains("isPlaying = True", output);
		// Unlike J33's child check, this count takes every occurrence of the name. The number it
		// must reach is four, against J33's two child lines.
		Assert.Equal(4, Count(output, "FrontSpotLightStudio(Clone)"));
		Assert.Contains(Car + "/CarShadowBlob(Clone) active position (0.0, 8.2, 0.0) rotation (90.0, 0.0, 0.0)", output);
		// The split leaves index 1 as the tyre shown before Z, M, N, N, and index 2 as the one
		// shown after. The model goes from Tire3 with Disk02 to Tire1 with Disk01.
		string[] tyres = output.Split(tyre + " active");
		Assert.Contains("sharedMesh = Tire3", tyres[1]);
		Assert.Contains("child Disk02", tyres[1]);
		Assert.Contains("sharedMesh = Tire1", tyres[2]);
		Assert.Contains("child Disk01", tyres[2]);
		// Only the digits before the decimal point are fixed, so any drag force from 133.0 up to
		// 134 passes.
		Assert.Contains("dragForce = 133.", output);
		Assert.Contains(Car + "/NeonLamp active", output);
	}

	[Fact]
	public void J36_CountdownPrototypesStepTheLightMaterials()
	{
		// Builds two countdown objects from prototypes. Light gets a TrafficController with red as
		// its material and yellow and green in its list. TrafficLight/Light holds all three
		// materials and is stepped by the switcher.
		string output = Play.Run(Play.NewPrefs(), "add Light MeshRenderer TrafficController sharedMaterial=TL_red TrafficController.materials=TL_yellow,TL_green; "
			+ "add TrafficLight; add TrafficLight/Light MeshRenderer sharedMaterials=TL_red,TL_yellow,TL_green; add Switcher TestTrafficLightSwitcher; "
			+ "frames 30; show Light; show TrafficLight/Light; frames 40; show Light; show TrafficLight/Light; frames 60; show Light; show TrafficLight/Light", "--scene 3");
		Assert.DoesNotContain("Exception", output);
		// "Light active" also matches inside "TrafficLight/Light active". Odd indices are
		// therefore Light and even ones TrafficLight/Light, at frames 30, 70 and 130. The even
		// ones must list 3, then 2, then 1 materials.
		string[] shows = output.Split("Light active");
		Assert.Contains("material TL_red ", shows[1]);
		Assert.Equal(3, Count(shows[2], "material TL_"));
		Assert.Contains("material TL_yellow ", shows[3]);
		Assert.Equal(2, Count(shows[4], "material TL_"));
		Assert.Contains("material TL_green ", shows[5]);
		Assert.Equal(1, Count(shows[6], "material TL_"));
	}

	[Fact]
	public void J37_InterfaceHelpersInTheGarage()
	{
		string boxes = "UI%20Root/Camera/TopRight/";
		// This runs in the garage with a returning save. Bounds gets the three top-right panel
		// boxes as its targets, and the Zone trigger gets the garage car Kopeyka(Clone) as the
		// object it acts on.
		string output = Play.Run(ReturningSave(), "frames 10; add Arrows MeshRenderer ArrowsAnimate sharedMaterial=arrows; add Spinner RotatableGuiItem texture=wheel pos=640,360; "
			+ "add Lens LensBounds FrontXAngle=40; add Bounds UIElementBounds RootCam=UI%20Root/Camera UIPanelBox=" + boxes + "UIPanelBox UIPanelDebtBox=" + boxes
			+ "UIPanelDebtBox NeonBottomBox=" + boxes + "NeonBottomBox; add Caption UILabel text=TutorialNext; add Translator UILabelsReplaced Labels=Caption; "
			+ "add Zone BoxCollider DisableObjects isTrigger=true size=2,2,2 position=20,0,5 theObject=Kopeyka(Clone); add Ball Rigidbody BoxCollider TestMoving position=20,0,0; "
			+ "add Loader AsyncLoader; frames 1; show Arrows; key V; show; show Lens; frames 20; show Arrows; show Kopeyka(Clone)/Body/kit_standart/body; "
			+ "frames 20; show Kopeyka(Clone)/Body/kit_standart/body; send Loader LoadScene 3; frames 1; show Loader; show", "--scene 1");
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("_MainTex.offset=(0.2, 0.0)", output);
		Assert.Contains("_MainTex.offset=(0.4, 0.0)", output);
		Assert.Contains("gui (x:576.00, y:296.00, width:128.00, height:128.00): wheel", output);
		Assert.Contains("FrontXAngle = 40", output);
		// Matches the first line made of three space-separated numbers. Groups 2, 4 and 6 are the
		// optional decimal parts, so the numbers themselves are groups 1, 3 and 5.
		Match edges = Regex.Match(output, @"\n(\d+(\.\d+)?) (\d+(\.\d+)?) (\d+(\.\d+)?)\n");
		Assert.True(edges.Success, "V logs three edges");
		Assert.InRange(float.Parse(edges.Groups[1].Value), 912f, 918f); // 1280 - 0.285 * 1280
		Assert.InRange(float.Parse(edges.Groups[3].Value), 612f, 619f); // 720 - 0.145 * 720
		Assert.InRange(float.Parse(edges.Groups[5].Value), 393f, 399f); // 720 - 360 + 36
		Assert.Contains("label Caption: Next", output);
		// body[1] is the first show of the car body, disabled. body[2] is the show twenty frames
		// later, enabled again.
		string[] body = output.Split("Kopeyka(Clone)/Body/kit_standart/body active");
		Assert.Contains("enabled = False", body[1]);
		Assert.Contains("enabled = True", body[2]);
		Assert.Contains("Loading complete", output);
		Assert.Contains("Loader active", output);
		Assert.Contains("scene 3", output);
	}

	[Fact]
	public void J38_TestScriptsMoveAnimateDrawLoadAndHide()
	{
		string garage = Play.Run(ReturningSave(), "frames 10; add Optimizer OptimizationTest; frames 1; key Escape; show garage/floor; show garage/walls; "
			+ "key Escape; show garage/floor; show garage/walls", "--scene 1");
		Assert.DoesNotContain("Exception", garage);
		// The four parts are floor, walls, floor, walls. Each Escape swaps which of the two is
		// active.
		string[] parts = garage.Split("\ngarage/");
		Assert.StartsWith("floor inactive", parts[1]);
		Assert.StartsWith("walls active", parts[2]);
		Assert.StartsWith("floor active", parts[3]);
		Assert.StartsWith("walls inactive", parts[4]);

		// TestLoadScene loads the garage after 10 s; a returning player stays there.
		string studio = Play.Run(ReturningSave(), "frames 1; add Cube CubeMoveTest; add Mover TestMoving; add Turner Animation turnAnimateTest clip=right_turn playAutomatically=false; "
			+ "add Fonts TestFonts; add Tri MeshFilter MeshRenderer TriangleTest sharedMesh=Cube; add " + Car + " GarageOptimisationTest; "
			+ "add Empty array_test TestNormals TestRealtimeReflection WhiteScene DragController; add Timer TestLoadScene; frames 30; "
			+ "show Cube; show Mover; show Tri; show Turner; key P; show Turner; show " + Car + "; show Empty; show; frames 265; show; frames 10; show", "--scene 3");
		Assert.DoesNotContain("Exception", studio);
		Assert.Contains("Cube active position (0.0, 0.0, 20.0)", studio);
		Assert.Contains("Mover active position (0.0, 0.0, 5.0)", studio);
		Assert.Contains("triangles = 6", studio); // of the cube's 12, those facing the camera
		Assert.Contains("isPlaying = False", studio);
		Assert.Contains("isPlaying = True", studio);
		Assert.Contains("gui (x:0.00, y:0.00, width:200.00, height:200.00): 100", studio);
		foreach (string part in new[] { "CarDynamics", "Drivetrain", "Wheels", "AxisCarController", "SoundController" })
			Assert.Contains("  " + part + " (disabled)", studio);
		// Only the text after the car's first "active" line is searched, so a Rigidbody line
		// anywhere else does not count.
		Assert.DoesNotContain("  Rigidbody", studio.Split(Car + " active")[1]);
		// Each listed script must appear as a bare component line under Empty, set off by newlines
		// on both sides.
		foreach (string empty in new[] { "array_test", "TestNormals", "TestRealtimeReflection", "WhiteScene", "DragController" })
			Assert.Contains("\n  " + empty + "\n", studio.Split("Empty active")[1]);
		// The first two shows still report scene 3. The third one, ten frames later, reports scene
		// 1, the garage, where the returning player stays.
		string[] screens = studio.Split("scene ");
		Assert.StartsWith("3", screens[1]);
		Assert.StartsWith("3", screens[2]);
		Assert.StartsWith("1", screens[3]);
	}

	[Fact]
	public void J39_NewBalanceLogsThePartsDatabasesFirstTier()
	{
		string output = Play.Run(Play.NewPrefs(), "add Balance NewBalance; frames 1", "--scene 3");
		Assert.Contains("CHV Engine 141HP 1400cc L4\nCHV Engine 159HP 1600cc L4", output);
		Assert.Contains("CHV Turbocharger 9HP", output);
		Assert.Contains("CHV Transmission 0HP, 5 gears, 648ms", output);
		Assert.Contains("CHV Weight Reduction Kit -22kg", output);
		Assert.Contains("Nitro Level 1\n\nTires Level 2", output);
	}

	[Fact]
	public void J40_InventoryEquipsShowsAndSwapsItems()
	{
		// {0} is the index and id, {1} is used as the name, the slot and the model prefix, and {2}
		// is the icon. Index 1 gives id16=1, slot Shield, icon shield and attachment ShieldModel.
		string item = "items.{0}.id16={0} items.{0}.name={1} items.{0}.slot={1} items.{0}.iconName={2} items.{0}.attachment={1}Model";
		string output = Play.Run(Play.NewPrefs(), "add Database InvDatabase " + string.Format(item, 0, "Weapon", "sword") + " " + string.Format(item, 1, "Shield", "shield") + "; "
			+ "add Hero; add Hero/RightHand InvAttachmentPoint slot=Weapon; add Hero/LeftHand InvAttachmentPoint slot=Shield; add Hero EquipItems itemIDs=1; frames 1; "
			+ "show Hero; show Hero/LeftHand; add ShieldSlot UISprite BoxCollider UIEquipmentSlot equipment=Hero slot=Shield icon=ShieldSlot; "
			+ "add Storage UIItemStorage maxItemCount=4; add Storage/Slot0 UISprite BoxCollider UIStorageSlot storage=Storage slot=0 icon=Storage/Slot0; frames 1; show; "
			+ "tap ShieldSlot; tap Storage/Slot0; show Hero/LeftHand; show; add Button UISprite BoxCollider EquipRandomItem equipment=Hero; tap Button; "
			+ "show Hero/RightHand; show Hero/LeftHand", "--scene 3");
		Assert.DoesNotContain("Exception", output);
		// In order, the parts are Hero, its LeftHand before the taps, LeftHand after them, then
		// RightHand and LeftHand after the random equip.
		string[] hero = output.Split("\nHero");
		Assert.Contains("  InvEquipment", hero[1]);
		Assert.DoesNotContain("EquipItems", hero[1]);
		Assert.Contains("child ShieldModel(Clone)", hero[2]);
		// screens[1] must show the shield on the equipment slot. screens[2], after the two taps,
		// must show it in storage slot 0 and no longer on that slot.
		string[] screens = output.Split("scene 3");
		Assert.Contains("sprite ShieldSlot: shield", screens[1]);
		Assert.DoesNotContain("child", hero[3]);
		Assert.DoesNotContain("sprite ShieldSlot", screens[2]);
		Assert.Contains("sprite Storage/Slot0: shield", screens[2]);
		// The random item may be either one, so the test passes if either the weapon is in the
		// right hand or the shield is back in the left.
		Assert.True(hero[4].Contains("child WeaponModel(Clone)") || hero[5].Contains("child ShieldModel(Clone)"), "a random item is equipped");
	}
}
