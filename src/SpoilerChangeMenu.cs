/*
 * Spoiler page of the visual tuning. SpoilersInterfaceController shows the groups, the list and the
 * length and height sliders; this menu gives it the spoilers and its handlers: the chosen spoiler
 * and its sizes go onto the car through the car's BodyKitsController, buy and sell ask first and
 * then go through Configuration.BuySpoiler and Configuration.RemoveSpoilers. The old spoiler is sold
 * back for half its price. Back puts the car's saved spoiler back on.
 */
using UnityEngine;

/// <summary>
/// Everything is wired in the constructor: a fixed catalogue of three spoiler groups goes to
/// SpoilersInterfaceController with four handlers, the car's owned spoiler is marked if
/// Configuration.CheckSpoiler finds one, and the garage camera moves to position 2. Buying and
/// selling each take two steps. The handler keeps the spoiler or price in a field and hides the
/// controller's root, and the confirmation callback then reads that field. A declined confirmation
/// shows the root again, while a finished purchase or sale unloads the controller and lets its
/// message lead back to the hub. The camera button swaps its handler between look-around and
/// cancel.
/// </summary>
class SpoilerChangeMenu : Menu
{
  SpoilersInterfaceController SpoilersControl;
  CurrentCarInfo UserCar;

  BodyKitsController KitsControl;

  /// <summary>
  /// Set by BuyHandler as the confirmation window opens and read only by BuyConfirmation when the
  /// answer comes.
  /// </summary>
  SpoilerInfo BuyedSpoiler;
  /// <summary>
  /// Half the listed price of the owned spoiler, kept from SellHandler to SellConfirmation. For
  /// example, Sport S3 at 7.5 sells for 3.75, shown as "3 750$".
  /// </summary>
  float SellPrice;

  public SpoilerChangeMenu()
  {
    PointsHandles = new DelegateVoidNoParams[1] { new DelegateVoidNoParams(CameraPoint) };
    PointsButtons = new string[1] { "camera" };
    PointsShifts = new bool[1];

    UserCar = StaticCarsController.UserCurrentCar;
    KitsControl = StaticCarsController.UserCurrentCar.KitsControl;

    // ResId is the model's number (SpoilersModels/sp<ResId>), GroupID the group's index.
    SpoilerGroup[] AvailableGroups = new SpoilerGroup[3] {
      new SpoilerGroup("Street", new SpoilerInfo[5]{
        new SpoilerInfo("Street S1", 1.5f, 0, 0),
        new SpoilerInfo("Street S2", 2.2f, 1, 0),
        new SpoilerInfo("Street S3", 2.9f, 2, 0),
        new SpoilerInfo("Street S4", 3.6f, 3, 0),
        new SpoilerInfo("Street S5", 4.4f, 4, 0)
      }),

      new SpoilerGroup("Sport", new SpoilerInfo[5]{
        new SpoilerInfo("Sport S1", 5.2f, 5, 1),
        new SpoilerInfo("Sport S2", 6.3f, 6, 1),
        new SpoilerInfo("Sport S3", 7.5f, 7, 1),
        new SpoilerInfo("Sport S4", 8.8f, 8, 1),
        new SpoilerInfo("Sport S5", 10.2f, 9, 1)
      }),

      new SpoilerGroup("Racing", new SpoilerInfo[4]{
        new SpoilerInfo("Racing S1", 12.5f, 10, 2),
        new SpoilerInfo("Racing S2", 15.4f, 11, 2),
        new SpoilerInfo("Racing S3", 18.9f, 12, 2),
        new SpoilerInfo("Racing S4", 23.0f, 13, 2)
      })
    };

    Parent = new VisualTuningMenu();

    SpoilersControl = InterfaceC.SpoilersControl;
    SpoilersControl.SetSystemLabels(new string[] { Dict["WithoutSpoiler"], Dict["AllSpoilers"] });

    LanguageStruct lang = Configuration.LangStruct;
    SpoilersControl.SetTopLabelsAndButtons(lang.SpoilersInterfaceLabels, lang.SpoilersInterfaceButtons);

    SpoilersControl.Init(AvailableGroups, ChangeSpoilerHandler, ChangeSpoilerSizeHandler, BuyHandler, SellHandler);

    // -1 means the car has no saved spoiler, so nothing is marked as owned.
    int index = Configuration.CheckSpoiler(UserCar.Name);
    if (index != -1)
      SpoilersControl.SetBoughtSpoiler(Configuration.GetSpoilers(index), false);

    // BackButtonHandler returns the camera to position 1, the hub's view.
    CreateMenu.ChangeCameraPosition(2);
  }

  void ChangeSpoilerHandler(int _spoiler_id)
  {
    KitsControl.ChangeSpoiler(_spoiler_id);
    // The spoiler takes the material of the car's current body.
    KitsControl.ChangeSpoilerMaterial(UserCar.GetCurrentBody().renderer.material);
  }
  void ChangeSpoilerSizeHandler(int _length, int _height) { KitsControl.ChangeSpoilerScales(_length, _height); }

  void SellHandler()
  {
    // The price is looked up by the ResId of the owned spoiler, not the one selected in the list.
    SellPrice = SpoilersControl.GetSpoilerInfo(SpoilersControl.BoughtSpoiler.ResId).Price * 0.5f;
    string message = string.Format(Dict["SpoilerConfirmationSell"], ReturnFormat.Money(SellPrice));

    SpoilersControl.VisibleRoot(false);
    new ConfirmationWindow(message, SellConfirmation).Build();
  }

  void SellConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      Configuration.RemoveSpoilers(UserCar.Name);
      Configuration.SetMoney(SellPrice);

      // Runs when the success message closes: the hub is rebuilt and the car's saved kit and
      // spoilers are put back on.
      DelegateVoidOneBool pTextHandle = (_button) =>
      {
        new VisualTuningMenu().Build();
        StaticCarsController.InstallUserKitAndSpoilers(false);
      };

      // The controller is unloaded here, before the message, so the callback finds it gone.
      SpoilersControl.Unload();
      new TextWindow(Dict["SpoilerSuccessfulSell"], pTextHandle).Build();
    }
    else
      SpoilersControl.VisibleRoot(true);
  }

  void BuyHandler(int _code)
  {
    // A code of -1 is answered with the SpoilerAlready message, and nothing is bought.
    if (_code == -1)
    {
      DelegateVoidOneBool pTextHandle = (_button) => { SpoilersControl.VisibleRoot(true); };

      SpoilersControl.VisibleRoot(false);
      new TextWindow(Dict["SpoilerAlready"], pTextHandle).Build();
    }
    else
    {
      SpoilerInfo info = SpoilersControl.GetCurrentSpoilerInfo();
      string message = string.Format(Dict["SpoilerConfirmationBuy"], ReturnFormat.Money(info.Price));

      SpoilersControl.VisibleRoot(false);
      new ConfirmationWindow(message, BuyConfirmation).Build();

      BuyedSpoiler = info;
    }
  }

  void BuyConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      int result = Configuration.BuySpoiler(BuyedSpoiler, BuyedSpoiler.Price);
      // A result of 0 is answered as not enough money, and any other result as a purchase.
      if (result == 0)
      {
        DelegateVoidOneBool pTextHandle = (_button) => { SpoilersControl.VisibleRoot(true); };
        SpoilersControl.VisibleRoot(false);
        new TextWindow(Dict["SpoilerNotEnoughMoney"], pTextHandle).Build();
      }
      else
      {
        DelegateVoidOneBool pTextHandle = (_button) => { new VisualTuningMenu().Build(); };
        SpoilersControl.Unload();
        new TextWindow(Dict["SpoilerSuccessfulBuy"], pTextHandle).Build();
      }
    }
    else
      SpoilersControl.VisibleRoot(true);
  }

  void CameraPoint()
  {
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    // Swapping the handler in place turns the same button into cancel, and CancelCameraPoint swaps
    // it back.
    PointsHandles[0] = new DelegateVoidNoParams(CancelCameraPoint);
    SpoilersControl.VisibleRoot(false);
  }
  void CancelCameraPoint()
  {
    // The button's own icon and label come back from PointsButtons and PointsStrings.
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    // Look-around ends at the camera position the spoiler controller keeps, not at a default.
    StaticCarsController.LookAround(false, SpoilersControl.CurrentCameraPos);
    StaticCarsController.ShowCarInfoRects(false);
    PointsHandles[0] = new DelegateVoidNoParams(CameraPoint);
    SpoilersControl.VisibleRoot(true);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
    // The car shows its saved spoiler again, which drops any spoiler that was only previewed.
    StaticCarsController.InstallUserKitAndSpoilers(false);
    SpoilersControl.Unload();
  }
}
