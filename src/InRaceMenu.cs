/*
 * The pause menu of the race (RaceController.PauseGame opens it with the time stopped): back to
 * the game, restart the race, or quit to the garage menu.
 */
using System;
using UnityEngine;

class InRaceMenu : Menu
{
    public InRaceMenu()
    {
        PointsHandles = new DelegateVoidNoParams[] { BackToGamePoint, RestartPoint, QuitPoint };
        PointsButtons = new string[] { "play", "restart", "quit" };
        PointsShifts = new bool[] { false, false, false };
    }

    /// <summary>
    /// The time and the engines run again and the dashboard comes back, as the settings have it.
    /// </summary>
    private void BackToGamePoint()
    {
        CreateMenu.Destroy();
        Time.timeScale = 1f;
        for (int i = 0; i < RaceController.CarControllers.Length; i++)
        {
            RaceController.CarControllers[i].SoundControl.EnableSoundFunc(true);
        }
        RaceInterfaceController interfaceControl = StaticRaceController.RaceControl.InterfaceControl;
        interfaceControl.HideInterface(true);
        if (Configuration.Data.PC_RaceInterfaceHide)
        {
            interfaceControl.HideDesktopInterface();
        }
    }

    /// <summary>
    /// The same race again.
    /// </summary>
    protected void RestartPoint()
    {
        RaceController.QuitAfterRace();
        RaceController.AfterRestart = true;
        new LoadingScreen().Build();

        HistoryController.Save();

        Configuration.LoadLevel(2);
    }

    protected void QuitPoint()
    {
        RaceController.QuitAfterRace();
        new LoadingScreen().Build();

        HistoryController.Save();

        Configuration.LoadLevel(1);
    }
}
