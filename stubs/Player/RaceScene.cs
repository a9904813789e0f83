// The player's part, written for this project: what the Unity editor held for scene 2 (the race).
// Build makes the objects that the race scripts find by name, tag or inspector field, with their
// components and inspector values: the road's five lanes ("CarPoint_1".."CarPoint_5", 3.5 m apart,
// left to right, at the road's height 10.5) and the tutorial's start, the start light, the camera
// under "CameraParent" with the race music, the menu controller and the menu strip (pause and
// after-race menus), the race object (RaceController, RaceInterfaceController, TutorialController,
// CarAnimation with the traffic of Placeholders) and its NGUI dashboard, windows and tutorial
// stages. UI objects are placed in pixels under "UI Root", as in Scenes.cs.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Scenes;

public static class RaceScene
{
	public static void Build()
	{
		// Script execution order: RaceController readies the race (Configuration.Init, the cars,
		// the drag controllers) after MenuController and before CarAnimation, the dashboard and
		// the camera read it.
		SceneRuntime.ExecutionOrder[typeof(RaceController)] = -10;
		float W = Screen.width, H = Screen.height;

		// ---- the road
		Obj("Road").tag = "Road";
		for (int i = 0; i < 5; i++)
			Obj("CarPoint_" + (i + 1)).transform.position = new Vector3((i - 2) * 3.5f, 10.5f, 0f);
		Obj("CarPointTutorial").transform.position = new Vector3(-7f, 10.5f, 0f);
		GameObject light = Obj("TrafficLight");
		light.transform.position = new Vector3(-9.5f, 15f, 6f);
		Obj("TrafficLight/Light").AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Self-Illumin/Diffuse")) { name = "TL_red" };
		Light sun = Obj("Directional light low", typeof(Light)).light;
		sun.type = LightType.Directional;
		sun.transform.rotation = Quaternion.Euler(50f, -30f, 0f);

		// ---- the camera: CarCameras follows the car; the tutorial moves its parent
		GameObject cameraParent = Obj("CameraParent");
		cameraParent.transform.position = new Vector3(0f, 12f, -6f);
		GameObject cam = Obj("CameraParent/Main Camera", typeof(Camera), typeof(AudioSource), typeof(CarCameras));
		cam.tag = "MainCamera";
		cam.AddComponent<FPSCounter>().enabled = false; // Configuration.Init switches it on
		cam.audio.clip = AudioClip.Create("race_music", 44100 * 180, 2, 44100, false, false);
		cam.audio.loop = true;
		GameObject tutorialCamera = Obj("TutorialCamera");
		tutorialCamera.transform.position = new Vector3(-3f, 12f, 6f);
		tutorialCamera.transform.LookAt(new Vector3(-7f, 11f, 0f));

		// ---- NGUI: the root, its camera and the anchors
		Camera ngui = UIRoot(H);
		GameObject uiRoot = ngui.transform.parent.gameObject;
		Transform bottom = At("UI Root/Camera/Bottom", 0f, -H / 2f);
		Transform bottomRight = At("UI Root/Camera/BottomRight", W / 2f, -H / 2f);
		Transform bottomLeft = At("UI Root/Camera/BottomLeft", -W / 2f, -H / 2f);
		Transform top = At("UI Root/Camera/Top", 0f, H / 2f);
		Transform center = At("UI Root/Camera/Center", 0f, 0f);
		UILabelsReplaced translated = uiRoot.AddComponent<UILabelsReplaced>();
		List<UILabel> keys = new List<UILabel>();

		// ---- the race object
		GameObject race = Obj("Race", typeof(RaceController), typeof(RaceInterfaceController), typeof(TutorialController), typeof(CarAnimation));
		RaceController rc = race.GetComponent<RaceController>();
		RaceInterfaceController ric = race.GetComponent<RaceInterfaceController>();
		TutorialController tc = race.GetComponent<TutorialController>();
		CarAnimation traffic = race.GetComponent<CarAnimation>();
		rc.InterfaceControl = ric;
		rc.TutorialControl = tc;
		rc.RaceMusic = cam.audio;
		ric.TutorialControl = tc;
		ric.ShiftBeep = Obj("Race/ShiftBeep", typeof(AudioSource)).audio;
		ric.ShiftBeep.clip = AudioClip.Create("shift_beep", 8820, 1, 44100, false, false);
		ric.CitySound = Obj("Race/CitySound", typeof(AudioSource)).audio;
		ric.CitySound.clip = AudioClip.Create("city", 44100 * 30, 2, 44100, false, false);
		ric.CitySound.loop = true;
		traffic.TutorialControl = tc;
		// The traffic cars are scene objects that CarAnimation copies and then destroys: kept apart,
		// out of sight below the road.
		traffic.CarPrefabs = Placeholders.TrafficCars();
		for (int i = 0; i < traffic.CarPrefabs.Length; i++)
			traffic.CarPrefabs[i] = (GameObject)UnityEngine.Object.Instantiate(traffic.CarPrefabs[i], new Vector3(i * 20f, -100f, 0f), Quaternion.identity);
		traffic.CarSoundsPrefabs = Placeholders.TrafficSounds();
		traffic.CarColors = new[]
		{
			new Color(0.8f, 0.1f, 0.1f), new Color(0.95f, 0.8f, 0.1f), new Color(0.1f, 0.3f, 0.7f), new Color(0.15f, 0.15f, 0.15f),
			new Color(0.9f, 0.9f, 0.9f), new Color(0.2f, 0.55f, 0.25f), new Color(0.6f, 0.6f, 0.65f), new Color(0.45f, 0.2f, 0.1f),
			new Color(0.9f, 0.45f, 0.1f), new Color(0.35f, 0.1f, 0.45f), new Color(0.5f, 0.7f, 0.9f), new Color(0.75f, 0.7f, 0.55f),
			new Color(0.1f, 0.4f, 0.45f), new Color(0.55f, 0.05f, 0.15f)
		};
		traffic.BusColors = new[] { new Color(0.9f, 0.75f, 0.1f), new Color(0.2f, 0.45f, 0.8f) };

		// ---- the dashboard: tachometer, shift, launch and nitro, lanes, pause, speed, time, gear
		GameObject dash = Child(center, "Interface");
		ric.InterfaceRoot = dash;
		Transform tacho = Child(dash.transform, "Tachometer").transform;
		tacho.localPosition = new Vector3(W / 2f - 180f, -H / 2f + 180f, 0f);
		ric.TachoFillSprite = Sprite(tacho, "TachoFill", "tacho_fill");
		ric.TachoFillSprite.fillAmount = 0f;
		ric.ShiftPoints = Sprite(tacho, "ShiftPoints", "shift_points");
		ric.ShiftPoints.fillAmount = 0.2f;
		ric.ArrowSprite = Sprite(tacho, "Arrow", "arrow_blue");
		ric.ArrowSprite.enabled = false;
		ric.TextShiftSprite = Sprite(tacho, "TextShift", "good_shift");
		ric.TextShiftSprite.enabled = false;
		ric.ShiftBackground = Sprite(tacho, "ShiftBackground", "shift_background");
		ric.ShiftButton = Pad(tacho, "ShiftButton", "shift_grey", race, "ShiftUpButton", UIButtonMessage.Trigger.OnRelease);
		ric.SpeedLabel = Label(tacho, "Speed", "0");
		ric.GearLabel = Label(tacho, "Gear", "N");
		ric.GearLabel.transform.localPosition = new Vector3(0f, -40f, 0f);
		ric.TimeLabel = Label(Child(dash.transform, "Clock").transform, "Time", "0.00");
		ric.TimeLabel.transform.parent.localPosition = new Vector3(0f, H / 2f - 40f, 0f);

		Transform pedals = Child(dash.transform, "Pedals").transform;
		pedals.localPosition = new Vector3(W / 2f - 400f, -H / 2f + 90f, 0f);
		ric.StartButton = Pad(pedals, "StartButton", "start", race, "LaunchButtonClick", UIButtonMessage.Trigger.OnClick);
		ric.NitroButton = Pad(pedals, "NitroButton", "nitro_grey", race, "N2OButtonRelease", UIButtonMessage.Trigger.OnRelease);
		ric.NitroButton.enabled = false; // the launch puts it in the start button's place

		Transform lines = Child(dash.transform, "Lines").transform;
		lines.localPosition = new Vector3(-W / 2f + 180f, -H / 2f + 90f, 0f);
		ric.LineBackground = Sprite(Child(lines, "LineBackground").transform, "Sprite", "line_background");
		GameObject lineControl = Child(lines, "LineControl");
		ric.LineButton = Sprite(lineControl.transform, "Sprite", "line_grey");
		Pad(lineControl.transform, "TurnLeft", "line_left", race, "TurnLeftClick", UIButtonMessage.Trigger.OnClick).transform.parent.localPosition = new Vector3(-70f, 0f, 0f);
		Pad(lineControl.transform, "TurnRight", "line_right", race, "TurnRightClick", UIButtonMessage.Trigger.OnClick).transform.parent.localPosition = new Vector3(70f, 0f, 0f);
		// Shift, lanes and launch stay dim until the launch (EnableButton) or the light (ActivateLaunch).
		foreach (UISprite dim in new[] { ric.ShiftButton, ric.LineButton, ric.StartButton })
			dim.color = new Color(0.5f, 0.5f, 0.5f, 1f);

		ric.PauseButton = Pad(Child(dash.transform, "Top").transform, "PauseButton", "pause", race, "PauseButtonHandl", UIButtonMessage.Trigger.OnClick);
		ric.PauseButton.transform.parent.parent.localPosition = new Vector3(W / 2f - 60f, H / 2f - 60f, 0f);

		// ---- the crash screen and the police windows (shown only when the game asks)
		ric.CrashBackground = Sprite(center, "CrashBackground", "crash_background").gameObject;
		ric.CrashBackground.transform.localScale = new Vector3(W, H, 1f);
		UILabel crash = Label(center, "CrashLabel", "CrashLabel");
		keys.Add(crash);
		ric.CrashLabel = crash.gameObject;
		ric.AboutPoliceWindow = Window(center, "AboutPoliceWindow", "AboutPoliceWindowTitle", "AboutPoliceWindowText", keys);
		keys.Add(Caption(Pad(ric.AboutPoliceWindow.transform, "Button", "button", race, "CloseAboutPoliceWindow", UIButtonMessage.Trigger.OnClick), "AboutPoliceButton"));
		ric.PolicePunishmentWindow = Window(center, "PolicePunishmentWindow", "PoliceSpent", "PressedToQuit", keys);
		ric.PoliceFinedMoney = Label(ric.PolicePunishmentWindow.transform, "Fine", "");
		ric.PolicePunishmentWindow.AddComponent<BoxCollider>().size = new Vector3(W, H, 1f);
		Message(ric.PolicePunishmentWindow, race, "ClosePolicePunishmentWindow", UIButtonMessage.Trigger.OnClick);

		// ---- the tutorial: its stages one by one, its keyboard hints, its camera point
		Transform tutorial = Child(center, "Tutorial").transform;
		string[][] stageTexts =
		{
			new[] { "TutorialStage1" }, new[] { "TutorialStage2" }, new[] { "TutorialStage3" },
			new[] { "TutorialStage4low", "TutorialStage4high" }, new[] { "TutorialStage5" }, new[] { "TutorialStage6" },
			new[] { "TutorialStage7" }, new[] { "TutorialStage8" }, new[] { "TutorialStage9" },
			new[] { "TutorialStage10" }, new[] { "TutorialStage11" }
		};
		// Stages that wait for their input with the time stopped; the first two wait for Next;
		// the launch, shift, lane and nitro stages point at their button.
		int[] paused = { 3, 4, 5, 6, 8, 9 };
		int[] thumbs = { 2, 4, 5, 6, 8, 9 };
		// The dashboard is hidden from the launch on: the shift, lane and nitro stages show their block.
		Transform[] shows = { null, null, null, tacho, tacho, lines, lines, null, pedals, lines, null };
		tc.Stages = new TutorialStage[stageTexts.Length];
		for (int i = 0; i < stageTexts.Length; i++)
		{
			GameObject stageGO = Child(tutorial, "Stage" + (i + 1), typeof(TutorialStage));
			TutorialStage stage = stageGO.GetComponent<TutorialStage>();
			Sprite(stageGO.transform, "Background", "tutorial_background");
			stage.Labels = new UILabel[stageTexts[i].Length];
			for (int j = 0; j < stageTexts[i].Length; j++)
			{
				stage.Labels[j] = Label(stageGO.transform, "Text" + (j + 1), stageTexts[i][j]);
				stage.Labels[j].transform.localPosition = new Vector3(0f, 100f - 120f * j, 0f);
			}
			if (i < 2)
				keys.Add(Caption(Pad(stageGO.transform, "NextButton", "button", race, "NextStage", UIButtonMessage.Trigger.OnClick), "TutorialNext"));
			if (Array.IndexOf(thumbs, i) >= 0)
				Sprite(Child(stageGO.transform, "ThumbBackground").transform, "Thumb", "thumb").transform.localPosition = new Vector3(0f, 100f, 0f);
			stage.PauseGame = Array.IndexOf(paused, i) >= 0;
			stage.ShowObjects = shows[i] != null ? new[] { shows[i].gameObject } : new GameObject[0];
			tc.Stages[i] = stage;
			stageGO.SetActive(false);
		}
		GameObject keyboard = Child(tutorial, "KeyboardPanel");
		keys.Add(Label(keyboard.transform, "Title", "TutorialKeyboardPanel"));
		keys.Add(Label(keyboard.transform, "Or", "k_OR"));
		tc.Objects = new[] { keyboard.transform };
		tc.TutorialCamera = tutorialCamera.transform;

		// ---- the menu strip (GarageMenuScript clones Point for each button)
		MenuStrip(bottom, W);

		translated.Labels = keys.ToArray();

		// ---- the menu controller: styles, the rival's colours, the NGUI camera
		MenuControl(ngui);

		// Shown only when the game asks.
		foreach (GameObject hidden in new[] { ric.CrashBackground, ric.CrashLabel, ric.AboutPoliceWindow, ric.PolicePunishmentWindow, keyboard })
			hidden.SetActive(false);
	}

	// ------------------------------------------------------------------ helpers

	/// A dashboard button as RaceInterfaceController holds it: the "Sprite" it holds, under an
	/// object with the collider, the press colour and scale and the message to the race object.
	static UISprite Pad(Transform parent, string name, string sprite, GameObject target, string function, UIButtonMessage.Trigger trigger)
	{
		GameObject go = Child(parent, name, typeof(BoxCollider), typeof(UIButtonColor), typeof(UIButtonScale));
		go.GetComponent<BoxCollider>().size = new Vector3(120f, 120f, 1f);
		UISprite s = Sprite(go.transform, "Sprite", sprite);
		go.GetComponent<UIButtonColor>().tweenTarget = s.gameObject;
		Message(go, target, function, trigger);
		return s;
	}

	/// A caption under a button's object, its text a dictionary key.
	static UILabel Caption(UISprite button, string key)
	{
		return Label(button.transform.parent, "Label", key);
	}
}
