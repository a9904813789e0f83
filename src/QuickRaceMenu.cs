/*
 * The quick races of the car's power level, in a RectanglesWindow: a row for each difficulty, a
 * column for each distance. A cell starts its race as the race menu's tutorial point does: the race
 * data, the loading screen, the save, then scene 2.
 */
using System;
using UnityEngine;

class QuickRaceMenu : Menu
{
    /// <summary>
    /// The races, cell by cell.
    /// </summary>
    private RaceData[] Races;

    private int PowerLevel;

    public QuickRaceMenu()
    {
        PointsHandles = new DelegateVoidNoParams[0];
        PointsButtons = new string[0];
        PointsShifts = new bool[0];

        Parent = new RaceMenu();

        BuildWindow();
    }

    private void BuildWindow()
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

    private void RaceCellHandler(int _cell)
    {
        RaceData race = Races[_cell];

        StaticRaceController.BeforeRaceData.PowerLevel = PowerLevel;
        StaticRaceController.BeforeRaceData.Index = race.Index;
        StaticRaceController.BeforeRaceData.Number = _cell;
        StaticRaceController.BeforeRaceData.RivalCarId = race.RivalCarId;
        StaticRaceController.BeforeRaceData.DifficultyType = race.DifficultyType;

        CreateMenu.Destroy();
        new LoadingScreen().Build();

        HistoryController.Save();

        Configuration.LoadLevel(2);
    }

    public override void BackButtonHandler()
    {
        base.BackButtonHandler();
        StaticWindowController.DestroyWindow();
        StaticCarsController.VisibleCar(true);
    }
}
