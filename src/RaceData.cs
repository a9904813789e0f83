/*
 * Describes one generated race: its rival, power, upgrades, distance and prize.
 * StaticRaceController.CalculateNextRaceInfo fills it.
 */
using System;

public struct RaceData
{
	public int Index;

	public int RivalCarId;

	public int PowerLevel;

	/// <summary>
	/// The prize divided by 1000.
	/// </summary>
	public float PrizeCost;

	public string RivalCarName;

	public float RivalCarPower;

	public int[] RivalUpgradesLevels;

	public RaceDifficultyTypeE DifficultyType;

	public RaceDistanceTypeE DistanceType;

	public override string ToString()
	{
		string upgrades = string.Empty;
		// Needs at least six upgrade levels; {0,0,0,2,1,2} prints as "0,0,0,2,1,2".
		for (int i = 0; i < 6; i++)
		{
			upgrades += string.Concat(this.RivalUpgradesLevels[i], (i + 1 != 6 ? "," : string.Empty));
		}
		return string.Format("RivalCarName: {0} RivalCarPower: {1} RivalCarUpgradesLevels: {2} DistanceType: {3} PrizeCost: {4}", new object[] { this.RivalCarName, this.RivalCarPower, upgrades, this.DistanceType.ToString(), this.PrizeCost });
	}
}
