/*
 * The menu under the race results: the same race again, the next race of the same mode (the next
 * career race of the level, or the next quick-race distance), or quit to the garage, where
 * Configuration.AfterRaceCheck applies the result.
 */
using System;
using UnityEngine;

class AfterRaceMenu : InRaceMenu
{
    public AfterRaceMenu()
    {
        PointsHandles = new DelegateVoidNoParams[] { RestartPoint, NextRacePoint, QuitPoint };
        PointsButtons = new string[] { "restart", "right", "quit" };
        PointsShifts = new bool[] { false, false, false };
    }

    /// <summary>
    /// After the last race of the mode comes the first; a quick race gets a new rival.
    /// </summary>
    private void NextRacePoint()
    {
        BeforeRaceInfoStruct before = StaticRaceController.BeforeRaceData;
        int count = before.Mode == RaceModeTypeE.Career ? Configuration.LEVEL_CARRER_RACES_COUNT : Enum.GetNames(typeof(RaceDistanceTypeE)).Length;
        int index = (before.Index + 1) % count;

        RaceData next = StaticRaceController.CalculateNextRaceInfo(before.Mode, index, before.PowerLevel, before.DifficultyType, -1);

        StaticRaceController.BeforeRaceData.Index = next.Index;
        StaticRaceController.BeforeRaceData.Number = before.Number + 1;
        StaticRaceController.BeforeRaceData.RivalCarId = next.RivalCarId;

        RestartPoint();
    }
}
