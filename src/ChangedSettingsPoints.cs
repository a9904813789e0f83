using UnityEngine;

public class ChangedSettingsPoints
{
	public int Unit;
	public int Language;

	public int ShowFPS;
	public int StandartCamera;
	public int VibroEnable;
	public int HideInterface;

	public int MusicLevel;
	public int RaceMusicLevel;
	public int SoundsLevel;
	public int EngineSoundsLevel;

	public int DisabledBeepStart;
	public int DisabledBeepShift;

	public int GraphicsQualityLevel;
	public int GraphicsChromeShaderN;
	public int GraphicsMotionBlur;

	public ChangedSettingsPoints()
	{
		var h = Configuration.Data;

		Unit = h.CurrentUnit;
		Language = h.CurrentLanguage;

		StandartCamera = h.SavedCamera;
		ShowFPS = (h.GraphicsShowFPS) ? 1 : 0;
		VibroEnable = (!h.NotVibrate) ? 1 : 0;
		HideInterface = (h.PC_RaceInterfaceHide) ? 1 : 0;

		MusicLevel = h.CurrentMusicLevel;
		RaceMusicLevel = h.CurrentRaceMusicLevel;
		EngineSoundsLevel = h.CurrentEngineSoundsLevel;
		SoundsLevel = h.CurrentSoundsLevel;

		DisabledBeepStart = (!h.DisabledStartBeep) ? 1 : 0;
		DisabledBeepShift = (!h.DisabledShiftBeep) ? 1 : 0;

		GraphicsQualityLevel = h.GraphicsQualityLevel;
		GraphicsChromeShaderN = h.GraphicsChromeShadersN;
		GraphicsMotionBlur = (h.GraphicsMotionBlurEnabled) ? 1 : 0;
	}
}
