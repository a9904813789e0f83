/*
 * Drives the neon-light garage panel: it lists every neon from the database passed to Init as a
 * selectable grid, owns a shared color picker and a flicker slider, and reports each change
 * through delegates supplied by the caller. SetSystemLabels must run before Init, because Init and
 * the flicker methods read SystemLabels entries 0 to 3. Init builds the list and picker once;
 * SetDefaultInfo then selects the previously installed neon, or resource id 1 if there is none.
 * NeonBuy compares the edited state with that old data, and Unload tears the list down so Init can
 * run again.
 */
using UnityEngine;
using System.Collections.Generic;

public class NeonInterfaceController : MonoBehaviour 
{
	public GarageInterfaceController InterfaceControl;
	//Objects
	public GameObject Root;
	public UIDraggablePanel RootDragPanel;
	public UILabel OldNeonLabel;
	public GameObject RemoveButtonGO;
	//	Flicker panel and objects
	public GameObject FlickerControlPanel;
	public UIScrollBar FlickerScrollBar;
	public UILabel FlickerPeriodLabel;
	public UILabel FlickerButtonLabel;
	//	Main Scroll panel
	public UIScrollBar MainScrollBar;
	public UIGrid ListGrid;
	public GameObject ItemPatternGO;
	[HideInInspector]
	public RTColorPicker ColorPickerObj;
	[HideInInspector]
	public NeonInfo[] Neon_Database;
	[HideInInspector]
	public int CurrentCameraPos;
	[HideInInspector]
	public NeonInfo BoughtNeon;
	
	//Labels texts
	public UILabel[] TopLabels;
	public UILabel[] ButtonsLabels;
	private string[] SystemLabels;
	
	//Neons shelf
	NeonInfo[] AllNeons;
	List<int> CurListIDs;
	GameObject[] CurrentListObjs; // dynamic
	/// <summary>
	/// Holds the selected neon's ResId, not a grid index; -1 means nothing is selected.
	/// </summary>
	int SelectedId; // current neon pack id
	
	NeonInfo OldData;
	Color CurrentColor;
	/// <summary>
	/// Grid item background tints: entry 0 for an unselected item, entry 1 for the selected item.
	/// </summary>
	Color[] ItemColors;
	
	//Handlers
	DelegateVoidNoParams RemoveHandler;
	DelegateVoidOneInt BuyHandler;
	DelegateVoidOneInt ChangeNeonTypeHandler;
	DelegateVoidOneColor ChangeColorHandler;
	DelegateVoidOneFloat ChangeFlickerHandler;
	
	//Flags
	bool AlreadyInit;
	
	//slider arrows
	int CurrentPressedArrow; //0:left, 1:right
	float PressedArrowTime;
	bool PressedArrowCycle;
	bool FlickerEnabled;
	/// <summary>
	/// Seconds left before the picker is shown again; once that show happens, Update parks it at
	/// -1000000 so its &gt; -5 check stops further shows.
	/// </summary>
	float ColorPickerInitTime;
	
	public void VisibleRoot(bool _visible)
	{
		InterfaceControl.StretchUIPanel(!_visible);
		Root.SetActiveRecursively(_visible);
		// The grid template must stay inactive; only the clones made by CreateGridItem are shown.
		ItemPatternGO.SetActiveRecursively(false);
		if(ColorPickerObj != null)
		{
			if(!_visible)
				ColorPickerObj.Hide();
			else
				ColorPickerObj.Show(CurrentColor, "_Color");
		}
		FlickerControlPanel.SetActiveRecursively(FlickerEnabled);
		if(_visible && OldData == null)
			RemoveButtonGO.SetActiveRecursively(false);
	}
	
	void Start()
	{
		CurrentPressedArrow = -1;
		PressedArrowTime = 0;
		PressedArrowCycle = false;
	}
	
	public void Init(NeonInfo[] _neon_db, DelegateVoidOneInt _change_handler,
						DelegateVoidOneColor _color_handler, DelegateVoidOneFloat _flicker_handler,
							DelegateVoidOneInt _buy_handler, DelegateVoidNoParams _remove_handler)
	{
		// The guard makes repeated calls no-ops until Unload clears AlreadyInit.
		if(!AlreadyInit)
		{
			SelectedId = -1;
			CurrentCameraPos = 2;
			ColorPickerInitTime = 0.02f;
			ItemColors = new Color[]{new Color(1,1,1,0.58f), new Color(0.10f,0.66f,0,0.58f)};
			Neon_Database = _neon_db;
			CurrentColor = new Color(0, 0.1f, 1);
			BuyHandler = _buy_handler;
			ChangeNeonTypeHandler = _change_handler;
			ChangeColorHandler = _color_handler;
			ChangeFlickerHandler = _flicker_handler;
			RemoveHandler = _remove_handler;
			BoughtNeon = null;
			
			AlreadyInit = true;
			
			OldNeonLabel.text = SystemLabels[3];
			
			OldData = null;
			AllNeons = Neon_Database;
			VisibleRoot(true);
			
			// Set to true only so the following toggle leaves flicker disabled, with the "off"
			// label (SystemLabels[2]) and a -1 sent to the flicker handler.
			FlickerEnabled = true;
			NeonSwitchFlicker();
			
			BuildList();
			UpdatePercents();
			InitializeColorPicker();
		}
	}
	
	public void SetSystemLabels(string[] _system)
	{
		SystemLabels = _system;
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
		int Pos_y = Screen.height - Mathf.FloorToInt(ScreenValues.GetUINeonBottomY());
		
		ColorPicker.enabled = true;
		ColorPicker.SetPos(Pos_x, Pos_y);
		ColorPicker.OnColorChangeEvent += ChangeColor;
		ColorPicker.Show(CurrentColor, "_Color");
		ColorPickerObj = ColorPicker;
	}
	
	public void ChangeColor(RGBColor _color, string _tag)
	{
		CurrentColor = _color.ToUnityColor();
		ChangeColorHandler(CurrentColor);
	}
	
	public void SetDefaultInfo(NeonInfo _old_data)
	{
		OldData = _old_data;
		if(OldData != null)
		{
			int old_id = OldData.ResId;
			NeonInfo data = GetNeonInfo(old_id);
			
			CurrentColor = _old_data.LampColor;
			float _flicker = _old_data.Flicker;
			// -1 means the old neon had no flicker. Any other value turns flicker back on and maps
			// the period onto the slider through the inverse of ConvertScrollValueToPeriod. For
			// example, a period of 1.5 gives 1.5 / 2 - 0.25 = 0.5.
			if(_flicker != -1)
			{
				NeonSwitchFlicker();
				_flicker /= 2;
				_flicker -= 0.25f; 
				FlickerScrollBar.scrollValue = _flicker;
				UpdatePercents();
			}
			ItemReleaseHandler(old_id);
			RemoveButtonGO.SetActiveRecursively(true);
			GenerateOldNeonString();
		}
		else
			ItemReleaseHandler(1);
	}
	
	public void Unload()
	{
		SelectedId = -1;
		OldData = null;
		BuyHandler = null;
		ChangeNeonTypeHandler = null;
		ChangeColorHandler = null;
		CurrentCameraPos = 2;
		BoughtNeon = null;
		AlreadyInit = false;
		// Unsubscribes the handler added in InitializeColorPicker, so the picker does not keep
		// calling into this panel after it closes.
		ColorPickerObj.OnColorChangeEvent -= ChangeColor;
		AllNeons = null;
		ClearList();
		VisibleRoot(false);
	}
	
	//Dynamic grid
	
	public void ClearList()
	{
		for(int i=0;i<CurrentListObjs.Length;++i)
			NGUITools.Destroy(CurrentListObjs[i]);
	}
	
	public void BuildList()
	{
		NeonInfo[] _neons = AllNeons;
		
		int count = _neons.Length;
		// Grid objects and CurListIDs are filled in database order, so a ResId's index in
		// CurListIDs is also its index in CurrentListObjs.
		CurrentListObjs = new GameObject[count];
		
		CurListIDs = new List<int>(count);
		for(int i=0;i<_neons.Length;++i)
		{
			NeonInfo neon = _neons[i];
			CurrentListObjs[i] = CreateGridItem(neon.ResId, neon.Name, neon.Price);
			CurListIDs.Add(neon.ResId);
		}
		
		ItemPatternGO.SetActiveRecursively(false);
		RootDragPanel.ResetPosition();
		ListGrid.Reposition();
		// Re-highlights the previous selection if its id is still in the rebuilt list; otherwise
		// the selection is dropped.
		if(SelectedId != -1)
		{
			int index = CurListIDs.IndexOf(SelectedId);
			if(index != -1)
				SetGridItemActive(index, true);
			else
				SelectedId = -1;
		}
	}
	
	public GameObject CreateGridItem(int _id, string _name, float _price)
	{
		// The template is activated so each clone starts active; BuildList deactivates the
		// template again after all clones are made.
		ItemPatternGO.SetActiveRecursively(true);
		GameObject Item = NGUITools.AddChild(ListGrid.gameObject, ItemPatternGO);
		
		UILabel Name = Item.transform.FindChild("Name").GetComponent<UILabel>();
		UILabel Price = Item.transform.FindChild("Price").GetComponent<UILabel>();
		Item.transform.localScale = new Vector3(1,1,1);
		// Each item is named after its ResId.
		Item.name = _id.ToString();
		Name.text = _name;
		Price.text = ReturnFormat.Money(_price);
		return Item;
	}
	
	/// <summary>
	/// Selecting the id that is already selected does nothing. Otherwise the old highlight is
	/// cleared, the new item is highlighted, and the change handler receives the ResId.
	/// </summary>
	public void ItemReleaseHandler(int _neon_id)
	{
		if(SelectedId != _neon_id)
		{
			if(SelectedId != -1)
			{
				int old_index = CurListIDs.IndexOf(SelectedId);
				SetGridItemActive(old_index, false);
			}
			int cur_index = CurListIDs.IndexOf(_neon_id);
			SelectedId = _neon_id;
			SetGridItemActive(cur_index, true);
			ChangeNeonTypeHandler(_neon_id);
		}
	}
	
	/// <summary>
	/// Linear search by ResId; returns null when no neon matches.
	/// </summary>
	public NeonInfo GetNeonInfo(int _res_id)
	{
		for(int i=0;i<AllNeons.Length; ++i)
			if(AllNeons[i].ResId == _res_id)
				return AllNeons[i];
		return null;
	}
	
	public void SetGridItemActive(int _index, bool _selected)
	{
		UISprite bg = CurrentListObjs[_index].transform.FindChild("Background").GetComponent<UISprite>();
		bg.color = ItemColors[_selected ? 1 : 0];
	}
	
	//Additional
	private float ConvertScrollValueToPeriod()
	{
		// Maps the slider range 0..1 to a period of 0.5..2.5, rounded to one decimal. For example,
		// a value of 0.3 gives (0.3 + 0.25) * 2 = 1.1.
		float period = FlickerScrollBar.scrollValue;
		period += 0.25f;
		period *= 2;
		period = (float)System.Math.Round(period, 1);
		return period;
	}
	
	public void UpdatePercents()
	{
		float period = ConvertScrollValueToPeriod();
		FlickerPeriodLabel.text = string.Format(SystemLabels[0], period);
		// -1 tells the handler that flicker is off, although the label still shows the slider's
		// period.
		ChangeFlickerHandler(FlickerEnabled ? period : -1.0f);
	}
	
	public void NeonSwitchFlicker()
	{
		FlickerEnabled = !FlickerEnabled;
		FlickerControlPanel.SetActiveRecursively(FlickerEnabled);
		FlickerButtonLabel.text = FlickerEnabled ? SystemLabels[1]: SystemLabels[2];
		float period = FlickerEnabled ? ConvertScrollValueToPeriod() : -1.0f; 
		ChangeFlickerHandler(period);
	}
	
	/// <summary>
	/// Calling again with the code that is already held performs a single step and ends the hold.
	/// Any other code starts a new hold that Update repeats, and the hold timer restarts in both
	/// cases.
	/// </summary>
	public void SetPressSliderArrows(int _arr_code)
	{
		if(CurrentPressedArrow == _arr_code)
		{
			DoSliderStep();
			CurrentPressedArrow = -1;
		}
		else
			CurrentPressedArrow = _arr_code;
		
		PressedArrowTime = 0;
		PressedArrowCycle = false;
	}
	
	private float RangeValue(float _v)
	{
		return Mathf.Clamp(_v, 0f, 1f);
	}
	
	public void DoSliderStep()
	{
		float val = FlickerScrollBar.scrollValue;
		// Each step moves the slider by 0.05, which is 0.1 of flicker period, clamped to 0..1.
		float step = 0.05f;
		switch(CurrentPressedArrow)
		{
			case 0:
				FlickerScrollBar.scrollValue = RangeValue(val - step);
				break;
			case 1:
				FlickerScrollBar.scrollValue = RangeValue(val + step);
				break;
		}
		UpdatePercents();
	}
	
	void Update()
	{
		
		if(CurrentPressedArrow != -1)
		{
			PressedArrowTime += Time.deltaTime;
			// Auto-repeat for a held arrow: the first repeat comes after 0.5 s, then one repeat
			// every 0.1 s until the hold ends.
			if(PressedArrowCycle == false)
			{
				if(PressedArrowTime > 0.5f)
				{
					DoSliderStep();
					PressedArrowCycle = true;
					PressedArrowTime = 0;
				}
			}
			else
				if(PressedArrowTime > 0.10f)
				{
					DoSliderStep();
					PressedArrowTime = 0;
				}
		}
		// Shows the picker again a short delay after Init, using the current color.
		if(ColorPickerObj != null && ColorPickerInitTime > -5.0f)
		{
			if(ColorPickerInitTime > 0)
				ColorPickerInitTime -= Time.deltaTime;
			else
			{
				ColorPickerObj.Show(CurrentColor, "_Color");
				ColorPickerInitTime = -1000000;
			}
		}
	}
	
	public void NeonRemove()
	{
		RemoveHandler();
	}
	
	public void NeonBuy()
	{
		NeonInfo data = GetNeonInfo(SelectedId);
		// Writes the chosen color and flicker period into the database entry itself before
		// comparing.
		data.LampColor = CurrentColor;
		data.Flicker = FlickerEnabled ? ConvertScrollValueToPeriod() : -1;
		// If neither the neon type, color nor flicker has changed from the installed one, the buy
		// handler receives -1. Otherwise the entry is stored in BoughtNeon and the handler
		// receives 1.
		if(OldData != null && OldData.ResId == data.ResId && OldData.LampColor == data.LampColor
			&& OldData.Flicker == data.Flicker)
			BuyHandler(-1);
		else
		{
			BoughtNeon = data;
			BuyHandler(1);
		}
	}
	
	public void GenerateOldNeonString()
	{
		int id = OldData.ResId;
		NeonInfo info = GetNeonInfo(id);
		OldNeonLabel.text = info.Name;
	}
}
