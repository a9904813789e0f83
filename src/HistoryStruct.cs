/*
 * Holds the persistent player record that HistoryController saves and loads field by field. The
 * PlayerPrefs key, and for SecInt and SecFloat also the multiplier, come from each field's name.
 * Renaming a field therefore orphans its saved value. A public field of a type HistoryController
 * does not handle is neither saved nor loaded.
 */
using UnityEngine;

public class HistoryStruct
{
	public int CurrentUnit;

	public int CurrentLanguage;

	public int SavedCamera;

	public int CurrentMusicLevel;

	public int CurrentRaceMusicLevel;

	public int CurrentSoundsLevel;

	public int CurrentEngineSoundsLevel;

	public bool DisabledStartBeep;

	public bool DisabledShiftBeep;

	public bool NotVibrate;

	public int GraphicsQualityLevel;

	public int GraphicsChromeShadersN;

	public bool GraphicsMotionBlurEnabled;

	public bool GraphicsShowFPS;

	public bool PC_RaceInterfaceHide;

	public bool ShowRatingWindow;

	public bool CancelRatingWindow;

	public int AfterShowRatingRaces;

	public bool ShowSocialWindow;

	public bool CancelSocialWindow;

	public int AfterShowSocialRaces;

	public int RacesAfterVisualChanges;

	public int RacesAfterPolicePursuit;

	public bool NotFirstPolicePursuit;

	public bool SocialWindowGift;

	public bool ChangeDefaultCamera;

	/// <summary>
	/// A flat array of won flags, indexed by level index × LEVEL_CARRER_RACES_COUNT + race index in
	/// StaticRaceController.
	/// </summary>
	public bool[] CarrerRacesWin = new bool[Configuration.LEVEL_CARRER_RACES_COUNT*20];

	/// <summary>
	/// Kept in PlayerPrefs as decimal text.
	/// </summary>
	public long LastSynchronization;

	/// <summary>
	/// The array fields stay null until HistoryController.Load allocates them.
	/// </summary>
	public string[] Cars;

	public string[] CarsPaintsTypes;

	public string[] CarsBodyKits;

	public string[] CarsSpoilers;

	public string[] CarsSuspensions;

	public string[] CarsDisks;

	public string[] CarsNeons;

	public string[] CheatCodes;

	public int CheatsCount;

	public int[] UpgradesCount;

	public int[] PaintsCount;

	public bool NotFirstRace;

	public bool NotFirstLaunch;

	public bool TutorialPassed;

	public int CurrentCar;

	/// <summary>
	/// The SecInt and SecFloat fields stay null until Load assigns them; each one's multiplier is
	/// its own name's length.
	/// </summary>
	public SecInt CarsCount;

	public SecInt BuyCars;

	public SecFloat RacesTime;

	public SecFloat GameTime;

	public SecFloat FPSGarage;

	public SecFloat FPSRace;

	public SecInt RaceCount;

	public SecInt RaceWin;

	public SecInt Shifts;

	public SecInt GoodShifts;

	public SecInt PerfectShifts;

	public SecFloat EarnedMoney;

	public SecFloat SpentMoney;

	public SecFloat CurrentMoney;

	public SecFloat Debt;

	public SecFloat BestTime402m;

	public SecFloat BestTime804m;

	public SecFloat BestAccelTime0to60;

	public SecFloat BestAccelTime0to100;

	public SecFloat MaxSpeed;

	public SecFloat MaxFinishSepartionTime;

	public HistoryStruct()
	{
	}
}
