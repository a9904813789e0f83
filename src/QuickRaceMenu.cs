/*
 * The quick races of the car's power level, in a RectanglesWindow: a row for each difficulty, a
 * column for each distance. A cell starts its race as a career cell does.
 */
using System;
using UnityEngine;

class QuickRaceMenu : CareerMenu
{
    protected override void BuildWindow()
    {
        PowerLevel = StaticCarsController.UserCurrentCar.PowerLevel;

        string[] distances = Configuration.LangStruct.DistanceType;
        string[] difficulties = Configuration.LangStruct.DifficultyLevels;
        int count = distances.Length * difficulties.Length;
        Races = new RaceData[count];
        string[] cells = new string[count];
        byte[,] matrix = new byte[difficulties.Length, distances.Length];
        for (int i = 0; i < count; i++)
        {
            int distance = i % distances.Length, difficulty = i / distances.Length;
            matrix[difficulty, distance] = (byte)i;
            Races[i] = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, distance, PowerLevel, (RaceDifficultyTypeE)difficulty, -1);
            cells[i] = String.Format("{0}\n{1}\n{2}", difficulties[difficulty], distances[distance], ReturnFormat.Money(Races[i].PrizeCost));
        }

        // The level as the garage shows it.
        new RectanglesWindow(String.Format(Dict["QuickRaceLevel"], PowerLevel - 1), matrix, cells, RectangleWindowType.QiuckRacesWindow, RaceCellHandler).Build();
    }
}
