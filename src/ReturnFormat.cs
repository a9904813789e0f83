/*
 * Formats money, times and speeds for the interface. Money is kept in thousands (1.5 is 1 500$),
 * times in seconds, speeds in km/h, shown in the units chosen in the settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ReturnFormat
{
	//language dictionary, set by Configuration.LanguageSetup
	public static Dictionary<string,string> Dict;
	
	//money in thousands -> "1 500$"
	public static string Money(float _money)
	{
		string formatted = String.Format("{0:### ### ###}", _money * 1000f).Trim();
		if(formatted == String.Empty) formatted = "0";
		return formatted + "$";
	}
	
	//seconds -> "12.34 s.", "3:05.20" or "1:02:03"
	public static string Time(float _time, FormatPostfixTypeE _postfix)
	{
		int hours = Mathf.FloorToInt(_time / 3600f);
		int minutes = Mathf.FloorToInt(_time / 60f) % 60;
		float seconds = _time % 60f;
		if(hours > 0)
			return String.Format("{0}:{1:00}:{2:00}", hours, minutes, Mathf.Floor(seconds));
		if(minutes > 0)
			return String.Format("{0}:{1:00.00}", minutes, seconds);
		string result = seconds.ToString("0.00");
		if(_postfix == FormatPostfixTypeE.Text)
			result = String.Format(Dict["NeonFlickSeconds"], result);
		return result;
	}
	
	//km/h -> "120 km/h" or "75 mph", as set in the settings
	public static string Speed(float _speed, FormatPostfixTypeE _postfix)
	{
		int unit = Configuration.Data.CurrentUnit;
		if(unit == (int)UnitsE.MPH)
			_speed *= 0.621371f;
		string result = Mathf.RoundToInt(_speed).ToString();
		if(_postfix == FormatPostfixTypeE.Text)
			result += " " + Configuration.LangStruct.SpeedUnitsShort[unit];
		else if(_postfix == FormatPostfixTypeE.LCD)
			result += " " + Configuration.LangStruct.SpeedUnitsLCD[unit];
		return result;
	}
}
