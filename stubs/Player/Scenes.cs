// The player's part, written for this project: what the Unity editor held for the game. SetUp is
// the project settings (script execution order, input manager); Build makes the objects of a scene
// that the game's scripts find by name or hold in their inspector fields, with their components
// and inspector values: scene 0 (loading) and scene 1 (garage). Scenes 2 (race) and 3 (studio) are
// added to Build's switch by their authors. UI objects are placed in pixels from their anchor under
// "UI Root", whose scale (2 / screen height) makes one unit one screen pixel, as NGUI's UIRoot does.
using System;
using UnityEngine;

public static class Scenes
{
	public static void SetUp()
	{
		var order = SceneRuntime.ExecutionOrder;
		// Start reads from Start: MenuController (ScreenValues, window styles, CreateMenu's camera)
		// and GarageMenuScript (its Background, before the first Build) come before
		// GarageController, whose Configuration.Init builds the menu, opens windows and shows the
		// music banner. GarageInterfaceController comes before it too: its Start shows the info
		// panel and zeroes the banner's timer, which must not undo what Init did.
		order[typeof(MenuController)] = -30;
		order[typeof(GarageMenuScript)] = -30;
		order[typeof(GarageInterfaceController)] = -20;
		// Its Start finds EnviromentSound, which a first launch's loading screen (from
		// GarageController.Start) switches off.
		order[typeof(MenuSoundController)] = -10;
		order[typeof(GarageController)] = 0;
		// After Configuration.Init: CarCameras reads Configuration.Data, UILabelsReplaced the
		// dictionary that LanguageSetup fills.
		order[typeof(CarCameras)] = 10;
		order[typeof(UILabelsReplaced)] = 10;

		// The input manager: an axis is pairs of negative and positive keys (None for no key).
		// Horizontal is the stick's axis (no stick here): Unity eases its keys in, so a tap of A/D
		// or an arrow never reaches ±1 there; the race reads those taps on their key-up.
		Input.Axes["Horizontal"] = new[] { KeyCode.None, KeyCode.None };
		Input.Axes["Horizontal2"] = new[] { KeyCode.Q, KeyCode.E };
		Input.Axes["Throttle"] = new[] { KeyCode.None, KeyCode.T };
		Input.Axes["Brake"] = new[] { KeyCode.None, KeyCode.B };
		Input.Axes["Handbrake"] = new[] { KeyCode.None, KeyCode.X };
		Input.Axes["Clutch"] = new[] { KeyCode.None, KeyCode.C };
		Input.Buttons["ShiftUp"] = KeyCode.RightShift;
		Input.Buttons["ShiftDown"] = KeyCode.RightControl;
	}

	public static void Build(int level)
	{
		switch (level)
		{
			case 0: Loading(); break;
			case 1: Garage(); break;
			case 2: RaceScene.Build(); break;
			case 3: StudioScene.Build(); break;
		}
	}

	// ------------------------------------------------------------------ scene 0: loading

	static void Loading()
	{
		// The black backdrop: AgBlack stretches its inset to the screen.
		GameObject black = Obj("AgBlack", typeof(GUITexture), typeof(AgBlack));
		black.transform.localScale = Vector3.zero;
		black.guiTexture.texture = new Texture2D(4, 4) { name = "ag_black" };

		// The loading picture, centred; EmptySceneScript sizes it, plays its animation and loads
		// scene 1.
		GameObject load = Obj("Loading", typeof(GUITexture), typeof(Animation), typeof(EmptySceneScript));
		load.transform.position = new Vector3(0.5f, 0.5f, 1f);
		load.transform.localScale = Vector3.zero;
		load.guiTexture.texture = new Texture2D(1024, 512) { name = "loading_screen" };
		load.guiTexture.enabled = false;
		Clips(load.animation, "LoadTextureAnim", "UpLoadTexture");
		load.GetComponent<EmptySceneScript>().LoadTextStyle = Style(24, TextAnchor.MiddleCenter, false);
	}

	// ------------------------------------------------------------------ scene 1: garage

	static void Garage()
	{
		float W = Screen.width, H = Screen.height;

		// The garage itself: the car's place, the roof fans, the lights and the sounds.
		Obj("CarPoint");
		Obj("garage");
		Obj("garage/floor"); Obj("garage/walls");
		for (int i = 1; i <= 6; i++)
			Obj("garage/roof/RoofFan" + i).transform.localPosition = new Vector3((i - 3.5f) * 3f, 5f, 0f);
		Obj("garage/racks");
		Obj("Trees"); Obj("StreetLights");
		Obj("EnviromentSound").transform.position = new Vector3(0f, 3f, 8f);
		Light neon = Obj("NeonPointLight", typeof(Light)).light;
		neon.transform.position = new Vector3(0f, 0.1f, 0f);
		neon.color = new Color(0f, 0.1f, 1f);
		neon.enabled = false;
		Light sun = Obj("Directional light low", typeof(Light)).light;
		sun.type = LightType.Directional;
		sun.transform.rotation = Quaternion.Euler(50f, -30f, 0f);

		// Where CreateMenu.ChangeCameraPosition puts the camera (ids 0..9), all looking at the car.
		Look("CameraPositionShop", -3.5f, 1.4f, 5f, 0.5f);
		Look("CameraPositionVisual", 4f, 1.8f, 4f, 0.5f);
		Look("CameraPositionVisual_Spoiler", 0f, 2.2f, -4.5f, 0.9f);
		Look("CameraPositionVisual_Spoiler_Add1", 3f, 2f, -3.5f, 0.9f);
		Look("CameraPositionVisual_Spoiler_Add2", -3f, 2f, -3.5f, 0.9f);
		Look("CameraPositionVisual_Disk", 2.6f, 0.5f, 1.3f, 0.35f);
		Look("CameraPositionVisual_Disk_Add1", 2.6f, 0.5f, -1.3f, 0.35f);
		Look("CameraPositionVisual_Disk_Add2", 2.2f, 0.8f, 2.6f, 0.35f);
		Look("CameraPositionVisual_Suspension", 4.5f, 0.6f, 0f, 0.4f);
		Look("CameraPositionVisual_Paint", -4f, 1.5f, -4f, 0.5f);

		// The main camera carries the garage's controllers and the menu music's source.
		GameObject cam = Look("Main Camera", 3.5f, 1.5f, -5f, 0.6f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<CarCameras>();
		cam.AddComponent<FPSCounter>().enabled = false; // Configuration.Init switches it on
		GarageInterfaceController gic = cam.AddComponent<GarageInterfaceController>();
		PaintInterfaceController paint = cam.AddComponent<PaintInterfaceController>();
		DiskInterfaceController disk = cam.AddComponent<DiskInterfaceController>();
		NeonInterfaceController neonUI = cam.AddComponent<NeonInterfaceController>();
		SpoilersInterfaceController spoilers = cam.AddComponent<SpoilersInterfaceController>();
		SuspensionInterface susp = cam.AddComponent<SuspensionInterface>();
		GarageController gc = cam.AddComponent<GarageController>();
		gc.TopCarNameLabelGS = Style(30, TextAnchor.UpperLeft, false);
		gc.TopCarInformationLabelGS = Style(16, TextAnchor.UpperLeft, true);
		gc.SideUpgradePartNameGS = Style(18, TextAnchor.UpperLeft, false);
		gc.SideUpgradePartPriceGS = Style(18, TextAnchor.UpperRight, false);
		gc.SideUpgradePartDescriptionGS = Style(14, TextAnchor.UpperLeft, true);
		gc.SideCarFeaturesNameLabelGS = Style(16, TextAnchor.UpperLeft, false);
		gc.SideCarFeaturesInformationLabelGS = Style(16, TextAnchor.UpperRight, false);

		GameObject picker = Obj("RTColorPicker", typeof(RTColorPicker));
		picker.GetComponent<RTColorPicker>().enabled = false; // the paint and neon screens switch it on

		// ---- NGUI: the root, its camera and the anchors
		Camera ngui = UIRoot(H);
		GameObject uiRoot = ngui.transform.parent.gameObject;
		Transform topRight = At("UI Root/Camera/TopRight", W / 2f, H / 2f);
		Transform topLeft = At("UI Root/Camera/TopLeft", -W / 2f, H / 2f);
		Transform bottom = At("UI Root/Camera/Bottom", 0f, -H / 2f);
		Transform center = At("UI Root/Camera/Center", 0f, 0f);
		UILabelsReplaced translated = uiRoot.AddComponent<UILabelsReplaced>();
		var keys = new System.Collections.Generic.List<UILabel>();

		// ---- the menu strip (GarageMenuScript clones Point for each button)
		MenuStrip(bottom, W);

		// ---- the info panel (car, money, debt) and the search boxes of MenuController
		float pw = 0.285f * W * (W > 1280f ? 1280f / (W * 0.7f) : 1f), ph = 0.145f * H;
		GameObject info = Child(topRight, "UserInfoPanel");
		gic.UIPanelSprite = Sprite(info.transform, "Background", "ui_panel");
		gic.UIPanelSprite.transform.localScale = new Vector3(pw, 105f, 1f);
		gic.CarName = Label(info.transform, "CarName", "");
		gic.UserMoney = Label(info.transform, "Money", "");
		gic.UserDebt = Label(info.transform, "Debt", "");
		gic.CarName.transform.localPosition = new Vector3(-pw + 70f, -20f, 0f);
		gic.UserMoney.transform.localPosition = new Vector3(-pw + 70f, -50f, 0f);
		gic.UserDebt.transform.localPosition = new Vector3(-pw + 70f, -80f, 0f);
		gic.UserInfoPanel = info;
		gic.SocialPanel = Button(topRight, "SocialPanel", cam, "SocialPanelClick", null);
		gic.SocialPanel.transform.localPosition = new Vector3(-pw / 2f, -ph - 30f, 0f);
		BoxCollider panelBox = Box(topRight, "UIPanelBox", -pw / 2f, -ph / 2f, pw, ph);
		BoxCollider debtBox = Box(topRight, "UIPanelDebtBox", -pw / 2f, -ph - 0.05f * H, pw, 0.1f * H);
		BoxCollider neonBox = Box(topRight, "NeonBottomBox", -pw / 2f, -0.5f * H, pw, 0.1f * H);

		GameObject music = Child(topLeft, "MusicInfoPanel");
		music.transform.localPosition = new Vector3(150f, -40f, 0f);
		Sprite(music.transform, "Background", "music_banner");
		gic.MusicTrackName = Label(music.transform, "TrackName", "");
		gic.MusicGroupName = Label(music.transform, "GroupName", "");
		gic.MusicInfoPanel = music;

		// ---- the car's name, price and bars; its features; its upgrades
		GameObject carInfo = Child(topLeft, "CarInfo");
		carInfo.transform.localPosition = new Vector3(20f, -20f, 0f);
		gic.CarNameLabel = Label(carInfo.transform, "CarName", "");
		gic.CarPriceLabel = Label(carInfo.transform, "CarPrice", "");
		string[] bars = { "Power", "Weight", "Grip" };
		gic.CarInfoRectsFiled = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject bar = Child(carInfo.transform, bars[i]);
			bar.transform.localPosition = new Vector3(0f, -60f - 30f * i, 0f);
			keys.Add(Label(bar.transform, "Title", "NI_Rect" + bars[i]));
			gic.CarInfoRectsFiled[i] = Sprite(bar.transform, "Fill", "bar_fill").transform;
			gic.CarInfoRectsFiled[i].localScale = new Vector3(0f, 20f, 1f);
		}
		gic.CarInfoRectsParent = carInfo;

		GameObject features = Child(topRight, "CarFeatures");
		features.transform.localPosition = new Vector3(-pw, -ph - 10f, 0f);
		keys.Add(Label(features.transform, "Title", "FeaturesTitle"));
		gic.CarFeaturesNames = new UILabel[5];
		gic.CarFeaturesValues = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			Transform row = Child(features.transform, "Feature" + (i + 1)).transform;
			row.localPosition = new Vector3(0f, -30f - 25f * i, 0f);
			gic.CarFeaturesNames[i] = Label(row, "Name", "");
			gic.CarFeaturesValues[i] = Label(row, "Value", "0"); // "0": names not loaded yet
		}
		gic.CarFeaturesParent = features;

		GameObject upgrades = Child(topRight, "CarUpgrades");
		upgrades.transform.localPosition = new Vector3(-pw, -ph - 10f, 0f);
		string[] upgradeRows = { "Name", "Description", "AvailableTitle", "Level", "ChangesTitle", "CostTitle", "Cost" };
		gic.UpgradesLabels = new UILabel[upgradeRows.Length];
		for (int i = 0; i < upgradeRows.Length; i++) gic.UpgradesLabels[i] = Label(upgrades.transform, upgradeRows[i], "");
		gic.UpgradesFeatures = new UILabel[4];
		for (int i = 0; i < 2; i++)
		{
			Transform row = Child(upgrades.transform, "Feature" + (i + 1)).transform;
			gic.UpgradesFeatures[2 * i] = Label(row, "Name", "");
			gic.UpgradesFeatures[2 * i + 1] = Label(row, "Value", "");
		}
		gic.CarUpgradesParent = upgrades;

		// ---- body kits: five captions, four rows, Stalin's opinion
		GameObject kits = Child(topRight, "BodyKits");
		kits.transform.localPosition = new Vector3(-pw, -ph - 10f, 0f);
		string[] kitCaptions = { "Title", "Text", "InstalledTitle", "Installed", "AvailableTitle" };
		gic.KitsTopLabels = new UILabel[kitCaptions.Length];
		for (int i = 0; i < kitCaptions.Length; i++) gic.KitsTopLabels[i] = Label(kits.transform, kitCaptions[i], "");
		string[] kitHandlers = { "BodyKitsListFirstHandler", "BodyKitsListSecondHandler", "BodyKitsListThirdHandler", "BodyKitsListFourthHandler" };
		gic.KitsListLabels = new UILabel[4];
		gic.KitsListSprite = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject row = Button(kits.transform, "Kit" + (i + 1), cam, kitHandlers[i], "");
			row.transform.localPosition = new Vector3(pw / 2f, -160f - 50f * i, 0f);
			row.GetComponent<UISprite>().spriteName = "list_item";
			row.GetComponent<UISprite>().color = new Color32(255, 255, 255, 198);
			gic.KitsListSprite[i] = row.GetComponent<UISprite>();
			gic.KitsListLabels[i] = Caption(row);
		}
		gic.CarBodyKitsParent = kits;
		// Stalin's opinion of the car being bought or sold.
		gic.StalinLikeSprite = Sprite(topLeft, "StalinLike", "stalin_like").gameObject;
		gic.StalinDislikeSprite = Sprite(topLeft, "StalinDislike", "stalin_dislike").gameObject;
		gic.StalinLikeSprite.transform.localPosition = gic.StalinDislikeSprite.transform.localPosition = new Vector3(120f, -250f, 0f);

		// ---- the tuning screens
		paint.InterfaceControl = disk.InterfaceControl = neonUI.InterfaceControl = spoilers.InterfaceControl = susp.InterfaceControl = gic;
		gic.PaintControl = paint; gic.DiskControl = disk; gic.NeonControl = neonUI; gic.SpoilersControl = spoilers; gic.SuspensionControl = susp;
		PaintScreen(topRight, pw, paint);
		DiskScreen(topRight, pw, cam, disk);
		NeonScreen(topRight, pw, cam, neonUI);
		SpoilerScreen(topRight, pw, cam, spoilers);
		SuspensionScreen(topRight, pw, cam, susp);

		// ---- the windows of GarageInterfaceController
		gic.Tutorial = Window(center, "Tutorial", "", "TutorialGarage", keys);
		keys.Add(Caption(Button(gic.Tutorial.transform, "NextButton", cam, "AfterTutorialNext", "TutorialNext")));
		gic.RateWindow = Window(center, "RateWindow", "RatingWindowTitle", "RatingWindowText", keys);
		keys.Add(Caption(Button(gic.RateWindow.transform, "RateButton", cam, "GoRateWindow", "RatingWindowButtonOK")));
		keys.Add(Caption(Button(gic.RateWindow.transform, "LaterButton", cam, "CloseRateWindow", "RatingWindowButtonCancel")));
		gic.SocialWindow = Window(center, "SocialWindow", "SocialWindowTitle", "SocialWindowText", keys);
		foreach (string site in new[] { "Facebook", "Youtube", "Google", "VK", "Twitter" })
			Button(gic.SocialWindow.transform, site + "Button", cam, "Social" + site + "Click", null).GetComponent<UISprite>().spriteName = site.ToLowerInvariant();
		keys.Add(Caption(Button(gic.SocialWindow.transform, "CloseButton", cam, "CloseSocialWindow", "WindowClose")));
		gic.EndDebtWindow = Window(center, "EndDebtWindow", "EndDebtTextHead", "EndDebtText", keys);
		keys.Add(Caption(Button(gic.EndDebtWindow.transform, "CloseButton", cam, "CloseEndDebtWindow", "WindowClose")));
		gic.StableProtectionWindow = Window(center, "StableProtectionWindow", "StableProtectionWindowTitle", "StableProtectionWindowText", keys);
		keys.Add(Caption(Button(gic.StableProtectionWindow.transform, "CloseButton", cam, "CloseStableProtectWindow", "WindowClose")));
		gic.LaunchProtectionWindow = Window(center, "LaunchProtectionWindow", "LaunchProtectionWindowTitle", "LaunchProtectionWindowText", keys);
		keys.Add(Caption(Button(gic.LaunchProtectionWindow.transform, "ResetButton", cam, "LaunchProtectionWindowReset", "ResetButton")));

		GameObject cheat = Window(center, "CheatCodeWindow", "", "", keys);
		gic.CheatCodeWindow = cheat;
		GameObject input = Sprite(cheat.transform, "Input", "input_field").gameObject;
		input.AddComponent<BoxCollider>();
		gic.CheatCodeInputLabel = Label(input.transform, "Label", "");
		gic.CheatCodeStatusLabel = Label(cheat.transform, "Status", "");
		gic.CheatCodeStatusLabel.enabled = false; // shown by the first check
		gic.CheatCodesList = Label(cheat.transform, "List", "");
		gic.CheatInfoUID = Label(cheat.transform, "UID", "");
		gic.CheatInfoIMEI = Label(cheat.transform, "IMEI", "");
		gic.CheatInfoAndroidID = Label(cheat.transform, "AndroidID", "");
		Caption(Button(cheat.transform, "CheckButton", cam, "CheatWindowCheckCode", "")).text = "check";
		Caption(Button(cheat.transform, "DeleteAllButton", cam, "CheatWindowDeleteAll", "")).text = "delete all";
		gic.CheatStatusColors = new[] { new Color(0.1f, 0.8f, 0.1f), new Color(0.9f, 0.1f, 0.1f) };
		gic.Root = uiRoot;

		translated.Labels = keys.ToArray();

		// ---- the menu controller: styles, colours, the NGUI camera and its search boxes
		MenuController mc = MenuControl(ngui);
		GameObject mcGO = mc.gameObject;
		mc.UIPanelBox = panelBox;
		mc.UIPanelDebtBox = debtBox;
		mc.NeonBottomBox = neonBox;
		MenuSoundController sound = mcGO.AddComponent<MenuSoundController>();
		sound.BackgroundMusic = AudioClip.Create("garage_ambience", 44100 * 60, 2, 44100, false, false);

		// Shown only when the game asks.
		foreach (GameObject hidden in new[] { music, carInfo, features, upgrades, kits, gic.StalinLikeSprite, gic.StalinDislikeSprite,
			gic.Tutorial, gic.RateWindow, gic.SocialWindow, gic.EndDebtWindow, gic.StableProtectionWindow, gic.LaunchProtectionWindow, cheat,
			paint.Root, disk.Root, neonUI.Root, spoilers.Root, susp.Root })
			hidden.SetActive(false);
	}

	static void PaintScreen(Transform anchor, float pw, PaintInterfaceController c)
	{
		Transform root = Panel(anchor, "Paint", pw);
		c.Root = root.gameObject;
		string[] captions = { "ObjectTitle", "TypeTitle", "Title", "ColorTitle", "PriceTitle" };
		c.TopLabels = new UILabel[captions.Length];
		for (int i = 0; i < captions.Length; i++) c.TopLabels[i] = Label(root, captions[i], "");
		c.PriceLabel = Label(root, "Price", "");
		string[] buttons = { "BodyButton", "DisksButton", "MetallicTypeButton", "CaramelTypeButton", "MattTypeButton", "ChromeTypeButton", "ChooseCameraButton", "ReturnOldButton", "BuyButton" };
		c.ButtonsLabels = new UILabel[buttons.Length];
		UISprite[] sprites = new UISprite[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject b = Button(root, buttons[i], null, null, "");
			b.AddComponent<UISharedPaintButtonsReceiver>().PaintControl = c;
			b.transform.localPosition = new Vector3(pw / 2f, -150f - 40f * i, 0f);
			c.ButtonsLabels[i] = Caption(b);
			sprites[i] = b.GetComponent<UISprite>();
		}
		c.ObjectSprites = new[] { sprites[0], sprites[1] };
		c.MaterialTypeSprites = new[] { sprites[2], sprites[3], sprites[4], sprites[5] };
	}

	static void DiskScreen(Transform anchor, float pw, GameObject target, DiskInterfaceController c)
	{
		Transform root = Panel(anchor, "Disks", pw);
		c.Root = root.gameObject;
		string[] captions = { "AvailableTitle", "SettingsTitle", "RadiusTitle", "Title", "Text", "WheelRadiusTitle", "InstalledTitle" };
		c.TopLabels = new UILabel[captions.Length];
		for (int i = 0; i < captions.Length; i++) c.TopLabels[i] = Label(root, captions[i], "");
		Button(root, "SetLeft", target, "DisksSwitchSetLeft", null);
		c.CurSetNameLabel = Label(root, "SetName", "");
		Button(root, "SetRight", target, "DisksSwitchSetRight", null);
		c.RootDragPanel = Child(root, "List", typeof(UIDraggablePanel)).GetComponent<UIDraggablePanel>();
		c.ListGrid = Grid(c.RootDragPanel.transform);
		c.ItemPatternGO = Item(c.ListGrid.transform, typeof(UIDiskItemReceiver));
		c.ItemPatternGO.transform.Find("Background").GetComponent<UIDiskItemReceiver>().DiskController = c;
		c.MainScrollBar = Scroll(root, "ScrollBar", 0f, null);
		c.RadiusArrows = new[] { Button(root, "RadiusLeft", target, "DiskArrowLeft", null), Button(root, "RadiusRight", target, "DiskArrowRight", null) };
		c.RadiusLabel = Label(root, "Radius", "");
		c.WheelRadiusLabel = Label(root, "WheelRadius", "");
		c.OldDiskLabel = Label(root, "Installed", "");
		c.ButtonLabels = new[]
		{
			Caption(Button(root, "BuyButton", target, "DiskBuy", "")),
			Caption(Button(root, "CameraButton", target, "DisksChangeCamera", "")),
			Caption(Button(root, "ReturnOldButton", target, "DisksReturnOld", ""))
		};
	}

	static void NeonScreen(Transform anchor, float pw, GameObject target, NeonInterfaceController c)
	{
		Transform root = Panel(anchor, "Neon", pw);
		c.Root = root.gameObject;
		c.TopLabels = new UILabel[6];
		c.TopLabels[0] = Label(root, "AvailableTitle", "");
		c.TopLabels[2] = Label(root, "Title", "");
		c.TopLabels[3] = Label(root, "Text", "");
		c.TopLabels[4] = Label(root, "InstalledTitle", "");
		c.TopLabels[5] = Label(root, "ColorTitle", "");
		c.OldNeonLabel = Label(root, "Installed", "");
		c.RootDragPanel = Child(root, "List", typeof(UIDraggablePanel)).GetComponent<UIDraggablePanel>();
		c.ListGrid = Grid(c.RootDragPanel.transform);
		c.ItemPatternGO = Item(c.ListGrid.transform, typeof(UINeonEventsReceiver));
		c.ItemPatternGO.transform.Find("Background").GetComponent<UINeonEventsReceiver>().NeonController = c;
		c.MainScrollBar = Scroll(root, "ScrollBar", 0f, null);
		// The flicker period: its caption, arrows, bar and value.
		Transform flicker = Child(root, "Flicker").transform;
		c.FlickerControlPanel = flicker.gameObject;
		c.TopLabels[1] = Label(flicker, "Title", "");
		c.FlickerScrollBar = Scroll(flicker, "ScrollBar", 0.5f, typeof(UINeonScrollEvents));
		c.FlickerScrollBar.GetComponent<UINeonScrollEvents>().NeonControl = c;
		foreach (string arrow in new[] { "ArrowLeft", "ArrowRight" })
			Button(flicker, arrow, null, null, null).AddComponent<UINeonSliderButtonReturn>().NeonControl = c;
		c.FlickerPeriodLabel = Label(flicker, "Period", "");
		GameObject remove = Button(root, "RemoveButton", target, "NeonRemove", "");
		c.RemoveButtonGO = remove;
		c.FlickerButtonLabel = Caption(Button(root, "FlickerButton", target, "NeonSwitchFlicker", ""));
		c.ButtonsLabels = new[] { Caption(remove), c.FlickerButtonLabel, Caption(Button(root, "BuyButton", target, "NeonBuy", "")) };
	}

	static void SpoilerScreen(Transform anchor, float pw, GameObject target, SpoilersInterfaceController c)
	{
		Transform root = Panel(anchor, "Spoilers", pw);
		c.Root = root.gameObject;
		c.TopLabels = new UILabel[7];
		c.TopLabels[0] = Label(root, "AvailableTitle", "");
		c.TopLabels[4] = Label(root, "Title", "");
		c.TopLabels[5] = Label(root, "Text", "");
		c.TopLabels[6] = Label(root, "InstalledTitle", "");
		c.OldSpoilerTitle = c.TopLabels[6].gameObject;
		c.OldSpoilerLabel = Label(root, "Installed", "");
		Button(root, "SetLeft", target, "SpoilersSwitchSetLeft", null);
		c.CurSetNameLabel = Label(root, "SetName", "");
		Button(root, "SetRight", target, "SpoilersSwitchSetRight", null);
		c.RootDragPanel = Child(root, "List", typeof(UIDraggablePanel)).GetComponent<UIDraggablePanel>();
		c.ListGrid = Grid(c.RootDragPanel.transform);
		c.ItemPatternGO = Item(c.ListGrid.transform, typeof(UISpoilerItemReceiver));
		c.ItemPatternGO.transform.Find("Background").GetComponent<UISpoilerItemReceiver>().SpoilersController = c;
		c.MainScrollBar = Scroll(root, "ScrollBar", 0f, null);
		// Length and height: the arrows' names tell UISliderArrowButtonReturn which slider and way.
		Transform parameters = Child(root, "Parameters").transform;
		c.ParametersRoot = parameters.gameObject;
		c.TopLabels[1] = Label(parameters, "Title", "");
		c.TopLabels[2] = Label(parameters, "LengthTitle", "");
		c.TopLabels[3] = Label(parameters, "HeightTitle", "");
		c.LengthScrollBar = Scroll(parameters, "LengthScrollBar", 0.5f, typeof(UIScrollEventsForwards));
		c.HeightScrollBar = Scroll(parameters, "HeightScrollBar", 0.5f, typeof(UIScrollEventsForwards));
		c.LengthScrollBar.GetComponent<UIScrollEventsForwards>().SpoilerControl = c;
		c.HeightScrollBar.GetComponent<UIScrollEventsForwards>().SpoilerControl = c;
		foreach (string arrow in new[] { "LengthArrowLeft", "LengthArrowRight", "HeightArrowLeft", "HeightArrowRight" })
			Button(parameters, arrow, null, null, null).AddComponent<UISliderArrowButtonReturn>().SpoilerControl = c;
		c.LengthPercent = Label(parameters, "LengthPercent", "");
		c.HeightPercent = Label(parameters, "HeightPercent", "");
		c.SellSpoilerButton = Button(root, "SellButton", target, "SpoilersSell", "");
		c.OldSpoilerButton = Button(root, "ReturnOldButton", target, "SpoilersReturnOld", "");
		c.ButtonsLabels = new[]
		{
			Caption(Button(parameters, "BuyButton", target, "SpoilersBuy", "")), // shown with a chosen spoiler's settings
			Caption(Button(root, "CameraButton", target, "SpoilersChangeCamera", "")),
			Caption(c.SellSpoilerButton),
			Caption(c.OldSpoilerButton)
		};
	}

	static void SuspensionScreen(Transform anchor, float pw, GameObject target, SuspensionInterface c)
	{
		Transform root = Panel(anchor, "Suspension", pw);
		c.Root = root.gameObject;
		string[] captions = { "SettingsTitle", "DistTitle", "MassTitle", "Title", "Text", "PriceTitle", "InstalledTitle" };
		c.TopLabels = new UILabel[captions.Length];
		for (int i = 0; i < captions.Length; i++) c.TopLabels[i] = Label(root, captions[i], "");
		// The arrows' names tell UISuspensionSliderArrowReturn which slider and which way.
		c.SuspDistScrollBar = Scroll(root, "DistScrollBar", 0.5f, typeof(UISuspensionScrollEventsForwards));
		c.MassPointScrollBar = Scroll(root, "MassScrollBar", 0.5f, typeof(UISuspensionScrollEventsForwards));
		c.SuspDistScrollBar.GetComponent<UISuspensionScrollEventsForwards>().SuspControl = c;
		c.MassPointScrollBar.GetComponent<UISuspensionScrollEventsForwards>().SuspControl = c;
		foreach (string arrow in new[] { "DistArrowLeft", "DistArrowRight", "MassArrowLeft", "MassArrowRight" })
			Button(root, arrow, null, null, null).AddComponent<UISuspensionSliderArrowReturn>().SuspControl = c;
		c.SuspensionDistLabel = Label(root, "Dist", "");
		c.MassPointLabel = Label(root, "Mass", "");
		c.PriceLabel = Label(root, "Price", "");
		c.OldParametersLabel = Label(root, "Installed", "");
		c.ButtonsLabels = new[]
		{
			Caption(Button(root, "InstallButton", target, "SuspensionInstall", "")),
			Caption(Button(root, "StockButton", target, "SuspensionReturnStock", ""))
		};
	}

	// ------------------------------------------------------------------ helpers

	/// NGUI's "UI Root" (scaled so that one unit is one pixel of a screen H high) and its
	/// orthographic "Camera", which the anchors hang under.
	internal static Camera UIRoot(float H)
	{
		Obj("UI Root").transform.localScale = new Vector3(2f / H, 2f / H, 2f / H);
		Camera ngui = Obj("UI Root/Camera", typeof(Camera)).camera;
		ngui.orthographic = true;
		ngui.orthographicSize = 1f;
		ngui.nearClipPlane = -10f;
		ngui.farClipPlane = 10f;
		ngui.depth = 1f;
		return ngui;
	}

	/// The menu strip that GarageMenuScript builds its buttons in, by cloning Point for each.
	internal static void MenuStrip(Transform bottom, float W)
	{
		GameObject menuGO = Child(bottom, "MenuExample");
		menuGO.transform.localPosition = new Vector3(0f, 70f, 0f);
		GarageMenuScript menu = menuGO.AddComponent<GarageMenuScript>();
		Sprite(menuGO.transform, "Background", "menu_background").transform.localScale = new Vector3(W, 140f, 1f);
		menu.MenuNameLabel = Label(menuGO.transform, "MenuName", "");
		menu.MenuNameLabel.transform.localPosition = new Vector3(0f, 60f, 0f);
		menu.MenuGrid = Child(menuGO.transform, "Grid", typeof(UIGrid)).GetComponent<UIGrid>();
		menu.MenuGrid.cellWidth = 90f;
		menu.MenuGrid.cellHeight = 90f;
		GameObject point = Child(menu.MenuGrid.transform, "Point");
		GameObject pointSprite = Child(point.transform, "Sprite", typeof(UISprite), typeof(Animation), typeof(UIButtonColor), typeof(UIButtonScale));
		pointSprite.transform.localScale = new Vector3(80f, 80f, 1f);
		Clips(pointSprite.animation, "ngui_menu_from_left", "ngui_menu_to_right");
		Message(pointSprite, pointSprite, "ButtonPress", UIButtonMessage.Trigger.OnPress);
		Message(pointSprite, pointSprite, "ButtonRelease", UIButtonMessage.Trigger.OnRelease);
		pointSprite.AddComponent<GarageMenuPointHandler>().MenuController = menu;
		Label(point.transform, "Label", "").transform.localPosition = new Vector3(0f, 60f, 0f);
		menu.ExamplePointGO = point;
		GameObject back = Button(menuGO.transform, "BackButton", menuGO, "BackButtonHandler", null);
		back.transform.localPosition = new Vector3(-W / 2f + 60f, 0f, 0f);
		back.GetComponent<UISprite>().spriteName = "back";
		menu.BackButtonSprite = back.GetComponent<UISprite>();
		// Its parts show once a menu is built.
		foreach (Transform part in menuGO.transform)
			part.gameObject.SetActive(false);
	}

	/// The menu controller with its styles and the rival's colours; ngui is the NGUI camera.
	internal static MenuController MenuControl(Camera ngui)
	{
		MenuController mc = Obj("MenuController", typeof(MenuController)).GetComponent<MenuController>();
		mc.HintStyle = Style(22, TextAnchor.MiddleCenter, false);
		mc.UserInfoStyle = Style(16, TextAnchor.MiddleLeft, false);
		mc.WindowTextStyle = Style(20, TextAnchor.MiddleCenter, true);
		mc.WindowListTitleStyle = Style(24, TextAnchor.UpperCenter, false);
		mc.WindowListTextStyle = Style(26, TextAnchor.UpperLeft, true);
		mc.WindowRectangleTextStyle = Style(16, TextAnchor.MiddleCenter, true);
		mc.NGUICam = ngui;
		mc.StandartRivalColors = new[]
		{
			new Color(0.8f, 0.05f, 0.05f), new Color(0.1f, 0.1f, 0.1f), new Color(0.9f, 0.9f, 0.9f), new Color(0.05f, 0.2f, 0.7f),
			new Color(0.95f, 0.75f, 0.05f), new Color(0.1f, 0.5f, 0.15f), new Color(0.55f, 0.55f, 0.6f), new Color(0.9f, 0.4f, 0.05f)
		};
		return mc;
	}

	/// The object at PATH (names joined by '/' from a root object), made where missing, with
	/// the components given.
	internal static GameObject Obj(string path, params Type[] components)
	{
		string[] names = path.Split('/');
		Transform t = null;
		foreach (GameObject go in SceneRuntime.AllObjects)
			if (go.transform.parent == null && go.name == names[0]) { t = go.transform; break; }
		if (t == null) t = new GameObject(names[0]).transform;
		for (int i = 1; i < names.Length; i++) t = t.Find(names[i]) ?? Child(t, names[i]).transform;
		foreach (Type type in components) t.gameObject.AddComponent(type);
		return t.gameObject;
	}

	/// A new child at the parent's origin.
	internal static GameObject Child(Transform parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	internal static Transform At(string path, float x, float y)
	{
		Transform t = Obj(path).transform;
		t.localPosition = new Vector3(x, y, 0f);
		return t;
	}

	/// A root object at a point, looking at the car's place (at height lookY).
	static GameObject Look(string name, float x, float y, float z, float lookY)
	{
		GameObject go = Obj(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.LookAt(new Vector3(0f, lookY, 0f));
		return go;
	}

	internal static UILabel Label(Transform parent, string name, string text)
	{
		UILabel l = Child(parent, name, typeof(UILabel)).GetComponent<UILabel>();
		l.text = text;
		return l;
	}

	internal static UISprite Sprite(Transform parent, string name, string sprite)
	{
		UISprite s = Child(parent, name, typeof(UISprite)).GetComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	static UILabel Caption(GameObject button) { return button.transform.Find("Label").GetComponent<UILabel>(); }

	/// An NGUI button: a sprite with a collider that colours and scales when pressed and, when
	/// given a function, sends it to target on click; with a caption, a "Label" child.
	static GameObject Button(Transform parent, string name, GameObject target, string function, string caption)
	{
		GameObject go = Sprite(parent, name, "button").gameObject;
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButtonColor>();
		go.AddComponent<UIButtonScale>();
		if (function != null) Message(go, target, function, UIButtonMessage.Trigger.OnClick);
		if (caption != null) Label(go.transform, "Label", caption);
		return go;
	}

	internal static UIButtonMessage Message(GameObject go, GameObject target, string function, UIButtonMessage.Trigger trigger)
	{
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		m.trigger = trigger;
		return m;
	}

	/// A scroll bar (its thumb a child) with a collider and, if given, the script that forwards
	/// its drag messages.
	static UIScrollBar Scroll(Transform parent, string name, float value, Type forwarder)
	{
		GameObject go = Child(parent, name, typeof(UIScrollBar), typeof(BoxCollider));
		if (forwarder != null) go.AddComponent(forwarder);
		Sprite(go.transform, "Background", "scroll_background");
		Sprite(go.transform, "Thumb", "scroll_thumb");
		UIScrollBar bar = go.GetComponent<UIScrollBar>();
		bar.barSize = 0.2f;
		bar.scrollValue = value;
		return bar;
	}

	static UIGrid Grid(Transform parent)
	{
		UIGrid grid = Child(parent, "Grid", typeof(UIGrid)).GetComponent<UIGrid>();
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellWidth = 250f;
		grid.cellHeight = 40f;
		return grid;
	}

	/// A list's item pattern: its Background takes the release (ReleaseItem to the receiver
	/// script, which reads the item's name) and Name and Price show the item.
	static GameObject Item(Transform grid, Type receiver)
	{
		GameObject item = Child(grid, "Item");
		GameObject bg = Sprite(item.transform, "Background", "list_item").gameObject;
		bg.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.58f);
		bg.AddComponent<BoxCollider>();
		bg.AddComponent(receiver);
		Message(bg, bg, "ReleaseItem", UIButtonMessage.Trigger.OnRelease);
		Label(item.transform, "Name", "");
		Label(item.transform, "Price", "");
		return item;
	}

	/// A tuning screen's root below the info panel.
	static Transform Panel(Transform anchor, string name, float pw)
	{
		GameObject go = Child(anchor, name);
		go.transform.localPosition = new Vector3(-pw, -0.16f * Screen.height, 0f);
		return go.transform;
	}

	/// A centred window with a backdrop, a title and a text (keys for UILabelsReplaced; "" for none).
	internal static GameObject Window(Transform center, string name, string title, string text, System.Collections.Generic.List<UILabel> keys)
	{
		GameObject go = Child(center, name);
		Sprite(go.transform, "Background", "window").transform.localScale = new Vector3(600f, 400f, 1f);
		if (title != "") keys.Add(Label(go.transform, "Title", title));
		if (text != "") keys.Add(Label(go.transform, "Text", text));
		return go;
	}

	/// A collider that MenuController's corner search finds (disabled but while it searches):
	/// centre and size in pixels from the anchor.
	static BoxCollider Box(Transform anchor, string name, float x, float y, float w, float h)
	{
		BoxCollider box = Child(anchor, name, typeof(BoxCollider)).GetComponent<BoxCollider>();
		box.center = new Vector3(x, y, 0f);
		box.size = new Vector3(w, h, 10f);
		box.enabled = false;
		return box;
	}

	internal static void Clips(Animation animation, params string[] names)
	{
		foreach (string n in names) animation.AddClip(new AnimationClip { name = n }, n);
	}

	internal static GUIStyle Style(int fontSize, TextAnchor alignment, bool wordWrap)
	{
		GUIStyle s = new GUIStyle();
		s.fontSize = fontSize;
		s.alignment = alignment;
		s.wordWrap = wordWrap;
		s.normal.textColor = Color.white;
		return s;
	}
}
