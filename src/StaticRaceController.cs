/*
 * Holds the shared before- and after-race state and builds the next race. CalculateNextRaceInfo
 * reads a power band from CurrentCarInfo.LevelsPowers, which holds min/max pairs per level. Career
 * mode takes the rival from a fixed table, raises power toward the last race and adjusts the prize
 * for won and final races. Quick mode picks a random car inside the band, or the requested one,
 * and sets power and upgrades by difficulty. Any other mode leaves car 0 with zero power and
 * prize.
 */
using System;
using UnityEngine;

public static class StaticRaceController
{
	public static BeforeRaceInfoStruct BeforeRaceData;

	public static AfterRaceInfoStruct AfterRaceData;

	public static RaceController RaceControl;

	public static bool AfterRace = false;

	public static RaceData CalculateNextRaceInfo(RaceModeTypeE _mode, int _index, int _powerLevel)
	{
		// Low difficulty with -1 means the Quick rival is picked at random.
		return StaticRaceController.CalculateNextRaceInfo(_mode, _index, _powerLevel, RaceDifficultyTypeE.Low, -1);
	}

	public static RaceData CalculateNextRaceInfo(RaceModeTypeE _mode, int _index, int _powerLevel, RaceDifficultyTypeE _difficulty, int _necessary_car_id)
	{
		RaceData result = new RaceData();
		result.PowerLevel = _powerLevel;
		CarInfo[] CarsData           = Configuration.CarsDB.CarsData;
		RaceDistanceTypeE distanceType = RaceDistanceTypeE.HalfMile;
		int[] LevelPower             = CurrentCarInfo.LevelsPowers;
		int[] rivalUpgrades          = new int[6];
		int rivalCarId  = 0;
		int rivalPower = 0;
		int length                   = CarsData.Length;
		// The power level is 1-based; level 1 reads LevelPower[0] as the minimum and LevelPower[1]
		// as the maximum.
		int levelIndex               = _powerLevel - 1;
		int minPower                 = LevelPower[levelIndex * 2];
		int maxPower                 = LevelPower[levelIndex * 2 + 1];
		float prize                  = 0f;
		if (_mode == RaceModeTypeE.Career)
		{
			int LEVEL_CARRER_RACES_COUNT = Configuration.LEVEL_CARRER_RACES_COUNT;
			// For example, level index 1 and race 3 read slot LEVEL_CARRER_RACES_COUNT + 3.
			bool raceWon = Configuration.Data.CarrerRacesWin[levelIndex * LEVEL_CARRER_RACES_COUNT + _index];
			
			// The row is the level index and the column is the race index, so _index must be below
			// 8.
			int[,] rivalCarsByLevel = new int[,] { { 0, 1, 2, 2, 0, 1, 4, 1 }, { 1, 4, 5, 4, 6, 5, 7, 8 }, { 7, 8, 9, 10, 11, 12, 13, 14 }, { 10, 11, 12, 13, 14, 15, 16, 17 }, 
				{ 14, 13, 15, 16, 14, 16, 18, 19 }, { 18, 19, 20, 22, 27, 25, 23, 24 }, { 21, 24, 23, 25, 26, 24, 27, 28 }, { 26, 27, 28, 30, 31, 32, 35, 37 },
				{ 32, 33, 34, 35, 37, 34, 32, 35 }, { 32, 34, 35, 33, 31, 35, 34, 37 }, { 33, 35, 34, 32, 37, 33, 35, 34 }, { 32, 34, 35, 34, 33, 37, 32, 34 },
				{ 34, 33, 34, 33, 37, 32, 35, 33 }, { 34, 33, 35, 32, 30, 33, 34, 37 }, { 30, 32, 34, 33, 37, 32, 34, 35 }, { 33, 32, 30, 35, 34, 32, 33, 37 },
				{ 33, 31, 30, 33, 34, 31, 34, 35 }, { 30, 32, 30, 34, 37, 33, 32, 37 }, { 33, 31, 30, 33, 34, 37, 34, 33 }, { 30, 32, 30, 37, 32, 33, 35, 33 },
				{ 30, 32, 30, 33, 34, 37, 34, 33 } };
			rivalCarId = rivalCarsByLevel[levelIndex, _index];
			bool lastRace = (_index + 1 != LEVEL_CARRER_RACES_COUNT ? false : true);
			float powerRange = maxPower - minPower;
			float powerFactor = 0.8f;
			if (levelIndex > 4)
			{
				// Equals (13 − levelIndex) × 0.1: index 5 gives 0.8, index 8 gives 0.5, and index
				// 13 gives 0.
				powerFactor = (11 - levelIndex + 2) * 0.1f;
			}
			// Dividing by the races left makes power rise toward the end: a range of 100, factor
			// 0.8 and 4 races left give 20, while the last race gives 80.
			int extraPower = Mathf.FloorToInt(powerRange * powerFactor / (LEVEL_CARRER_RACES_COUNT - _index));
			rivalPower = minPower + extraPower;
			// Race index 7 gives {0,0,0,7,2,7}.
			rivalUpgrades = new int[] { 0, 0, 0, _index, (_index > 5 ? _index - 5 : 0), _index };
			distanceType = RaceDistanceTypeE.HalfMile;
			if (_index == 1 || _index == 5)
			{
				distanceType = RaceDistanceTypeE.QuarterMile;
			}
			// Power level 2 and index 3 give 3750; a won race halves this to 1875, and an unwon
			// last race doubles it.
			prize = 1500 * _powerLevel + _index * 250;
			if (raceWon)
			{
				prize /= 2f;
			}
			if (lastRace && !raceWon)
			{
				prize *= 2f;
			}
		}
		else if (_mode == RaceModeTypeE.Quick)
		{
			if (_necessary_car_id == -1)
			{
				System.Collections.Generic.List<int> candidates = new System.Collections.Generic.List<int>();
				int lowerLevel = levelIndex;
				if (lowerLevel > 0)
				{
					lowerLevel--;
				}
				// The lower bound is the minimum of the level below; from level index 7 up, it
				// stays at entry 10.
				int lowerPower = LevelPower[(lowerLevel <= 5 ? lowerLevel * 2 : 10)];
				for (int i = 0; i < length; i++)
				{
					int power = CarsData[i].Power;
					if (power >= lowerPower && power <= maxPower)
					{
						candidates.Add(i);
					}
				}
				// Random.Range's upper bound is exclusive; if no car fits the band, indexing the
				// empty list throws.
				rivalCarId = candidates[UnityEngine.Random.Range(0, candidates.Count)];
			}
			else
			{
				rivalCarId = _necessary_car_id;
			}
			// Applies to both random and requested ids.
			if (rivalCarId == 36)
			{
				rivalCarId = 37;
			}
			int extraPower = 0;
			float powerRange = maxPower - minPower;
			// With a range of 120, Low adds 20 and no upgrades, Medium adds 30 and Hard adds 40.
			if (_difficulty == RaceDifficultyTypeE.Low)
			{
				extraPower = Mathf.FloorToInt(powerRange / 6f);
			}
			else if (_difficulty == RaceDifficultyTypeE.Medium)
			{
				extraPower = Mathf.FloorToInt(powerRange / 4f);
				rivalUpgrades = new int[] { 0, 0, 0, 2, 1, 2 };
			}
			else if (_difficulty == RaceDifficultyTypeE.Hard)
			{
				extraPower = Mathf.FloorToInt(powerRange / 3f);
				rivalUpgrades = new int[] { 0, 0, 0, 4, 2, 4 };
			}
			rivalPower = minPower + extraPower;
			// In Quick mode, _index chooses the distance, not a race position.
			distanceType = (RaceDistanceTypeE)_index;
			// Depends on the enum's numeric value; a value of 1 at power level 3 gives 3900.
			prize = 650 * ((int)_difficulty + 1) * _powerLevel;
			result.DifficultyType = _difficulty;
		}
		result.Index = _index;
		result.RivalCarId = rivalCarId;
		result.RivalCarName = Configuration.CarsDB.CarsData[rivalCarId].Name;
		result.RivalCarPower = rivalPower;
		result.RivalUpgradesLevels = rivalUpgrades;
		result.DistanceType = distanceType;

		// The prize is stored in thousands, so 3750 becomes 3.75.
		result.PrizeCost = prize/1000f;

		return result;
	}
}
