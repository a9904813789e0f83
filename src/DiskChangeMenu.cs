/*
 * Runs the wheel-disk tuning screen on top of the shared disk interface controller. The
 * constructor defines five disk groups, registers four callbacks, and seeds the controller with
 * the car's stock wheel data and any disk saved for this car. Disk and tire choices are shown on
 * the car as soon as they are made. A purchase takes two steps: BuyHandler stores the chosen wheel
 * data and price in fields and opens a confirmation window, then BuyConfirmation charges through
 * Configuration and either reports lack of money or unloads back to visual tuning.
 */
using UnityEngine;

class DiskChangeMenu : Menu
{
  DiskInterfaceController DiskControl;
  CurrentCarInfo UserCar;

  BodyKitsController KitsControl;

  int BoughtDiskIndex;
  DefWheelData BuyedDisk;
  float BuyCost;

  public DiskChangeMenu()
  {
    // The single point button starts as the camera toggle. CameraPoint and CancelCameraPoint put
    // each other into this slot, so the same button enters and leaves free look. The cancel
    // handler restores the original label from PointsButtons and PointsStrings.
    PointsHandles = new DelegateVoidNoParams[1] { new DelegateVoidNoParams(CameraPoint) };
    PointsButtons = new string[1] { "camera" };
    PointsShifts = new bool[1];

    UserCar = StaticCarsController.UserCurrentCar;
    KitsControl = StaticCarsController.UserCurrentCar.KitsControl;

    // Within each group the last constructor argument repeats the group's position in this array
    // (0 to 4). The disks are listed in ascending order of their second argument.
    DiskGroup[] AvailableGroups = new DiskGroup[5] {
      new DiskGroup("Shtamp",  new DiskInfo[5]{
        new DiskInfo("Shtamp K1", 2.5f, 25, 0), 
        new DiskInfo("Shtamp K2", 3.9f, 23, 0),
        new DiskInfo("Shtamp K3", 5.5f, 24, 0),
        new DiskInfo("Shtamp K4", 7.3f, 26, 0),
        new DiskInfo("Shtamp K5", 8.7f, 27, 0)
      }),

      new DiskGroup("Space", new DiskInfo[6]{
        new DiskInfo("Space K1", 4.2f, 22, 1), 
        new DiskInfo("Space K2", 6.7f, 6, 1),
        new DiskInfo("Space K3", 8.5f, 2, 1),
        new DiskInfo("Space K4", 10.3f, 8, 1),
        new DiskInfo("Space K5", 14.3f, 3, 1),
        new DiskInfo("Space K6", 17.7f, 16, 1)
      }),
                                                 
      new DiskGroup("Edge", new DiskInfo[6]{
        new DiskInfo("Edge K1", 6.3f, 9, 2), 
        new DiskInfo("Edge K2", 8.7f, 17, 2),
        new DiskInfo("Edge K3", 11.5f, 4, 2),
        new DiskInfo("Edge K4", 13.4f, 11, 2),
        new DiskInfo("Edge K5", 18.2f, 14, 2),
        new DiskInfo("Edge K6", 22.4f, 13, 2)
      }),

      new DiskGroup("Energy",  new DiskInfo[6]{
        new DiskInfo("Energy K1", 5.5f, 12, 3), 
        new DiskInfo("Energy K2", 8.3f, 15, 3),
        new DiskInfo("Energy K3", 11.4f, 19, 3),
        new DiskInfo("Energy K4", 15.7f, 28, 3),
        new DiskInfo("Energy K5", 19.3f, 21, 3),
        new DiskInfo("Energy K6", 24.8f, 10, 3)
      }),

      new DiskGroup("Midnight", new DiskInfo[5]{
        new DiskInfo("Midnight K1", 17.7f, 1, 4), 
        new DiskInfo("Midnight K2", 22.5f, 20, 4),
        new DiskInfo("Midnight K3", 29.6f, 5, 4),
        new DiskInfo("Midnight K4", 36.9f, 18, 4),
        new DiskInfo("Midnight K5", 42.1f, 7, 4)
      })
    };

    Parent = new VisualTuningMenu();

    DiskControl = InterfaceC.DiskControl;
    DiskControl.SetSystemLabels(new string[] { Dict["DiskStock"], Dict["DiskAll"] });

    // BuyHandler receives a code where -1 means the current choice is already owned. Any other
    // code starts a purchase.
    DiskControl.Init(AvailableGroups, ChangeDiskHandler, ChangeTireRadius, BuyHandler);
    LanguageStruct lang = Configuration.LangStruct;
    DiskControl.SetTopLabelsAndButtons(lang.DiskInterfaceLabels, lang.DiskInterfaceButtons);

    DefWheelData def_data = UserCar.Info.DWheelData;
    DefWheelData bought_data = null;
    // CheckDisks returns -1 when no bought disk is stored under this car's name. Any other value
    // is an index for GetDisks.
    BoughtDiskIndex = Configuration.CheckDisks(UserCar.Name);

    if (BoughtDiskIndex != -1)
    {
      DefWheelData loaded_data = Configuration.GetDisks(BoughtDiskIndex);
      // A new DefWheelData is built from the saved profile and disk id, with 0 as its first
      // argument.
      bought_data = new DefWheelData(0, loaded_data.Profile, loaded_data.DiskID);
    }
    else
      bought_data = def_data;

    DiskControl.SetDefaultInfo(bought_data, def_data);

    CreateMenu.ChangeCameraPosition(5);
  }

  void ChangeDiskHandler(int _disk_id) { UserCar.ChangeDisk(_disk_id); }
  void ChangeTireRadius(int _type) { UserCar.ChangeTire(_type); }

  void BuyHandler(int _code)
  {
    if (_code == -1)
    {
      DelegateVoidOneBool pTextHandle = (_button) => { DiskControl.VisibleRoot(true); };

      DiskControl.VisibleRoot(false);
      new TextWindow(Dict["DiskAlready"], pTextHandle).Build();
    }
    else
    {
      DefWheelData bought = DiskControl.GetCurrentWheelData();
      DiskInfo info_disk = DiskControl.GetDiskInfo(bought.DiskID);
      string message = string.Format(Dict["DiskConfirmationBuy"], ReturnFormat.Money(info_disk.Price));

      DiskControl.VisibleRoot(false);
      new ConfirmationWindow(message, BuyConfirmation).Build();

      // These are kept in fields because BuyConfirmation only receives a bool and must know what
      // to charge and for which wheel data.
      BuyedDisk = bought;
      BuyCost = info_disk.Price;
    }
  }

  void BuyConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      // BuyDisk returns 0 when the purchase is refused for lack of money. Any other value counts
      // as success.
      int result = Configuration.BuyDisk(BuyedDisk, BuyCost);
      if (result == 0)
      {
        DelegateVoidOneBool pTextHandle = (_button) => { DiskControl.VisibleRoot(true); };
        DiskControl.VisibleRoot(false);
        new TextWindow(Dict["DiskNotEnoughMoney"], pTextHandle).Build();
      }
      else
      {
        // On success the controller is unloaded before the notice appears, and dismissing the
        // notice opens a new visual tuning menu.
        DelegateVoidOneBool pTextHandle = (_button) => { new VisualTuningMenu().Build(); };
        DiskControl.Unload();
        new TextWindow(Dict["DiskSuccessfulBuy"], pTextHandle).Build();
      }
    }
    else
      DiskControl.VisibleRoot(true);
  }

  void CameraPoint()
  {
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[0] = new DelegateVoidNoParams(CancelCameraPoint);
    DiskControl.VisibleRoot(false);
  }
  void CancelCameraPoint()
  {
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    // Leaving free look puts the camera back at the position the disk controller reports.
    StaticCarsController.LookAround(false, DiskControl.CurrentCameraPos);
    StaticCarsController.ShowCarInfoRects(false);
    PointsHandles[0] = new DelegateVoidNoParams(CameraPoint);
    DiskControl.VisibleRoot(true);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
    StaticCarsController.InstallUserKitAndSpoilers(false);
    DiskControl.Unload();
  }
}
