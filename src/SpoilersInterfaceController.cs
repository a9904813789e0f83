/*
 * Drives the garage spoiler screen: a scrollable list of spoilers from three database groups,
 * shown either combined (list group 0) or one group at a time (groups 1 to 3), plus length and
 * height scroll bars. Picking a row highlights it, reports its id through the change handler and
 * caches the spoiler, so its adjustments survive switching between spoilers. Each scroll-bar move
 * writes back into that cache entry and reports whole percents through the size handler.
 * SetSystemLabels must run before Init, and Init before any list or slider call, because they use
 * the labels, database and handlers it stores.
 */
using System.Collections.Generic;

using UnityEngine;

public class SpoilersInterfaceController : MonoBehaviour
{
    public GarageInterfaceController InterfaceControl;
    public GameObject Root;
    public UIDraggablePanel RootDragPanel;

    public GameObject ParametersRoot;
    public UILabel OldSpoilerLabel;
    public UILabel CurSetNameLabel;
    public UILabel LengthPercent;
    public UILabel HeightPercent;
    public UIScrollBar HeightScrollBar;
    public UIScrollBar LengthScrollBar;
    public UIScrollBar MainScrollBar;
    public UIGrid ListGrid;
    public GameObject ItemPatternGO;

    public GameObject SellSpoilerButton;
    public GameObject OldSpoilerButton;
    public GameObject OldSpoilerTitle;
    
    /// <summary>
    /// Init reads groups 0, 1 and 2, so this needs at least three groups.
    /// </summary>
    [HideInInspector]
    public SpoilerGroup[] SP_Database;

    [HideInInspector]
    public int CurrentCameraPos;
    /// <summary>
    /// Installed spoiler. After SetBoughtSpoiler its adjust values are scroll-bar positions (0 to
    /// 1), and SpoilersBuy compares against them.
    /// </summary>
    public SpoilerInfo BoughtSpoiler;
    
    public UILabel[] TopLabels;
    public UILabel[] ButtonsLabels;



    private int CurrentGroupId;
    /// <summary>
    /// Row objects of the shown list. Index i matches CurListIDs[i], which is how a res id is
    /// turned into a row for highlighting.
    /// </summary>
    private GameObject[] CurrentListObjs;
    private List<int> CurListIDs;

    /// <summary>
    /// Res id of the highlighted spoiler, or -1 when nothing is selected.
    /// </summary>
    private int SelectedId;
    /// <summary>
    /// Index 0 is the plain row tint and index 1 the selected tint.
    /// </summary>
    private Color[] ItemColors;

    private DelegateVoidOneInt BuyHandler;
    private DelegateVoidNoParams SellHandler;
    private DelegateVoidOneInt ChangeSpoilerHandler;
    private DelegateVoidTwoInt ChangeSpoilerSizeHandler;
    private SpoilerInfo[] AllSpoilers;

    /// <summary>
    /// Parallel lists: CachedSpoilersIds[i] is the res id of CachedSpoilersInfo[i]. CurrentCachePos
    /// picks the entry that slider changes write into, and is -1 before any selection.
    /// </summary>
    private List<int> CachedSpoilersIds;
    private List<SpoilerInfo> CachedSpoilersInfo;
    private int CurrentCachePos;
    private bool AlreadyInit;
    /// <summary>
    /// Arrow code held for auto-repeat (0 to 3, see DoSliderStep), or -1 when none is held.
    /// </summary>
    private int CurrentPressedArrow = -1;
    private float PressedArrowTime;
    private bool PressedArrowCycle;
    private string[] SystemLabels;

    public void VisibleRoot(bool _visible)
    {
        InterfaceControl.StretchUIPanel(!_visible);
        Root.SetActiveRecursively(_visible);
        if (!_visible)
        {
            SetVisibilityParameters(false);
            SetVisiblityOldSpoilerSector(false);
        }
        else
        {
            // The parameter sliders are shown only while something is selected, and the
            // old-spoiler buttons only while a spoiler is installed.
            SetVisibilityParameters(SelectedId != -1);
            SetVisiblityOldSpoilerSector(BoughtSpoiler != null);
        }
        // The row template stays hidden; CreateGridItem switches it on only while cloning.
        ItemPatternGO.SetActiveRecursively(false);
    }

    public void Init(SpoilerGroup[] _sp_db, DelegateVoidOneInt _handler, DelegateVoidTwoInt _size_handler, DelegateVoidOneInt _buy_handler, DelegateVoidNoParams _sell_handler)
    {
        // Runs once until Unload clears AlreadyInit, so repeated calls keep the current state.
        if (!AlreadyInit)
        {
            SelectedId = -1;
            CurrentGroupId = 0;
            ItemColors = new Color[] { new Color(1F, 1F, 1F, 0.58F), new Color(0.1F, 0.66F, 0F, 0.58F) };
            SP_Database = _sp_db;
            BuyHandler = _buy_handler;
            SellHandler = _sell_handler;
            ChangeSpoilerHandler = _handler;
            ChangeSpoilerSizeHandler = _size_handler;

            CachedSpoilersIds = new List<int>();
            CachedSpoilersInfo = new List<SpoilerInfo>();
            CurrentCachePos = -1;

            // SpoilersChangeCamera cycles the camera through positions 2 to 4, starting from 2.
            CurrentCameraPos = 2;
            CurrentPressedArrow = -1;
            PressedArrowTime = 0;
            PressedArrowCycle = false;
            BoughtSpoiler = null;
            
            AlreadyInit = true;

            // SystemLabels must already be set through SetSystemLabels.
            OldSpoilerLabel.text = SystemLabels[0];

            SpoilerInfo[] spoilers0 = SP_Database[0].SpList;
            SpoilerInfo[] spoilers1 = SP_Database[1].SpList;
            SpoilerInfo[] spoilers2 = SP_Database[2].SpList;
            int length0 = spoilers0.Length;
            int length1 = spoilers1.Length;
            int length2 = spoilers2.Length;

            // Joins the three groups in order; the result backs list group 0 and GetSpoilerInfo.
            // For example, with 4, 3 and 5 spoilers the array has 12 entries, group 1 starts at
            // index 4 and group 2 at index 7.
            AllSpoilers = new SpoilerInfo[length0 + length1 + length2];
            System.Array.Copy(spoilers0, AllSpoilers, length0);
            System.Array.Copy(spoilers1, 0, AllSpoilers, length0, length1);
            System.Array.Copy(spoilers2, 0, AllSpoilers, length0 + length1, length2);

            VisibleRoot(true);
            BuildList(0);
            UpdateSpSetName();
            UpdatePercents();
        }
    }

    public void SetSystemLabels(string[] _system)
    {
        SystemLabels = _system;
    }

    public void SetTopLabelsAndButtons(string[] _labels, string[] _buttons)
    {
        // Label i takes string i; labels past the given arrays keep their text.
        for (int i = 0; i < _labels.Length; i++)
            TopLabels[i].text = _labels[i];
        for (int i = 0; i < _buttons.Length; i++)
            ButtonsLabels[i].text = _buttons[i];
    }

    /// <summary>
    /// Returns to the pre-Init state, so the next Init rebuilds everything. Cached adjustments are
    /// dropped.
    /// </summary>
    public void Unload()
    {
        SelectedId = -1;
        CurrentGroupId = 0;
        CachedSpoilersIds = new List<int>();
        CachedSpoilersInfo = new List<SpoilerInfo>();

        BuyHandler = null;
        ChangeSpoilerHandler = null;
        ChangeSpoilerSizeHandler = null;
        CurrentCachePos = -1;
        CurrentCameraPos = 2;
        BoughtSpoiler = null;
        AlreadyInit = false;
        AllSpoilers = null;
        ClearList();
        VisibleRoot(false);
    }

    public void SetVisiblityOldSpoilerSector(bool _visible)
    {
        OldSpoilerButton.SetActiveRecursively(_visible);
        SellSpoilerButton.SetActiveRecursively(_visible);
    }

    /// <summary>
    /// With _forced false, _bought_sp becomes the installed spoiler and its stored adjustments are
    /// mapped into scroll-bar space with x * 2 + 0.5 (0 becomes 0.5, the 0% centre, and 0.25
    /// becomes 1). With _forced true, the already mapped values are reused.
    /// </summary>
    public void SetBoughtSpoiler(SpoilerInfo _bought_sp,bool _forced)
    {
        if (!_forced)
        {
            BoughtSpoiler = _bought_sp;
            BoughtSpoiler.LengthAdjust = _bought_sp.LengthAdjust * 2F + 0.5F;
            BoughtSpoiler.HeightAdjust = _bought_sp.HeightAdjust * 2F + 0.5F;
        }

        // Looks up the database entry by res id; the list and the cache use this same object.
        SpoilerInfo _curr = GetSpoilerInfo(_bought_sp.ResId);
        // The group id is offset by one because list group 0 is the combined list.
        SpoilersSwitchSet(_curr.GroupID + 1);
        OldSpoilerLabel.text = _curr.Name;
        // Copies the installed adjustments onto the database entry, so selecting it shows them.
        _curr.LengthAdjust = BoughtSpoiler.LengthAdjust;
        _curr.HeightAdjust = BoughtSpoiler.HeightAdjust;
        // The entry is cached before ItemReleaseHandler runs, so that method takes its cached
        // branch. SetCachedPercents then loads the current cache entry into the scroll bars even
        // if this spoiler was already selected.
        CachedSpoilersIds.Add(_curr.ResId);
        CachedSpoilersInfo.Add(_curr);
        ItemReleaseHandler(_curr.ResId);
        SetCachedPercents();
        UpdatePercents();
        SetVisiblityOldSpoilerSector(true);
    }


    /// <summary>
    /// Destroys the row objects. The CurrentListObjs array keeps its length until the next
    /// BuildList replaces it.
    /// </summary>
    public void ClearList()
    {
        for (int i = 0; i < CurrentListObjs.Length; i++)
        {
            NGUITools.Destroy(CurrentListObjs[i]);
        }
        return;
    }

    /// <summary>
    /// Group 0 shows all spoilers and group n shows SP_Database[n - 1]. Rows are created in list
    /// order, so a row's index equals its CurListIDs index.
    /// </summary>
    public void BuildList(int _group)
    {
        CurrentGroupId = _group;
        SpoilerInfo[] CurrentList;
        if (_group == 0)
        {
             CurrentList = AllSpoilers;
        }
        else
        {
            CurrentList= SP_Database[_group - 1].SpList;
        }
        
        int count = CurrentList.Length;
        CurrentListObjs = new GameObject[count];
        CurListIDs = new List<int>(count);
        for (int i = 0; i < CurrentList.Length; i++)
        {
            SpoilerInfo _spoiler = CurrentList[i];
            CurrentListObjs[i] = CreateGridItem(_spoiler.ResId, _spoiler.Name, _spoiler.Price);
            CurListIDs.Add(_spoiler.ResId);
        }
        // Cloning left the template active, so it is hidden again here.
        ItemPatternGO.SetActiveRecursively(false);
        RootDragPanel.ResetPosition();
        ListGrid.Reposition();
        SetVisibilityParameters(false);
        
        // Keeps the highlight when the selected spoiler is also in the new list. Otherwise the
        // selection is dropped, so a row index from the old list is never used.
        if (SelectedId != -1)
        {
            int _index = CurListIDs.IndexOf(SelectedId);
            if (_index != -1)
            {
                SetGridItemActive(_index, true);
                SetVisibilityParameters(true);
            }
            else
            {
                SelectedId = -1;
            }
        }
    }


    /// <summary>
    /// Clones the template under the grid, so the template needs children named Name and Price. The
    /// clone is named after the res id.
    /// </summary>
    public GameObject CreateGridItem(int _id, string _name,float _price)
    {
        // The template is activated first so the clone comes out active.
        ItemPatternGO.SetActiveRecursively(true);


        GameObject _item = NGUITools.AddChild(ListGrid.gameObject, ItemPatternGO);
        UILabel _name_label = _item.transform.FindChild("Name").GetComponent<UILabel>();
        UILabel _price_label = _item.transform.FindChild("Price").GetComponent<UILabel>();
        _item.transform.localScale = new Vector3(1F, 1F, 1F);
        _item.name = _id.ToString();

        _name_label.text = _name;
        _price_label.text = ReturnFormat.Money(_price);       
        return _item;
    }

    public void ItemReleaseHandler(int _spoiler_id)
    {
        // Releasing the row that is already selected does nothing.
        if (SelectedId != _spoiler_id)
        {
            if (SelectedId != -1)
            {
                // The old row is found by its position in the current list and unhighlighted.
                int _old_index = CurListIDs.IndexOf(SelectedId);
                SetGridItemActive(_old_index, false);
            }


            int _new_index = CurListIDs.IndexOf(_spoiler_id);
            SelectedId = _spoiler_id;
            SetGridItemActive(_new_index, true);
            ChangeSpoilerHandler(_spoiler_id);
            SetVisibilityParameters(true);

            // A spoiler chosen before gets its cached adjustments back. A new one is added to the
            // cache and starts at the centre (0%).
            SpoilerInfo _proper_sp;
            int _cache_id = CachedSpoilersIds.IndexOf(_spoiler_id);
            if (_cache_id != -1)
            {
                _proper_sp = CachedSpoilersInfo[_cache_id];
                CurrentCachePos = _cache_id;
                SetCachedPercents();
                UpdatePercents();
            }
            else
            {
                _proper_sp = GetSpoilerInfo(_spoiler_id);
                CachedSpoilersIds.Add(_spoiler_id);
                CachedSpoilersInfo.Add(_proper_sp);
                CurrentCachePos = CachedSpoilersIds.Count - 1;
                NullPercents();
                UpdatePercents();
            }
        }
    }

    /// <summary>
    /// Linear search over all spoilers; returns null when no res id matches.
    /// </summary>
    public SpoilerInfo GetSpoilerInfo(int _res_id)
    {
        for (int i = 0; i < AllSpoilers.Length; i++)
        {
            if (AllSpoilers[i].ResId == _res_id)
            {
                return AllSpoilers[i];
            }
        }
        return null;
    }



    public void SetVisibilityParameters(bool _visible)
    {
        ParametersRoot.SetActiveRecursively(_visible);
    }

    public void SetGridItemActive(int _index, bool _selected)
    {
        // _index is a position in CurrentListObjs, and the row needs a Background child with a
        // UISprite.
        UISprite _back = CurrentListObjs[_index].transform.FindChild("Background").GetComponent<UISprite>();
        _back.color = ItemColors[_selected? 1 : 0];
    }

    public void NullPercents()
    {
        // 0.5 is the zero-percent centre of each scroll bar.
        LengthScrollBar.scrollValue = 0.5F;
        HeightScrollBar.scrollValue = 0.5F;
    }

    public void SetCachedPercents()
    {
        SpoilerInfo _info = CachedSpoilersInfo[CurrentCachePos];
        LengthScrollBar.scrollValue = _info.LengthAdjust;
        HeightScrollBar.scrollValue = _info.HeightAdjust;
    }

    void Update()
    {
        // Hold-to-repeat: the first repeat fires after the arrow has been held for 0.5 s, then
        // about one fires every 0.1 s.
        if (CurrentPressedArrow != -1)
        {
            PressedArrowTime += Time.deltaTime;
            if (!PressedArrowCycle)
            {
                if (PressedArrowTime > 0.5F)
                {
                    DoSliderStep();
                    PressedArrowCycle = true;
                    PressedArrowTime = 0F;
                }
            }
            else
            {
                if (PressedArrowTime > 0.1F)
                {
                    DoSliderStep();
                    PressedArrowTime = 0F;
                }
            }  

        }
    }

    /// <summary>
    /// Press and release both call this with the same code. The press starts the hold, and the
    /// release takes one more step and stops it, so a tap shorter than 0.5 s moves exactly one
    /// step. A different code switches the held arrow without taking a step.
    /// </summary>
    public void SetPressSliderArrows(int _arr_code)
    {
        if (CurrentPressedArrow == _arr_code)
        {
            DoSliderStep();
            CurrentPressedArrow = -1;
        }
        else
        {
            CurrentPressedArrow = _arr_code;
        }
        PressedArrowTime = 0F;
        PressedArrowCycle = false;
    }

    float RangeValue(float _v)
    {
        return Mathf.Clamp(_v, 0F, 1F);
    }

    /// <summary>
    /// Moves one scroll bar by 0.02, which is one percentage point on the ±25% scale, clamped to
    /// 0–1. Any other arrow code changes nothing but still refreshes the labels.
    /// </summary>
    public void DoSliderStep()
    {
        float _length = LengthScrollBar.scrollValue;
        float _height = HeightScrollBar.scrollValue;
        float _delta = 0.02F;

        switch (CurrentPressedArrow)
        {
            case 0: //lengthdec
                LengthScrollBar.scrollValue = RangeValue(_length - _delta);
                break;
            case 1: //heightdec
                HeightScrollBar.scrollValue = RangeValue(_height - _delta);
                break;
            case 2: //lengthinc
                LengthScrollBar.scrollValue = RangeValue(_length + _delta);
                break;
            case 3: //heightinc
                HeightScrollBar.scrollValue = RangeValue(_height + _delta);
                break;

        }

        UpdatePercents();
    }

    /// <summary>
    /// Converts both scroll values to whole percents by flooring: 0.71 gives 10.5, which becomes
    /// 10, and 0.29 gives -10.5, which becomes -11. The raw values are then stored in the current
    /// cache entry and the percents are reported.
    /// </summary>
    public void UpdatePercents()
    {
        float _length = LengthScrollBar.scrollValue;
        float _height = HeightScrollBar.scrollValue;
        int _lengthpercent = Mathf.FloorToInt(ConvertScrollValueToPercents(_length));
        int _heightpercent = Mathf.FloorToInt(ConvertScrollValueToPercents(_height));
        if (CurrentCachePos!=-1)
        {
            SpoilerInfo _c_info = CachedSpoilersInfo[CurrentCachePos];
            _c_info.LengthAdjust = _length;
            _c_info.HeightAdjust = _height;
        }
        // Positive values get a '+'; zero and negative values get none, since the minus comes from
        // ToString.
        LengthPercent.text = (_lengthpercent != 0 ? (_lengthpercent < 0 ? string.Empty : "+") : string.Empty) + _lengthpercent.ToString() + "%";
        HeightPercent.text = (_heightpercent != 0 ? (_heightpercent < 0 ? string.Empty : "+") : string.Empty) + _heightpercent.ToString() + "%";
        ChangeSpoilerSizeHandler(_lengthpercent, _heightpercent);
    }
    /// <summary>
    /// Maps 0–1 linearly to -25 to +25 as (v - 0.5) * 50, so 0.6 gives 5.
    /// </summary>
    private float ConvertScrollValueToPercents(float _s_value)
    {
        _s_value = _s_value - 0.5F;
        return _s_value * 2F * 25F;
    }

    #region UIAcess

    public void SpoilersSell()
    {
        SellHandler();
    }

    /// <summary>
    /// Rebuilds the list every time, even when the group is unchanged.
    /// </summary>
    public void SpoilersSwitchSet(int _group_id)
    {
        CurrentGroupId = _group_id;
        ClearList();
        BuildList(CurrentGroupId);
        UpdateSpSetName();
    }

    public void SpoilersSwitchSetLeft()
    {
        // List groups 0 to 3 wrap around, so moving left from 0 goes to 3.
        int _new_group = CurrentGroupId-1;
        if (_new_group < 0)
        {
            _new_group = 3;
        }        
        SpoilersSwitchSet(_new_group);        
    }

    public void SpoilersSwitchSetRight()
    {
        int _new_group = CurrentGroupId + 1;
        // Moving right from 3 goes back to 0.
        if (_new_group >3)
        {
            _new_group = 0;
        }
        SpoilersSwitchSet(_new_group);
    }

    public void UpdateSpSetName()
    {
        // Group 0 has no database entry, so its name comes from SystemLabels[1].
        CurSetNameLabel.text = (CurrentGroupId == 0 ? SystemLabels[1] : SP_Database[CurrentGroupId - 1].Name);
    }

    /// <summary>
    /// Needs a selection; while CurrentCachePos is -1 the list indexer throws.
    /// </summary>
    public SpoilerInfo GetCurrentSpoilerInfo()
    {
        return CachedSpoilersInfo[CurrentCachePos];
    }

    /// <summary>
    /// Passes -1 when the current spoiler has the installed res id and exactly equal adjustments
    /// (nothing new to buy), and 1 otherwise. Both sides are in scroll-bar space.
    /// </summary>
    public void SpoilersBuy() 
    {
        SpoilerInfo _info = CachedSpoilersInfo[CurrentCachePos];
        if (BoughtSpoiler != null && _info.ResId == BoughtSpoiler.ResId && _info.HeightAdjust == BoughtSpoiler.HeightAdjust && _info.LengthAdjust == BoughtSpoiler.LengthAdjust)
        {
            BuyHandler(-1);
        }
        else
        {
            BuyHandler(1);
        }        
    }

    public void SpoilersChangeCamera()
    {
        // Cycles camera positions 2, 3, 4 and then back to 2.
        CurrentCameraPos++;
        if (CurrentCameraPos>4)
        {
            CurrentCameraPos = 2;
        }
        CreateMenu.ChangeCameraPosition(CurrentCameraPos);

    }

    public void SpoilersReturnOld()
    {
        // Reselects the installed spoiler with its installed adjustments; does nothing when no
        // spoiler is installed.
        if (BoughtSpoiler != null)
            SetBoughtSpoiler(BoughtSpoiler, true);
    }
    #endregion
}
