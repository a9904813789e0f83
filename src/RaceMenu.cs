/*
 * Shows the race type choices. Career and quick races share one handler that records the chosen
 * mode and opens that mode's menu. The tutorial point fills in the race data itself, saves history
 * and loads the race scene behind a loading screen.
 */
using System;

using UnityEngine;

class RaceMenu : Menu
{
    public RaceMenu()
    {
        // The array is sized by PointsCount, which must be at least 3 for the three assignments
        // below.
        PointsHandles = new DelegateVoidNoParams[PointsCount];
        PointsButtons = new string[] { "races_career", "races_quick", "races_tutorial" };
        PointsShifts = new bool[] { true, true, false };

        for (int i = 0; i < 2; i++)
        {
            PointsHandles[i] = ChooseRaceTypePoint;
        }

        PointsHandles[2] = TutorialRacePoint;

        Parent = new MainMenu();
    }

    private void ChooseRaceTypePoint()
    {
        // The pressed point's index is cast straight to RaceModeTypeE, so the career and quick
        // buttons must stay in the enum's order.
        RaceModeTypeE t_mode = (RaceModeTypeE)CreateMenu.CurrentPush;
        StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct();
        StaticRaceController.BeforeRaceData.Mode = t_mode;

        if (t_mode == RaceModeTypeE.Quick)
        {
            new QuickRaceMenu().Build();
        }
        else
        {
            new CareerMenu().Build();
        }
        StaticCarsController.VisibleCar(false);
    }

    private void TutorialRacePoint()
    {
        StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct();
        StaticRaceController.BeforeRaceData.Mode = RaceModeTypeE.Quick;

        int t_powerLevel = StaticCarsController.UserCurrentCar.PowerLevel;

        // Asks for a low-difficulty quick race at the car's power level; only its index, rival and
        // difficulty are kept.
        RaceData t_nextRaceData = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, 1, t_powerLevel, RaceDifficultyTypeE.Low, -1);

        StaticRaceController.BeforeRaceData.PowerLevel = t_powerLevel;
        StaticRaceController.BeforeRaceData.Index = t_nextRaceData.Index;
        StaticRaceController.BeforeRaceData.Number = 0;
        StaticRaceController.BeforeRaceData.RivalCarId = t_nextRaceData.RivalCarId;
        StaticRaceController.BeforeRaceData.DifficultyType = t_nextRaceData.DifficultyType;
        StaticRaceController.BeforeRaceData.Tutorial = true;

        StaticRaceController.BeforeRaceData.BeforeTutorialCarId = Configuration.CurrentPlayerCar + 1;
        CreateMenu.Destroy();
        new LoadingScreen().Build();

        // Saving comes after the race data is filled and before level 2 is loaded.
        HistoryController.Save();
		
        Configuration.LoadLevel(2);
    }

    override public void BackButtonHandler()
    {
        base.BackButtonHandler();
    }
}
