/*
 * Copies the saved configuration into integer settings that the settings menu edits before they
 * are applied. Booleans become 0 or 1. VibroEnable, DisabledBeepStart and DisabledBeepShift hold 1
 * when the matching stored "not" or "disabled" flag is false, so their sense is the reverse of the
 * stored flag. Building a new instance throws away any unsaved edits.
 */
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
		var data = Configuration.Data;

		Unit = data.CurrentUnit;
		Language = data.CurrentLanguage;

		StandartCamera = data.SavedCamera;
		ShowFPS = (data.GraphicsShowFPS) ? 1 : 0;
		VibroEnable = (!data.NotVibrate) ? 1 : 0;
		HideInterface = (data.PC_RaceInterfaceHide) ? 1 : 0;

		MusicLevel = data.CurrentMusicLevel;
		RaceMusicLevel = data.CurrentRaceMusicLevel;
		EngineSoundsLevel = data.CurrentEngineSoundsLevel;
		SoundsLevel = data.CurrentSoundsLevel;

		DisabledBeepStart = (!data.DisabledStartBeep) ? 1 : 0;
		DisabledBeepShift = (!data.DisabledShiftBeep) ? 1 : 0;

		GraphicsQualityLevel = data.GraphicsQualityLevel;
		GraphicsChromeShaderN = data.GraphicsChromeShadersN;
		GraphicsMotionBlur = (data.GraphicsMotionBlurEnabled) ? 1 : 0;
	}
}
