/*
 * Runs the suspension tuning screen. It loads the car's limits and any saved suspension into the
 * shared suspension controller and applies distance and mass point to the car as they change. A
 * modification sells for a fixed price of 3% of the car info price. Both buying and resetting to
 * stock pass through a confirmation window first. A reset stays on this screen and clears the
 * controller's old state, while a purchase unloads the controller, reinstalls the user suspensions
 * and returns to visual tuning when the notice closes.
 */
using UnityEngine;

class SuspensionChangeMenu : Menu
{
  SuspensionInterface SuspensionControl;
  CurrentCarInfo UserCar;

  BodyKitsController KitsControl;

  float ModificationPrice;

  public SuspensionChangeMenu()
  {
    PointsHandles = new DelegateVoidNoParams[1] { new DelegateVoidNoParams(CameraPoint) };
    PointsButtons = new string[1] { "camera" };
    PointsShifts = new bool[1];

    UserCar = StaticCarsController.UserCurrentCar;
    // The price is fixed for the whole screen: a car priced 20000 gives 600. That amount is shown
    // in the price label and charged on purchase, whatever values are chosen.
    ModificationPrice = UserCar.Info.Price * 0.03f;

    string carName = UserCar.Name;

    Parent = new VisualTuningMenu();

    SuspensionControl = InterfaceC.SuspensionControl;
    SuspensionLimits limits = UserCar.Info.SuspLimits;

    SuspensionInfo current_suspensions = null;
    int index = Configuration.CheckSuspension(carName);
    // -1 means nothing is saved, so Init receives null.
    if (index != -1)
      current_suspensions = Configuration.GetSuspensions(index);

    LanguageStruct lang = Configuration.LangStruct;
    SuspensionControl.SetSystemLabels(new string[]{
      Dict["SuspensionDistanceSM"],
      Dict["SuspensionInfoPattern"],
      Dict["SuspensionInfoStock"]
    });

    SuspensionControl.SetTopLabelsAndButtons(lang.SuspensionInterfaceLabels, lang.SuspensionInterfaceButtons);
    // BuyHandler gets -1 when the current setup is already owned.
    SuspensionControl.Init(current_suspensions, limits, BuyHandler, StockHandler, ChangeSuspensionHandler);
    SuspensionControl.SetPriceLabel(ReturnFormat.Money(ModificationPrice));

    CreateMenu.ChangeCameraPosition(8);
  }
  void ChangeSuspensionHandler(float _dist, float _mass_point)
  {
    UserCar.SetSuspensionDistance(_dist);
    UserCar.SetSuspensionMassPoint(_mass_point);
  }

  void StockHandler()
  {
    string message = Dict["SuspensionConfirmationStock"];

    SuspensionControl.VisibleRoot(false);
    new ConfirmationWindow(message, StockConfirmation).Build();
  }

  void StockConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      // The stored data is removed and saved. The controller's percents, old suspension and
      // old-info labels are then cleared, so it no longer shows the removed setup.
      Configuration.RemoveSuspensions(UserCar.Name);
      Configuration.SaveData();
      SuspensionControl.VisibleRoot(true);

      SuspensionControl.NullPercents();
      SuspensionControl.OldSuspension = null;
      SuspensionControl.UpdateOldInfoLabels();
    }
    else
      SuspensionControl.VisibleRoot(true);
  }

  void BuyHandler(int _code)
  {
    if (_code == -1)
    {
      DelegateVoidOneBool pTextHandle = (_button) => { SuspensionControl.VisibleRoot(true); };

      SuspensionControl.VisibleRoot(false);
      new TextWindow(Dict["SuspensionAlready"], pTextHandle).Build();
    }
    else
    {
      string message = string.Format(Dict["SuspensionConfirmationBuy"], ReturnFormat.Money(ModificationPrice));

      SuspensionControl.VisibleRoot(false);
      new ConfirmationWindow(message, BuyConfirmation).Build();
    }
  }

  void BuyConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      SuspensionInfo bought_info = SuspensionControl.BoughtSuspension;
      // 0 means the purchase was refused for lack of money. Any other value is success.
      int result = Configuration.BuySuspension(bought_info, ModificationPrice);

      if (result == 0)
      {
        DelegateVoidOneBool pTextHandle = (_button) => { SuspensionControl.VisibleRoot(true); };
        SuspensionControl.VisibleRoot(false);
        new TextWindow(Dict["SuspensionNotEnoughMoney"], pTextHandle).Build();
      }
      else
      {
        DelegateVoidOneBool pTextHandle = (_button) => { new VisualTuningMenu().Build(); };
        SuspensionControl.Unload();

        StaticCarsController.InstallUserSuspensions();

        new TextWindow(Dict["SuspensionSuccessfulBuy"], pTextHandle).Build();
      }
    }
    else
      SuspensionControl.VisibleRoot(true);
  }

  void CameraPoint()
  {
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[0] = new DelegateVoidNoParams(CancelCameraPoint);
    SuspensionControl.VisibleRoot(false);
  }
  void CancelCameraPoint()
  {
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    StaticCarsController.LookAround(false, SuspensionControl.CurrentCameraPos);
    StaticCarsController.ShowCarInfoRects(false);
    PointsHandles[0] = new DelegateVoidNoParams(CameraPoint);
    SuspensionControl.VisibleRoot(true);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);

    SuspensionControl.Unload();
    // Leaving the screen also calls InstallUserSuspensions after unloading, just as a successful
    // purchase does.
    StaticCarsController.InstallUserSuspensions();
  }
}
