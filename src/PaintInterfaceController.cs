/*
 * Drives the car-paint panel, where body and wheel disks each have a color and a material type.
 * Edits go to BuyPaints, a copy of the old paints made in Init, so BuyReceiver can compare them
 * with the originals. The shared color picker, material buttons and the camera cycle follow
 * whichever of the two parts is selected. SharedPaintButtonHandler routes each button name to
 * these actions.
 */
using UnityEngine;

public class PaintInterfaceController : MonoBehaviour 
{
	public GarageInterfaceController InterfaceControl;
	//Objects
	//	Panels
	public GameObject Root;
	
	public UILabel PriceLabel;
	
	//Sprites
	public UISprite[] ObjectSprites;
	public UISprite[] MaterialTypeSprites;
	
	[HideInInspector]
	public int CurrentCameraPos;
	
	PaintInfo[] OldPaints;
	public PaintInfo[] BuyPaints;
	public PaintInfo CurrentPaint;
	
	//Labels
	public UILabel[] TopLabels;
	public UILabel[] ButtonsLabels;
	
	DelegateVoidOneInt BuyHandler;
	DelegateVoidOneInt ChangeMaterialHandler;
	DelegateVoidOneInt ChangeObjectHandler;
	DelegateVoidOneColor ChangeColorHandler;
	RTColorPicker ColorPickerObj;
	
	//Flags
	bool AlreadyInit;
	
	Color[] SpritesColor;
	/// <summary>
	/// Also the index into BuyPaints: 0 is body, 1 is disks.
	/// </summary>
	int CurrentPaintObject; // 0:body, 1:disks
	/// <summary>
	/// Position within the camera list of the current part; -1 makes the next ChangeCameraPosition
	/// call start at the first entry.
	/// </summary>
	int CameraLocalNumber;
	
	int[] CameraBodyPositions;
	int[] CameraDisksPositions;
	float ColorPickerInitTime;
	
	public void VisibleRoot(bool _visible)
	{
		InterfaceControl.StretchUIPanel(!_visible);
		if(ColorPickerObj != null)
		{
			if(!_visible)
				ColorPickerObj.Hide();
			else
				ColorPickerObj.Show(CurrentPaint._Color, "_Color");
		}
		Root.SetActiveRecursively(_visible);
	}
	
	public void Init(PaintInfo[] _old_paint, DelegateVoidOneInt _buy_handler, DelegateVoidOneInt _mat_handler, DelegateVoidOneInt _obj_handler,
						DelegateVoidOneColor _color_handler)
	{
		if(!AlreadyInit)
		{
			BuyHandler = _buy_handler;
			ChangeMaterialHandler = _mat_handler;
			ChangeObjectHandler = _obj_handler;
			ChangeColorHandler = _color_handler;
			CameraLocalNumber = 0;
			CurrentCameraPos = 9;
			
			AlreadyInit = true;
			OldPaints = _old_paint;
			// Built from the old paints' values with new PaintInfo objects.
			BuyPaints = new PaintInfo[]{
				new PaintInfo(OldPaints[0]._Color, OldPaints[0].Part, OldPaints[0].MatType),
				new PaintInfo(OldPaints[1]._Color, OldPaints[1].Part, OldPaints[1].MatType)
			};
			
			ColorPickerInitTime = 0.02f;
			CameraBodyPositions = new int[]{9, 2, 3, 4};
			CameraDisksPositions = new int[]{5, 6, 7};
			CurrentPaint = BuyPaints[0];
			CurrentPaintObject = 0;
			// Button tints: entry 0 for an unselected button, entry 1 for the selected button.
			SpritesColor = new Color[]{new Color(0.25f, 0.25f, 0.25f, 1), new Color(0.09f, 0.09f, 0.09f, 1)};
			
			SwitchPaintObject(CurrentPaintObject);
			VisibleRoot(true);
			CreateMenu.ChangeCameraPosition(CurrentCameraPos);
			
			InitializeColorPicker();
		}
	}
	
	public void SetTopLabelsAndButtons(string[] _labels, string[] _buttons)
	{
		for(int i=0;i<_labels.Length;++i)
			TopLabels[i].text = _labels[i];
		
		for(int i=0;i<_buttons.Length;++i)
			ButtonsLabels[i].text = _buttons[i];
	}
	
	public void InitializeColorPicker()
	{
		RTColorPicker ColorPicker = GameObject.Find("RTColorPicker").GetComponent<RTColorPicker>();
		
		int Pos_x = Mathf.FloorToInt(ScreenValues.GetUIPanelLeftSideX());
		int Pos_y = Screen.height - Mathf.FloorToInt(ScreenValues.GetUIDebtY());
		
		ColorPicker.enabled = true;
		ColorPicker.SetPos(Pos_x, Pos_y);
		ColorPicker.OnColorChangeEvent += ChangeColor;
		ColorPicker.Show(CurrentPaint._Color, "_Color");
		ColorPickerObj = ColorPicker;
	}
	
	public void Update()
	{
		if(ColorPickerObj != null && ColorPickerInitTime > -5.0f)
		{
			if(ColorPickerInitTime > 0)
				ColorPickerInitTime -= Time.deltaTime;
			else
			{
				ColorPickerObj.Show(CurrentPaint._Color, "_Color");
				ColorPickerInitTime = -1000000;
			}
		}
	}
	
	public void SetObjButtonState(int _id)
	{
		for(int i=0;i<ObjectSprites.Length;++i)
			ObjectSprites[i].color = SpritesColor[_id == i ? 1 : 0];
	}
	
	public void SetMatButtonState(int _id)
	{
		for(int i=0;i<MaterialTypeSprites.Length;++i)
			MaterialTypeSprites[i].color = SpritesColor[_id == i ? 1 : 0];
	}
	
	public void SwitchPaintObject(int _id)
	{
		CurrentPaintObject = _id;
		CurrentPaint = BuyPaints[_id];
		if(ColorPickerObj != null)
			ColorPickerObj.Show(CurrentPaint._Color, "_Color");
		
		SetObjButtonState(_id);
		SetMatButtonState((int)BuyPaints[_id].MatType);
		ChangeObjectHandler(_id);
		// Resetting to -1 means the following increment selects the first camera position of the
		// newly chosen part.
		CameraLocalNumber = -1;
		ChangeCameraPosition();
	}
	
	public void SwitchPaintMaterial(int _id)
	{
		// Stores the material on the selected part's entry in BuyPaints so BuyReceiver can see it.
		BuyPaints[CurrentPaintObject].MatType = (PaintMaterialTypeE)_id;
		SetMatButtonState(_id);
		ChangeMaterialHandler(_id);
	}
	
	public void ChangeColor(RGBColor _color, string _tag)
	{
		CurrentPaint._Color = _color.ToUnityColor();
		ChangeColorHandler(_color.ToUnityColor());
	}
	
	public void SetPriceLabel(string _price)
	{
		PriceLabel.text = _price;
	}
	
	public void Unload()
	{
		AlreadyInit = false;
		ColorPickerObj.OnColorChangeEvent -= ChangeColor;
		VisibleRoot(false);
	}
	
	public void ChangeCameraPosition()
	{
		// Body cycles through positions 9, 2, 3, 4 and disks through 5, 6, 7, wrapping to the
		// start. For example, body at local index 3 wraps to 0, which is camera 9.
		if(CurrentPaint.Part == PaintCarPartsE.Body)
		{
			if(++ CameraLocalNumber > 3)
				CameraLocalNumber = 0;
			CurrentCameraPos = CameraBodyPositions[CameraLocalNumber];
		}
		else
		{
			if(++ CameraLocalNumber > 2)
				CameraLocalNumber = 0;
			CurrentCameraPos = CameraDisksPositions[CameraLocalNumber];
		}
		CreateMenu.ChangeCameraPosition(CurrentCameraPos);
	}
	
	public void BuyReceiver()
	{
		// Sends -1 when both colors and both materials equal the old ones; any difference sends 1.
		if(OldPaints[0]._Color == BuyPaints[0]._Color &&
			OldPaints[1]._Color == BuyPaints[1]._Color &&
				OldPaints[0].MatType == BuyPaints[0].MatType &&
					OldPaints[1].MatType == BuyPaints[1].MatType)
			BuyHandler(-1);
		else
		{
			BuyHandler(1);
		}
			
	}
	
	public void ReturnOld()
	{
		// Restores disks first and body last, so the body ends selected with its old color in the
		// picker. BuyPaints is then rebuilt from the old values and the delayed picker show is
		// restarted.
		SwitchPaintObject(1);
		SwitchPaintMaterial((int)OldPaints[1].MatType);
		ChangeColorHandler(OldPaints[1]._Color);
		SwitchPaintObject(0);
		SwitchPaintMaterial((int)OldPaints[0].MatType);
		ColorPickerObj.Show(new RGBColor(OldPaints[0]._Color));
		ChangeColorHandler(OldPaints[0]._Color);
		BuyPaints = new PaintInfo[]{
				new PaintInfo(OldPaints[0]._Color, OldPaints[0].Part, OldPaints[0].MatType),
				new PaintInfo(OldPaints[1]._Color, OldPaints[1].Part, OldPaints[1].MatType)
		};
		CurrentPaint = BuyPaints[0];
		ColorPickerInitTime = 0.02f;
	}
	
	public void SharedPaintButtonHandler(string _btn_name)
	{
		switch(_btn_name)
		{
			case "BodyButton":
				SwitchPaintObject(0);
				break;
			case "DisksButton":
				SwitchPaintObject(1);
				break;
			case "MetallicTypeButton":
				SwitchPaintMaterial((int)PaintMaterialTypeE.Metallic);
				break;
			case "CaramelTypeButton":
				SwitchPaintMaterial((int)PaintMaterialTypeE.Caramel);
				break;
			case "MattTypeButton":
				SwitchPaintMaterial((int)PaintMaterialTypeE.Matt);
				break;
			case "ChromeTypeButton":
				SwitchPaintMaterial((int)PaintMaterialTypeE.Chrome);
				break;
			case "ChooseCameraButton":
				ChangeCameraPosition();
				break;
			case "ReturnOldButton":
				ReturnOld();
				break;
			case "BuyButton":
				BuyReceiver();
				break;
		}
	}
}
