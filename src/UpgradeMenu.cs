/*
 * Shows the upgrade menu, where all point buttons share one handler that opens the upgrade screen
 * for the pressed part.
 */
using UnityEngine;

class UpgradeMenu : Menu
{
  public UpgradeMenu()
  {
    PointsHandles = new DelegateVoidNoParams[PointsCount];
    for (int i = 0; i < PointsCount; i++)
      PointsHandles[i] = new DelegateVoidNoParams(UpgradePointHandle);

    PointsButtons = new string[6] { "car_engine", "turbo", "transmission", "nos", "weight_down", "car_wheel" };
    PointsShifts = new bool[6] { true, true, true, true, true, true };

    Parent = new GarageMenu();
  }

  void UpgradePointHandle() 
  { 
    // CurrentPush is cast to UpgradeCarPartsE, so the button order above must line up with that
    // enum.
    new UpgradePatternMenu((UpgradeCarPartsE)CreateMenu.CurrentPush).Build();
    StaticCarsController.ShowCarFeaturesText = false;
    StaticCarsController.ShowCarUpgradePart(true, (UpgradeCarPartsE)CreateMenu.CurrentPush);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
  }
}
