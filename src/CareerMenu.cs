/*
 * The career races of the car's power level, in a RectanglesWindow (won ones in green). A cell
 * starts its race as the race menu's tutorial point does: the race data, the loading screen, the
 * save, then scene 2.
 */
using System;
using UnityEngine;

class CareerMenu : Menu
{
    /// <summary>
    /// The races, cell by cell.
    /// </summary>
    protected RaceData[] Races;

    protected int PowerLevel;

    public CareerMenu()
    {
        PointsHandles = new DelegateVoidNoParams[0];
        PointsButtons = new string[0];
        PointsShifts = new bool[0];

        Parent = new RaceMenu();

        BuildWindow();
    }

    protected virtual void BuildWindow()
    {
        PowerLevel = StaticCarsController.UserCurrentCar.PowerLevel;

        int count = Configuration.LEVEL_CARRER_RACES_COUNT;
        Races = new RaceData[count];
        string[] cells = new string[count];
        for (int i = 0; i < count; i++)
        {
            Races[i] = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Career, i, PowerLevel);
            cells[i] = String.Format("{0}. {1}\n{2}\n{3}", i + 1, Races[i].RivalCarName,
                                     Configuration.LangStruct.DistanceType[(int)Races[i].DistanceType], ReturnFormat.Money(Races[i].PrizeCost));
        }

        // Two rows of four.
        byte[,] matrix = new byte[,] { { 0, 1, 2, 3 }, { 4, 5, 6, 7 } };

        // The level as the garage shows it.
        new RectanglesWindow(String.Format(Dict["CareerLevel"], PowerLevel - 1), matrix, cells, RectangleWindowType.CarrerRacesWindow, RaceCellHandler).Build();
    }

    protected void RaceCellHandler(int _cell)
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
