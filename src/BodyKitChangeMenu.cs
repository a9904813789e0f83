/*
 * Body-kit page of the visual tuning. The kit list of GarageInterfaceController shows the factory
 * body and the car's tuning kits with their prices; a row chosen there goes onto the car through
 * the car's BodyKitsController. Buy asks first (the factory body with its own warning) and then
 * answers with what Configuration.BuyKit returns: -1 installed, 0 not enough money, 3 already
 * installed. Back puts the car's saved kit back on.
 */
using UnityEngine;

class BodyKitChangeMenu : Menu
{
  CurrentCarInfo UserCar;

  BodyKitsController KitsControl;

  int SelectedKit;

  public BodyKitChangeMenu()
  {
    PointsHandles = new DelegateVoidNoParams[2] { new DelegateVoidNoParams(CameraPoint), new DelegateVoidNoParams(BuyPoint) };
    PointsButtons = new string[2] { "camera", "shop" };
    PointsShifts = new bool[2];

    UserCar = StaticCarsController.UserCurrentCar;
    KitsControl = StaticCarsController.UserCurrentCar.KitsControl;

    Parent = new VisualTuningMenu();

    // Until a row is chosen, buying means the kit already on the car.
    SelectedKit = Configuration.GetKit(Configuration.CheckKit(UserCar.Name));

    int kits_count = UserCar.Info.KitsCount;
    string[] kits = new string[kits_count + 1];
    kits[0] = string.Format(Dict["BaseKit"], ReturnFormat.Money(KitPrice(0)));
    for (int i = 1; i <= kits_count; i++)
      kits[i] = string.Format(Dict["BodyKit"], i, ReturnFormat.Money(KitPrice(i)));

    string installed = SelectedKit == 0 ? Dict["BodyKitsFactoryInstall"] : string.Format(Dict["BodyKitsTuningInstall"], SelectedKit);

    InterfaceC.SetBodyKitsInfoLabels(new string[] {
      Dict["BodyKitsTitle"],
      Dict["BodyKitsText"],
      Dict["BodyKitsNowInstall"],
      installed,
      Dict["AvailableTuningKits"]
    });
    InterfaceC.SetKitsList(kits, ChangeKitHandler);
    InterfaceC.VisibleBodyKits(true);
  }

  float KitPrice(int _kit) { return UserCar.Price * 0.1f * _kit; }

  void ChangeKitHandler(int _kit)
  {
    SelectedKit = _kit;
    KitsControl.ChangeKit(_kit);
  }

  void BuyPoint()
  {
    CancelCameraPoint();

    string message;
    if (SelectedKit == 0)
      message = Dict["DoYouBaseKit"];
    else
      message = string.Format(Dict["DoYouBodyKit"], SelectedKit, ReturnFormat.Money(KitPrice(SelectedKit)));

    InterfaceC.VisibleBodyKits(false);
    new ConfirmationWindow(message, BuyConfirmation).Build();
  }

  void BuyConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      int result = Configuration.BuyKit(SelectedKit, KitPrice(SelectedKit));
      if (result == -1)
      {
        DelegateVoidOneBool pTextHandle = (_button) => { new VisualTuningMenu().Build(); };
        InterfaceC.DisabledSelectedKits();
        StaticCarsController.ChangeCar(0);
        new TextWindow(Dict["SuccessBodyKit"], pTextHandle).Build();
      }
      else
      {
        DelegateVoidOneBool pTextHandle = (_button) => { InterfaceC.VisibleBodyKits(true); };
        new TextWindow(Dict[result == 0 ? "NotMoneyBodyKit" : "AlreadyBodyKit"], pTextHandle).Build();
      }
    }
    else
      InterfaceC.VisibleBodyKits(true);
  }

  void CameraPoint()
  {
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[0] = new DelegateVoidNoParams(CancelCameraPoint);
    InterfaceC.VisibleBodyKits(false);
  }
  void CancelCameraPoint()
  {
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    StaticCarsController.LookAround(false, 1);
    StaticCarsController.ShowCarInfoRects(false);
    PointsHandles[0] = new DelegateVoidNoParams(CameraPoint);
    InterfaceC.VisibleBodyKits(true);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
    InterfaceC.DisabledSelectedKits();
    InterfaceC.VisibleBodyKits(false);
    StaticCarsController.InstallUserKitAndSpoilers(false);
  }
}
