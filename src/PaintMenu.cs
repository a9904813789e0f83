/*
 * Runs the paint screen. It starts from the saved colors for this car, or from the body and first
 * disk renderer colors tagged Metallic, and passes them to the paint interface controller. The
 * color, part and material callbacks repaint the car at once, and part and material changes also
 * recompute the price from the controller's BuyPaints. The latest price is cached in LastPrice,
 * which BuyPoint shows in the confirmation text and BuyConfirmation charges.
 */
using UnityEngine;

class PaintMenu : Menu
{
  public PaintInterfaceController PaintControl;
  public CurrentCarInfo UserCar;

  public PaintInfo CurPaint;
  public float LastPrice;

  public PaintMenu()
  {
    PointsHandles = new DelegateVoidNoParams[1] { new DelegateVoidNoParams(CameraPoint) };
    PaintControl = InterfaceC.PaintControl;
    PointsButtons = new string[1] { "camera" };
    PointsShifts = new bool[1];

    Parent = new VisualTuningMenu();
    UserCar = StaticCarsController.UserCurrentCar;

    PaintInfo[] current_colors;

    if (Configuration.CheckCarColors(UserCar.Name))
      current_colors = Configuration.GetCarColors(UserCar.Name);
    else
    {
      current_colors = new PaintInfo[2] {
        new PaintInfo(UserCar.BodyGO.renderer.material.color, PaintCarPartsE.Body, PaintMaterialTypeE.Metallic),
        new PaintInfo(UserCar.DisksGO[0].renderer.material.color, PaintCarPartsE.Disk, PaintMaterialTypeE.Metallic)
      };
    }

    LanguageStruct lang = Configuration.LangStruct;
    PaintControl.SetTopLabelsAndButtons(lang.PaintInterfaceLabels, lang.PaintInterfaceButtons);
    PaintControl.Init(current_colors, BuyPoint, ChangeMaterialTypeHandler, ChangeObjectHandler, ChangeColorHandler);
    // Every change handler refreshes CurPaint from the controller first, so they act on the
    // controller's current paint.
    CurPaint = PaintControl.CurrentPaint;

    StaticCarsController.ExpandUserInfoPanel(true);
  }

  void ChangeMaterialTypeHandler(int _type) 
  {
    CurPaint = PaintControl.CurrentPaint;
    UserCar.SetCustomPaint(CurPaint._Color, CurPaint.Part, (PaintMaterialTypeE)_type);
    PriceUpdate(PaintControl.BuyPaints);
  }
  void ChangeObjectHandler(int _part) 
  { 
    CurPaint = PaintControl.CurrentPaint;
    UserCar.SetCustomPaint(CurPaint._Color, (PaintCarPartsE)_part, CurPaint.MatType); 
    PriceUpdate(PaintControl.BuyPaints);
  }
  void ChangeColorHandler(Color _color) { 
    CurPaint = PaintControl.CurrentPaint;
    // Color changes do not call PriceUpdate, because CalcPrice depends only on part and material.
    UserCar.SetCustomPaint(_color, CurPaint.Part, CurPaint.MatType);  
  }

  void PriceUpdate(PaintInfo[] _paints)
  {
    // Entry 0 is priced as part 0 and entry 1 as part 1, so _paints needs at least two entries.
    // LastPrice keeps its default of 0 until a part or material change runs this.
    float price = CalcPrice(0, (int)_paints[0].MatType) + CalcPrice(1, (int)_paints[1].MatType);
    PaintControl.SetPriceLabel(ReturnFormat.Money(price));
    LastPrice = price;
  }

  /// <summary>
  /// The base is 3% of the car's price. It is halved for part 1, then multiplied by 3 for Metallic,
  /// 2 for Matt and 4 for Caramel, and left unchanged for other types. Example: a car priced 10000
  /// with Metallic on part 0 and Matt on part 1 gives 300*3 + 150*2 = 1200.
  /// </summary>
  float CalcPrice(int _part, int _material)
  {
    float result = UserCar.Price * 0.03f;

    if (_part == 1)
      result *= 0.5f;

    if (_material == (int)PaintMaterialTypeE.Metallic)
      result *= 3;
    else if (_material == (int)PaintMaterialTypeE.Matt)
      result *= 2;
    else if (_material == (int)PaintMaterialTypeE.Caramel)
      result *= 4;

    return result;
  }

  void CameraPoint()
  {
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[0] = new DelegateVoidNoParams(CancelCameraPoint);
    PaintControl.VisibleRoot(false);
  }
  void CancelCameraPoint()
  {
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    StaticCarsController.LookAround(false, PaintControl.CurrentCameraPos);
    StaticCarsController.ShowCarInfoRects(false);
    PointsHandles[0] = new DelegateVoidNoParams(CameraPoint);
    PaintControl.VisibleRoot(true);
  }

  void BuyPoint(int _code)
  {
    if (_code == -1)
    {
      DelegateVoidOneBool pTextHandle = (_button) => { PaintControl.VisibleRoot(true); };

      PaintControl.VisibleRoot(false);
      new TextWindow(Dict["PaintAlready"], pTextHandle).Build();
    }
    else
    {
      string message = string.Format(Dict["PaintConfirmationBuy"], ReturnFormat.Money(LastPrice));

      PaintControl.VisibleRoot(false);
      new ConfirmationWindow(message, BuyConfirmation).Build();
    }
  }

  void BuyConfirmation(bool _confirmed)
  {
    if (_confirmed)
    {
      PaintInfo[] Buyed = PaintControl.BuyPaints;

      // SaveCarColors returns false when the purchase is refused for lack of money.
      bool result = Configuration.SaveCarColors(UserCar.Name, Buyed, LastPrice);
      if (result == false)
      {
        DelegateVoidOneBool pTextHandle = (_button) => { PaintControl.VisibleRoot(true); };

        PaintControl.VisibleRoot(false);
        new TextWindow(Dict["PaintNotEnoughMoney"], pTextHandle).Build();
      }
      else
      {
        DelegateVoidOneBool pTextHandle = (_button) => { new VisualTuningMenu().Build(); };

        PaintControl.Unload();
        new TextWindow(Dict["PaintSuccessfulBuy"], pTextHandle).Build();
      }
    }
    else
      PaintControl.VisibleRoot(true);
  }

  public override void BackButtonHandler()
  {
    base.BackButtonHandler();
    PaintControl.Unload();

    // ChangeCar(0) runs after the controller is unloaded and before the camera is reset.
    StaticCarsController.ChangeCar(0);

    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
  }
}
