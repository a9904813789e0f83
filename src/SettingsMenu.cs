/*
 * Settings screen with six categories whose handlers, icons and shift flags share array indexes.
 * Each category builds a SettingsWindow of lines backed by SettingsChange delegates, which edit a
 * ChangedSettingsPoints copy rather than the live configuration. Leaving a category after an edit
 * goes through SharedHandler. It asks whether to save, then either applies the copy or rebuilds it
 * from saved data, before moving to the chosen category or back to the main menu.
 */
using UnityEngine;
using System;

public class SettingsMenu : Menu
{
	/// <summary>
	/// Every change delegate sets this to whether its last step was nonzero; the step-0 calls made
	/// while building a window's lines reset it to false.
	/// </summary>
	private bool ChangedSettings;
	/// <summary>
	/// Pending edits, read and written by all change delegates and replaced by a fresh snapshot
	/// when changes are discarded.
	/// </summary>
	private ChangedSettingsPoints ChangedPoints;
	/// <summary>
	/// Category of the most recently opened window; it decides what ApplySettings saves and whether
	/// navigation continues after saving.
	/// </summary>
	private SettingsCategories ChangedCategory;

	/// <summary>
	/// Sound levels are clamped to 0..8 and graphics quality to 0..4.
	/// </summary>
	public readonly int MAX_SOUND_LEVEL = 8;
	public readonly int MAX_GRAPHICS_QUALITY_LEVEL = 4;

	public SettingsMenu() : this(0) { }

	public SettingsMenu(int _point)
	{
		PointsHandles = new DelegateVoidNoParams[]
		{
			GeneralPoint,
			SoundsPoint,
			GraphicsPoint,
			AboutPoint,
			RatingPoint,
			CheatPoint
		};

		PointsButtons = new string[]
		{
			"general_settings",
			"sounds_settings",
			"graphics_settings",
			"about",
			"rating",
			"key"
		};

		// All six shift flags are false.
		PointsShifts = new bool[6];

		SharedHandle = SharedHandler;
		Parent = new MainMenu();
		StaticCarsController.LookAround(false);
		// Must be built before the next line opens a category, because its change delegates read
		// these values at once.
		ChangedPoints = new ChangedSettingsPoints();
		PointsHandles[_point]();
		StaticCarsController.VisibleCar(false);
	}

	private void SharedHandler()
	{
		// The push is read once and captured, so the deferred navigation still uses it after a
		// confirmation window.
		int CurrentPush = CreateMenu.CurrentPush;
		// Index 5 is the cheat code entry; any other push closes its window.
		if (CurrentPush != 5)
			InterfaceC.CloseCheatCodeWindow();
		
		DelegateVoidNoParams PointHandle = delegate
		{
			// A push of -1 leaves settings: any open window is closed, look-around resumes and the
			// main menu replaces this one.
			if (CurrentPush == -1)
			{
				if (StaticWindowController.CurrentWindow != null)
				StaticWindowController.DestroyWindow();
				StaticCarsController.LookAround(true);
				CreateMenu.Destroy();
				new MainMenu().Build();
			}
			else
			{
				// Any other push opens that category through the same handler table.
				PointsHandles[CurrentPush]();
			}
		};
		if (ChangedSettings)
		{
			string question = Dict["DoYouWantSave?"];
			Action<bool> answerHandler = delegate(bool _yes)
			{
				if (_yes)
					Configuration.ApplySettings(ChangedCategory, ChangedPoints);
				else
				{
					// Discarding reloads the saved values and restores the volume that the sound
					// and music delegates changed live.
					ChangedPoints = new ChangedSettingsPoints();
					Configuration.SetSoundAndMusicVolume(Configuration.Data.CurrentSoundsLevel, Configuration.Data.CurrentMusicLevel);
				}
				// After a save in General or Graphics the chosen navigation is not run; after
				// declining, or after saving another category, it is.
				if (!_yes || (ChangedCategory != SettingsCategories.General && ChangedCategory != SettingsCategories.Graphics))
					PointHandle();
			};
			new ConfirmationWindow(question, answerHandler.Invoke).Build();
		}
		else
		{
			PointHandle();
		}
	}

	private void GeneralPoint()
	{
		string[] Units = Configuration.LangStruct.SpeedUnitsFull;
		string[] Languages = Configuration.LangStruct.Languages;
		string[] Cameras = Configuration.LangStruct.RaceCameras;

		ChangedCategory = SettingsCategories.General;

		SettingsChange UnitChanges = delegate(int step)
		{
			// Wraps at both ends: with three units and Unit 2, a step of +1 gives 3, which becomes
			// 0; a step of -1 from 0 gives Max.
			int Max = Units.Length - 1;
			int Point = ChangedPoints.Unit + step;
			ChangedSettings = step != 0;
			if (Point > Max)
				Point = 0;
			else if (Point < 0)
				Point = Max;
			ChangedPoints.Unit = Point;
			return Units[Point];
		};

		SettingsChange LanguageChanges = delegate(int step)
		{
			int Max = Languages.Length - 1;
			int Point = ChangedPoints.Language + step;
			ChangedSettings = step != 0;
			if (Point > Max)
				Point = 0;
			else if (Point < 0)
				Point = Max;
			ChangedPoints.Language = Point;
			return Languages[Point];
		};

		SettingsChange VibroChanges = delegate(int step)
		{
			// Two-state toggle: 0 and 1 swap in either direction, so a step of +1 from 1 gives 0.
			int Point = ChangedPoints.VibroEnable + step;
			ChangedSettings = step != 0;
			if (Point > 1)
				Point = 0;
			else if (Point < 0)
				Point = 1;
			ChangedPoints.VibroEnable = Point;
			return Dict[(Point == 0) ? "False" : "True"];
		};

		SettingsChange FPSChanges = delegate(int step)
		{
			int Point = ChangedPoints.ShowFPS + step;
			ChangedSettings = step != 0;
			if (Point > 1)
				Point = 0;
			else if (Point < 0)
				Point = 1;
			ChangedPoints.ShowFPS = Point;
			return Dict[(Point == 0) ? "False" : "True"];
		};

		SettingsChange CameraChange = delegate(int step)
		{
			int Max = Cameras.Length - 1;
			int Point = ChangedPoints.StandartCamera + step;
			ChangedSettings = step != 0;
			if (Point > Max)
				Point = 0;
			else if (Point < 0)
				Point = Max;
			ChangedPoints.StandartCamera = Point;
			return Cameras[Point];
		};
		
		SettingsChange HiddingInterface = delegate(int step)
		{
			int Point = ChangedPoints.HideInterface + step;
			ChangedSettings = step != 0;
			if (Point > 1)
				Point = 0;
			else if (Point < 0)
				Point = 1;
			ChangedPoints.HideInterface = Point;
			return Dict[(Point == 0) ? "False" : "True"];
		};

		// Each line starts with its delegate's step-0 result, which also keeps the stored value in
		// range and clears ChangedSettings.
		SettingsLine[] GeneralSettingsLines = new SettingsLine[]
		{
			new SettingsLine(Dict["Language"], LanguageChanges(0), LanguageChanges),
			new SettingsLine(Dict["Units"], UnitChanges(0), UnitChanges),
			new SettingsLine(Dict["VibroEnable"], VibroChanges(0), VibroChanges),
			new SettingsLine(Dict["ShowFPS"], FPSChanges(0), FPSChanges),
			new SettingsLine(Dict["StandartCamera"], CameraChange(0), CameraChange),
			new SettingsLine(Dict["HideInterfacePC"], HiddingInterface(0), HiddingInterface)
		};

		new SettingsWindow(Dict["GeneralSettings"], GeneralSettingsLines).Build();
	}

	private void SoundsPoint()
	{
		ChangedCategory = SettingsCategories.Sounds;

		SettingsChange SoundsChanges = delegate(int step)
		{
			string Level = string.Empty;
			int Point = ChangedPoints.SoundsLevel + step;
			ChangedSettings = step != 0;
			// Clamped, not wrapped: level 8 plus 1 stays 8, and level 0 minus 1 stays 0.
			Point = Math.Min(Math.Max(Point, 0), MAX_SOUND_LEVEL);
			if (Point == 0)
			{
				Level = Dict["Disabled"];
			}
			else
			{
				// Shows two bars per level, so level 3 shows six bars; level 0 shows the Disabled
				// text instead.
				for (int i = 0; i < Point; ++i)
				{
					Level += "||";
				}
			}
			ChangedPoints.SoundsLevel = Point;
			// The volume is applied at once so the user hears the change before saving.
			Configuration.SetSoundAndMusicVolume(ChangedPoints.SoundsLevel, ChangedPoints.MusicLevel);
			return Level;
		};

		SettingsChange MusicChanges = delegate(int step)
		{
			string Level = string.Empty;
			int Point = ChangedPoints.MusicLevel + step;
			ChangedSettings = step != 0;
			Point = Math.Min(Math.Max(Point, 0), MAX_SOUND_LEVEL);
			if (Point == 0)
			{
				Level = Dict["Disabled"];
			}
			else
			{
				for (int i = 0; i < Point; ++i)
				{
					Level += "||";
				}
			}
			ChangedPoints.MusicLevel = Point;
			Configuration.SetSoundAndMusicVolume(ChangedPoints.SoundsLevel, ChangedPoints.MusicLevel);
			return Level;
		};

		// Unlike sounds and music, race music and engine levels are only stored here, not applied
		// live.
		SettingsChange RaceMusic = delegate(int step)
		{
			string Level = String.Empty;
			int Point = ChangedPoints.RaceMusicLevel + step;
			ChangedSettings = step != 0;
			Point = Math.Min(Math.Max(Point, 0), MAX_SOUND_LEVEL);
			if (Point == 0)
			{
				Level = Dict["Disabled"];
			}
			else
			{
				for (int i = 0; i < Point; ++i)
				{
					Level += "||";
				}
			}
			ChangedPoints.RaceMusicLevel = Point;
			return Level;
		};

		SettingsChange EngineSounds = delegate(int step)
		{
			string Level = String.Empty;
			int Point = ChangedPoints.EngineSoundsLevel + step;
			ChangedSettings = step != 0;
			Point = Math.Min(Math.Max(Point, 0), MAX_SOUND_LEVEL);
			if (Point == 0)
			{
				Level = Dict["Disabled"];
			}
			else
			{	
				for (int i = 0; i < Point; ++i)
				{
					Level += "||";
				}
			}
			ChangedPoints.EngineSoundsLevel = Point;
			return Level;
		};

		SettingsChange StartBeepChanges = delegate(int step)
		{
			// Same two-state wrap as the general toggles; 1 shows the "True" text.
			int Point = ChangedPoints.DisabledBeepStart + step;
			ChangedSettings = step != 0;
			if (Point > 1)
				Point = 0;
			else if (Point < 0)
				Point = 1;
			ChangedPoints.DisabledBeepStart = Point;
			return Dict[(Point == 0) ? "False" : "True"];
		};

		SettingsChange ShiftBeepChanges = delegate(int step)
		{
			int Point = ChangedPoints.DisabledBeepShift + step;
			ChangedSettings = step != 0;
			if (Point > 1)
				Point = 0;
			else if (Point < 0)
				Point = 1;
			ChangedPoints.DisabledBeepShift = Point;
			return Dict[(Point == 0) ? "False" : "True"];
		};

		SettingsLine[] SoundsSettingsLines = new SettingsLine[]
		{
			new SettingsLine(Dict["SoundsVolumeLevel"], SoundsChanges(0), SoundsChanges),
			new SettingsLine(Dict["SoundsEngineVolumeLevel"], EngineSounds(0), EngineSounds),
			new SettingsLine(Dict["MusicRaceVolumeLevel"], RaceMusic(0), RaceMusic),
			new SettingsLine(Dict["MusicVolumeLevel"], MusicChanges(0), MusicChanges),
			new SettingsLine(Dict["StartBeepEnable"], StartBeepChanges(0), StartBeepChanges),
			new SettingsLine(Dict["ShiftBeepEnable"], ShiftBeepChanges(0), ShiftBeepChanges)
		};

		new SettingsWindow(Dict["SoundsSetings"], SoundsSettingsLines).Build();
	}

	private void GraphicsPoint()
	{
		ChangedCategory = SettingsCategories.Graphics;

		SettingsChange QualityChanges = delegate(int step)
		{
			string Level = String.Empty;
			int Point = ChangedPoints.GraphicsQualityLevel + step;
			ChangedSettings = step != 0;
			// Clamped to 0..4 and used as an index into GraphicsLevels, which needs at least five
			// entries.
			Point = Math.Min(Math.Max(Point, 0), MAX_GRAPHICS_QUALITY_LEVEL);

			string[] GraphicsLevels = Configuration.LangStruct.GraphicsLevels;
			Level = GraphicsLevels[Point];

			ChangedPoints.GraphicsQualityLevel = Point;
			return Level;
		};

		SettingsChange ChromeShadersChanges = delegate(int step)
		{
			string Level = String.Empty;
			int Point = ChangedPoints.GraphicsChromeShaderN + step;
			ChangedSettings = step != 0;
			// Clamped to 0..2, indexing ShadersSets.
			Point = Math.Min(Math.Max(Point, 0), 2);

			string[] ShadersSets = Configuration.LangStruct.ShadersSets;
			Level = ShadersSets[Point];

			ChangedPoints.GraphicsChromeShaderN = Point;
			return Level;
		};

		SettingsChange GraphicsMotionBlurChanges = delegate(int step)
		{
			int Point = ChangedPoints.GraphicsMotionBlur + step;
			ChangedSettings = step != 0;
			if (Point > 1)
				Point = 0;
			else if (Point < 0)
				Point = 1;
			ChangedPoints.GraphicsMotionBlur = Point;
			return Dict[(Point == 0) ? "False" : "True"];
		};

		SettingsLine[] GraphicsSettingsLines = new SettingsLine[]
		{
			new SettingsLine(Dict["GraphicsLevel"], QualityChanges(0), QualityChanges),
			new SettingsLine(Dict["ChromeShadersSet"], ChromeShadersChanges(0), ChromeShadersChanges)
		};

		new SettingsWindow(Dict["GraphicsSetings"], GraphicsSettingsLines).Build();
	}

	private void AboutPoint()
	{
		// Each entry pairs one float per text part with that part's localized text.
		WindowListStruct[] ResourcesList = new WindowListStruct[]
		{
			new WindowListStruct(Dict["AboutGame"], new float[] { 0.45f, 0.5f }, new string[] { Dict["AboutGameTextPart1"], Dict["AboutGameTextPart2"] }),
			new WindowListStruct(Dict["ResourcesInGame"], new float[] { 0.95f }, new string[] { Dict["ResourcesInGameText"] })
		};

		new ThumbedThroughWindow(ResourcesList).Build();
	}

	private void RatingPoint()
	{
		Configuration.ShowRatingWindow();
	}

	private void CheatPoint()
	{
		InterfaceC.OpenCheatCodeWindow();
	}

	public override void BackButtonHandler()
	{
		// Back does not call the base handler; it makes the car visible again and lets
		// SharedHandler offer to save before leaving.
		StaticCarsController.VisibleCar(true);
		SharedHandler(); 
		InterfaceC.VisibleUserInfoPanel(true);
	}
}
