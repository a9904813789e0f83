/*
 * Runs the neon tuning screen around the shared neon interface controller. It registers eleven
 * neon types, callbacks that apply type, color and flicker to the car at once, and the neon
 * already saved for this car. Buying and removal each split into a handler that opens a window and
 * a confirmation callback that acts on the answer. A confirmed removal deletes and saves at once,
 * while a confirmed purchase charges through Configuration and reports either success or lack of
 * money.
 */
using UnityEngine;
using System;

class NeonChangeMenu : Menu
{
  NeonInterfaceController NeonControl;
  CurrentCarInfo UserCar;

  BodyKitsController KitsControl;

  NeonInfo BuyedNeon;

  public NeonChangeMenu()
  {
    PointsHandles = new DelegateVoidNoParams[1] { new DelegateVoidNoParams(CameraPoint) };
    PointsButtons = new string[1] { "camera" };
    PointsShifts = new bool[1];

    UserCar = StaticCarsController.UserCurrentCar;
    KitsControl = StaticCarsController.UserCurrentCar.KitsControl;

    string PatternStr = Dict["NeonPattern"];
    // NameWrap fills the localized pattern with a number, so entries 2 to 11 are named with the
    // numbers 1 to 10.
    Func<int, string> NameWrap = (int _number) => { return string.Format(PatternStr, _number); };

    // The second constructor argument runs from 1 to 11 in array order. Only the first entry takes
    // its own localized name.
    NeonInfo[] AvailibleNeons = new NeonInfo[11]
    {
      new NeonInfo(Dict["NeonNormal"], 1, 2.5f),

      new NeonInfo(NameWrap(1), 2, 3.1f),     new NeonInfo(NameWrap(2), 3, 3.9f),
      new NeonInfo(NameWrap(3), 4, 4.4f),     new NeonInfo(NameWrap(4), 5, 5.5f),
      new NeonInfo(NameWrap(5), 6, 5.9f),     new NeonInfo(NameWrap(6), 7, 6.3f),
      new NeonInfo(NameWrap(7), 8, 8.4f),     new NeonInfo(NameWrap(8), 9, 9.2f),
      new NeonInfo(NameWrap(9), 10, 10.8f),   new NeonInfo(NameWrap(10), 11, 14.7f)
    };

    Parent = new VisualTuningMenu();

    NeonControl = InterfaceC.NeonControl;
    NeonControl.SetSystemLabels(new string[] {Dict["NeonFlickSeconds"],Dict["NeonDisableFlick"],Dict["NeonEnableFlick"],Dict["NeonWithout"]});

    LanguageStruct lang = Configuration.LangStruct;

    NeonControl.SetTopLabelsAndButtons(lang.NeonInterfaceLabels, lang.NeonInterfaceButtons);

    NeonControl.Init(AvailibleNeons, ChangeNeonHandler, ChangeNeonColorHandler, ChangNeonFlickerHandler, BuyHandler, RemoveHandler);

    NeonInfo loaded_neon = null;
    // -1 means no neon is saved for this car, and SetDefaultInfo then receives null.
    int index = Configuration.CheckNeon(UserCar.Name);

    if (index != -1)
      loaded_neon = Configuration.GetNeons(index);

    NeonControl.SetDefaultInfo(loaded_neon);

    CreateMenu.ChangeCameraPosition(2);
  }

  void ChangeNeonHandler(int _neon_id) { UserCar.ChangeNeonType(_neon_id); }
  void ChangNeonFlickerHandler(float _flicker) { UserCar.SetNeonFlicker(_flicker); }
  void ChangeNeonColorHandler(Color _color) { UserCar.SetNeonColor(_color); }

  void RemoveHandler()
  {
    string message = Dict["NeonConfirmationRemove"];

    NeonControl.VisibleRoot(false);
    new ConfirmationWindow(message, RemoveConfirmation).Build();
  }

  void RemoveConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      // The removal is written to storage immediately, before the result notice is shown.
      Configuration.RemoveNeon(UserCar.Name);
      Configuration.SaveData();

      DelegateVoidOneBool pTextHandle = (_button) => 
      {
        // Dismissing the notice opens visual tuning and then calls InstallNeon on the car.
        new VisualTuningMenu().Build();
        UserCar.InstallNeon();
      };

      NeonControl.Unload();
      new TextWindow(Dict["NeonSuccessfulRemove"], pTextHandle).Build();
    }
    else
      NeonControl.VisibleRoot(true);
  }

  void BuyHandler(int _code)
  {
    if (_code == -1)
    {
      DelegateVoidOneBool pTextHandle = (_button) => { NeonControl.VisibleRoot(true); };

      NeonControl.VisibleRoot(false);
      new TextWindow(Dict["NeonAlready"], pTextHandle).Build();
    }
    else
    {
      // The chosen neon comes from the controller and is kept in BuyedNeon because BuyConfirmation
      // only receives a bool.
      NeonInfo info = NeonControl.BoughtNeon;
      string message = string.Format(Dict["NeonConfirmationBuy"], ReturnFormat.Money(info.Price));

      NeonControl.VisibleRoot(false);
      new ConfirmationWindow(message, BuyConfirmation).Build();

      BuyedNeon = info;
    }
  }

  void BuyConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      // The price charged is the stored neon's own Price. A result of 0 means the purchase was
      // refused for lack of money.
      int result = Configuration.BuyNeon(BuyedNeon, BuyedNeon.Price);
      if (result == 0)
      {
        DelegateVoidOneBool pTextHandle = (_button) => { NeonControl.VisibleRoot(true); };
        NeonControl.VisibleRoot(false);
        new TextWindow(Dict["NeonNotEnoughMoney"], pTextHandle).Build();
      }
      else
      {
        // Unlike removal, dismissing the success notice opens the garage menu and ends free look.
        DelegateVoidOneBool pTextHandle = (_button) => { new GarageMenu().Build(); StaticCarsController.LookAround(false); };
        NeonControl.Unload();
        new TextWindow(Dict["NeonSuccessfulBuy"], pTextHandle).Build();
      }
    }
    else
      NeonControl.VisibleRoot(true);
  }

  void CameraPoint()
  {
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[0] = new DelegateVoidNoParams(CancelCameraPoint);
    NeonControl.VisibleRoot(false);
  }
  void CancelCameraPoint()
  {
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    StaticCarsController.LookAround(false, NeonControl.CurrentCameraPos);
    StaticCarsController.ShowCarInfoRects(false);
    PointsHandles[0] = new DelegateVoidNoParams(CameraPoint);
    NeonControl.VisibleRoot(true);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
    // InstallNeon runs before the controller unloads when leaving the screen.
    UserCar.InstallNeon();
    NeonControl.Unload();
  }
}
