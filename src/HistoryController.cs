/*
 * Saves and restores every public instance field of HistoryStruct in PlayerPrefs, under the key
 * "History:" plus the field name, found by reflection. Load first sizes the arrays from stored
 * counts and item counts, because reading only fills slots that already exist. It then decodes
 * each field by type and publishes the result to Configuration.Data and MenuController.GameTime.
 * Save writes the same formats back: arrays as ';'-joined text, bools as 0/1 ints, longs as text,
 * and SecInt/SecFloat as their plain values. Save then stores the GenericKey hash under "HashKey".
 * Save and GenericKey both read Data's arrays, so Load must run first.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class HistoryController
{
	/// <summary>
	/// The single live record; Load replaces it and hands the same reference to Configuration.Data.
	/// </summary>
	public static HistoryStruct Data;

	public static void Load()
	{
		
		Data					= new HistoryStruct();
		Type type             	= typeof(HistoryStruct);
		int cars_count            	= PlayerPrefs.GetInt("History:CarsCount", 0);
		int cheats_count           	= PlayerPrefs.GetInt("History:CheatsCount",0);
		// Splitting an empty string yields one element, so these counts are at least 1 even when
		// nothing is saved; "a;b;c" gives 3.
		int paints_types_count          	= PlayerPrefs.GetString("History:CarsPaintsTypes",string.Empty).Split(new char[] { ';' }).Length;
		int body_kits_count          	= PlayerPrefs.GetString("History:CarsBodyKits",string.Empty).Split(new char[] { ';' }).Length;
		int spoilers_count          		= PlayerPrefs.GetString("History:CarsSpoilers",string.Empty).Split(new char[] { ';' }).Length;
		int suspensions_count          	= PlayerPrefs.GetString("History:CarsSuspensions",string.Empty).Split(new char[] { ';' }).Length;
		int disks_count          		= PlayerPrefs.GetString("History:CarsDisks",string.Empty).Split(new char[] { ';' }).Length;
		int neons_count           	= PlayerPrefs.GetString("History:CarsNeons",string.Empty).Split(new char[] { ';' }).Length;

		// The defaults are written back because the reflective read below uses GetInt without a
		// default, which would return 0 on first launch.
		int engine_sounds_level  			= PlayerPrefs.GetInt("History:CurrentEngineSoundsLevel", 4);
		int race_music_level            = PlayerPrefs.GetInt("History:CurrentRaceMusicLevel", 7);

		PlayerPrefs.SetInt("History:CurrentEngineSoundsLevel", engine_sounds_level);
		PlayerPrefs.SetInt("History:CurrentRaceMusicLevel", race_music_level);



		// Forces the motion blur flag off on every load.
		PlayerPrefs.SetInt("History:GraphicsMotionBlurEnabled", 0);




		// Ensures there is a body kit slot for every stored car.
		if (body_kits_count < cars_count)
		{
			body_kits_count = cars_count;
		}
	


		Data.Cars                = new string[cars_count];
		Data.CarsPaintsTypes     = new string[paints_types_count];
		Data.CarsBodyKits        = new string[body_kits_count];
		Data.CarsSpoilers        = new string[spoilers_count];
		Data.CarsSuspensions     = new string[suspensions_count];
		Data.CarsDisks           = new string[disks_count];
		Data.CarsNeons           = new string[neons_count];
		Data.CheatCodes          = new string[cheats_count];
		// These fixed sizes cap how many saved entries are read back; CarrerRacesWin takes its
		// size from its initializer.
		Data.UpgradesCount       = new int[6];
		Data.PaintsCount         = new int[2];

		
		
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
		foreach (FieldInfo field in fields)
		{
			Type fieldType = field.FieldType;
			string key = "History:" + field.Name;
			if (fieldType.IsArray)
			{
				string data = PlayerPrefs.GetString(key);
				// A missing key reads as empty, so the array keeps its defaults (null, false or
				// 0).
				if (data != string.Empty)
				{
					string[] arrData = data.Split(new char[] { ';' });
					Array Instance   = (Array)field.GetValue(Data);
					// Extra stored items are dropped and missing ones stay at their defaults;
					// "1;0" read into a longer bool array sets only the first two.
					int count        = Mathf.Min(arrData.Length, Instance.Length);
					for (int i = 0; i < count; i++)
					{
						// Only "1" gives true; any other number gives false, and non-numeric text
						// makes Convert.ToInt32 throw.
						if (fieldType == typeof(bool[]))
						{
							((bool[])Instance)[i] = (Convert.ToInt32(arrData[i]) == 1 ? true : false);
						}
						else if (fieldType == typeof(int[]))
						{
							((int[])Instance)[i] = Convert.ToInt32(arrData[i]);
						}
						else if (fieldType == typeof(string[]))
						{
							((string[])Instance)[i] = arrData[i];
						}
					}
					field.SetValue(Data, Instance);
				}
			}
			else if (fieldType == typeof(SecInt))
			{
				// The multiplier is the field name's length; for RaceCount (9 letters), a saved 5
				// is held internally as 45.
				field.SetValue(Data, new SecInt(PlayerPrefs.GetInt(key), field.Name.Length));
			}
			else if (fieldType == typeof(int))
			{
				field.SetValue(Data, PlayerPrefs.GetInt(key));
			}
			else if (fieldType == typeof(long))
			{
				// PlayerPrefs has no long type, so the value is kept as decimal text with "0" as
				// the default.
				field.SetValue(Data, Convert.ToInt64(PlayerPrefs.GetString(key, "0")));
			}
			else if (fieldType == typeof(SecFloat))
			{
				field.SetValue(Data, new SecFloat(PlayerPrefs.GetFloat(key), field.Name.Length));
			}
			else if (fieldType == typeof(float))
			{
				field.SetValue(Data, PlayerPrefs.GetFloat(key));
			}
			else if (fieldType == typeof(bool))
			{
				field.SetValue(Data, ((PlayerPrefs.GetInt(key, 0) == 1) ? true : false));
			}
		}

		Debug.Log("Load " + GenericKey());

		Configuration.Data = Data;
		MenuController.GameTime = Data.GameTime;
	}

	/// <summary>
	/// Joins money and race statistics, the car and body kit lists, the rating flags and
	/// Configuration.ai() into one string. Configuration.TC_H turns it into a key using an MD5
	/// instance. Any change to these values changes the key. The arrays must be non-null, because
	/// string.Join throws on a null array.
	/// </summary>
	public static string GenericKey()
	{
		string[] data = new string[] { Data.CurrentMoney.ToString(), Data.EarnedMoney.ToString(), Data.SpentMoney.ToString(), Data.Shifts.ToString(), Data.RaceCount.ToString(), Data.RaceWin.ToString(), string.Join(string.Empty, Data.Cars), string.Join(string.Empty, Data.CarsBodyKits), Data.Debt.ToString(),Data.MaxSpeed.ToString(), Data.ShowRatingWindow.ToString(), Data.CancelRatingWindow.ToString(), Configuration.ai() };
		string result = string.Empty;
		// The using block disposes the MD5 instance after hashing.
		using (MD5 Hash = MD5.Create())
		{
			result = Configuration.TC_H(Hash, string.Join(string.Empty, data));
		}
		return result;
	}

	public static void Save()
	{
		// The & operator replaces the stored play time with MenuController.GameTime and keeps the
		// multiplier.
		Data.GameTime &= MenuController.GameTime;

		Type type = typeof(HistoryStruct);
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
		foreach (FieldInfo field in fields)
		{
			Type fieldType = field.FieldType;
			string key = "History:" + field.Name;
			if (fieldType.IsArray)
			{
				// Every array field must already be allocated, which Load does; a null array would
				// throw here.
				Array Instance = (Array)field.GetValue(Data);
				int length = Instance.Length;
				string save = string.Empty;
				for (int i = 0; i < length; i++)
				{
					string str = string.Empty;
					if (fieldType == typeof(bool[]))
					{
						str = (((bool[])Instance)[i] ? 1 : 0).ToString();
					}
					else if (fieldType == typeof(int[]))
					{
						str = ((int[])Instance)[i].ToString();
					}
					else if (fieldType == typeof(string[]))
					{
						str = ((string[])Instance)[i];
					}
					// The separator goes only between items, so [a,b,c] becomes "a;b;c" and an
					// empty array becomes "", which Load skips.
					save += str + ((length != i + 1) ? ";" : string.Empty);
				}
				PlayerPrefs.SetString(key, save);
			}
			else if (fieldType == typeof(SecInt))
			{
				// The implicit conversion writes the plain number, so Load can rescale it with the
				// name-length multiplier.
				PlayerPrefs.SetInt(key, (SecInt)field.GetValue(Data));
			}
			else if (fieldType == typeof(int))
			{
				PlayerPrefs.SetInt(key, (int)field.GetValue(Data));
			}
			else if (fieldType == typeof(long))
			{
				PlayerPrefs.SetString(key, ((long)field.GetValue(Data)).ToString());
			}
			else if (fieldType == typeof(SecFloat))
			{
				PlayerPrefs.SetFloat(key, (SecFloat)field.GetValue(Data));
			}
			else if (fieldType == typeof(float))
			{
				PlayerPrefs.SetFloat(key, (float)field.GetValue(Data));
			}
			else if (fieldType == typeof(bool))
			{
				PlayerPrefs.SetInt(key, (bool)field.GetValue(Data) ? 1 : 0);
			}
		}
		// The key is computed after all fields are written, from the in-memory Data.
		string hashKey = GenericKey();
		PlayerPrefs.SetString("HashKey", hashKey);
		PlayerPrefs.SetString("VersionString", "171");
		Debug.Log("Save " + hashKey);
	}
}
