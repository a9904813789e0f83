/*
 * Drives the garage rim screen by joining five rim groups into one combined list, building an NGUI
 * grid for the chosen group, and tracking the selected rim, tire profile and camera spot. It
 * reports each change through the handlers given to Init. SetSystemLabels must run before Init,
 * because Init and UpdateSpSetName read SystemLabels[0] and [1]. SetDefaultInfo then loads the old
 * or stock wheel data, switches to that rim's group and selects it. DiskBuy compares the present
 * choice with the old one, and Unload clears all state so Init can run again.
 */
using UnityEngine;

public class DiskData:MonoBehaviour
{
    public bool HideBrakes;
    public float BrakeDistance=-0.015f;
    public float[] ProfilesDepth = new float[3]{0.088f,0.090f,0.088f};
}

public class DiskInterfaceController : MonoBehaviour
{
    #region components
    [HideInInspector]
    public DiskGroup[] Disk_Database;
    public GarageInterfaceController InterfaceControl;
    #endregion
    public GameObject Root;
    public UIDraggablePanel RootDragPanel;
    public UILabel OldDiskLabel;
    public UILabel CurSetNameLabel;
    public UILabel WheelRadiusLabel;

    public UIScrollBar MainScrollBar;

    public UIGrid ListGrid;
    public GameObject ItemPatternGO;

    public UILabel RadiusLabel;
    public GameObject[] RadiusArrows;
    public UILabel[] TopLabels;
    public UILabel[] ButtonLabels;


    /// <summary>
    /// All rims from Disk_Database[0] to [4] in group order, built by Init; grid group 0 shows this
    /// array and GetDiskInfo searches it.
    /// </summary>
    DiskInfo[] AllDisks;

    /// <summary>
    /// 0 means the combined list; 1 to 5 map to Disk_Database[group-1].
    /// </summary>
    int CurrentGroupId;
    /// <summary>
    /// Parallel to CurListIDs: index i of both refers to the same grid item, so a rim ResId is
    /// turned into a grid index through CurListIDs.
    /// </summary>
    GameObject[] CurrentListObjs;
    System.Collections.Generic.List<int> CurListIDs;

    /// <summary>
    /// ResId of the chosen rim (highlighted when the shown group holds it), or -1 when none is
    /// selected.
    /// </summary>
    int SelectedId;
    /// <summary>
    /// Tire profile index, kept in 0..2 by the arrow methods.
    /// </summary>
    int CurrentTireType;
    int DefaultWheelRadius;
    [HideInInspector]
    public int CurrentCameraPos;

    DefWheelData DefaultData;
    DefWheelData OldData;
    [HideInInspector]
    public DiskInfo BoughtDisk;

    Color[] ItemColors;

    DelegateVoidOneInt BuyHandler;
    DelegateVoidOneInt ChangeDiskHandler;
    DelegateVoidOneInt ChangeTireHandler;
    /// <summary>
    /// Makes Init a no-op until Unload clears it, so later Init calls keep the first handlers and
    /// database.
    /// </summary>
    bool AlreadyInit;


    string[] SystemLabels;

    /// <summary>
    /// The pattern item is always deactivated because it only serves as the template cloned by
    /// CreateGridItem.
    /// </summary>
    public void VisibleRoot(bool _visible)
    {
        InterfaceControl.StretchUIPanel(!_visible);
        Root.SetActiveRecursively(_visible);
        ItemPatternGO.SetActiveRecursively(false);
    }

    public void Init(DiskGroup[] _disk_db,DelegateVoidOneInt _handler,DelegateVoidOneInt _size_handler,DelegateVoidOneInt _buy_handler)
    {
        if(AlreadyInit)
            return;
        SelectedId=-1;
        CurrentGroupId=0;
        CurrentCameraPos=5;
        ItemColors = new Color[2]{new Color(1,1,1,0.58f),new Color(0.1f,0.66f,0,0.58f)};
        Disk_Database=_disk_db;
        BuyHandler=_buy_handler;
        ChangeDiskHandler=_handler;
        ChangeTireHandler=_size_handler;
        BoughtDisk=null;
        AlreadyInit=true;
        OldDiskLabel.text=SystemLabels[0];

        // Placeholder with disk id -1 until SetDefaultInfo supplies the real old data.
        OldData = new DefWheelData(0,0,-1);
        var disks0 = Disk_Database[0].DiskList;
        var disks1 = Disk_Database[1].DiskList;
        var disks2 = Disk_Database[2].DiskList;
        var disks3 = Disk_Database[3].DiskList;
        var disks4 = Disk_Database[4].DiskList;
        int length0 = disks0.Length, length1 = disks1.Length, length2 = disks2.Length, length3 = disks3.Length, length4 = disks4.Length;
        // Example: group lengths 3, 4, 2, 5, 1 give 15 entries, with group one at 0..2, group two
        // at 3..6, and so on by the offsets below.
        AllDisks = new DiskInfo[length0 + length1 + length2 + length3 + length4];
        System.Array.Copy(disks0, AllDisks, length0);
        System.Array.Copy(disks1, 0, AllDisks, length0, length1);
        System.Array.Copy(disks2, 0, AllDisks, length0 + length1, length2);
        System.Array.Copy(disks3, 0, AllDisks, length0 + length1 + length2, length3);
        System.Array.Copy(disks4, 0, AllDisks, length0 + length1 + length2 + length3, length4);

        VisibleRoot(true);
        BuildList(0);
        UpdateSpSetName();
    }

    public void SetSystemLabels(string[] _system)
    {
        SystemLabels=_system;
    }

    /// <summary>
    /// Sets only as many labels as each array holds, so the arrays must not be longer than
    /// TopLabels and ButtonLabels.
    /// </summary>
    public void SetTopLabelsAndButtons(string[] _labels,string[] _buttons)
    {
        for(int i=0;i<_labels.Length;i++)
        {
            TopLabels[i].text=_labels[i];
        }
        for(int i=0;i<_buttons.Length;i++)
        {
            ButtonLabels[i].text=_buttons[i];
        }
    }

    public void SetDefaultInfo(DefWheelData _old_data,DefWheelData _default_data)
    {
        OldData=_old_data;
        DefaultData=_default_data;
        DefaultWheelRadius=_default_data.WheelRadius;

        // Base radius is WheelRadius minus (2 - default profile); e.g. WheelRadius 17 with default
        // profile 1 gives R16.
        int wheel_radius_R=DefaultWheelRadius;
        int wheel_radius_R_def=(2-DefaultData.Profile);
        wheel_radius_R-=wheel_radius_R_def;

        WheelRadiusLabel.text="R"+(wheel_radius_R);
        // Old data wins over the stock data whenever it is present.
        CurrentTireType = (OldData != null ? OldData.Profile : DefaultData.Profile);
        int disk_id = (OldData != null ? OldData.DiskID : DefaultData.DiskID);
        DiskInfo disk = GetDiskInfo(disk_id);
        GenerateRadiusString();
        // Group is GroupID+1 because grid group 0 is the combined list; disk_id must exist in
        // AllDisks, since disk is used without a null check.
        DisksSwitchSet(disk.GroupID+1);
        // Highlights the rim and calls ChangeDiskHandler only when it differs from SelectedId.
        ItemReleaseHandler(disk_id);
        ChangeTireType();

        GenerateOldDiskString ();
    }

    public void Unload()
    {
        SelectedId=-1;
        CurrentGroupId=0;
        OldData=null;
        DefaultData=null;
        BuyHandler=null;
        ChangeDiskHandler=null;
        ChangeTireHandler=null;
        CurrentCameraPos=5;
        BoughtDisk=null;
        AlreadyInit=false;
        AllDisks=null;
        ClearList();
        VisibleRoot(false);
    }

    /// <summary>
    /// Destroys the grid objects; CurrentListObjs still holds the destroyed references until
    /// BuildList replaces the array.
    /// </summary>
    public void ClearList()
    {
        foreach(GameObject go in CurrentListObjs)
        {
            NGUITools.Destroy(go);
        }
    }

    /// <summary>
    /// Builds one grid item per rim of the group, then highlights the earlier selection again if it
    /// is in the new list; otherwise it stays chosen (the car keeps it) without a highlight.
    /// </summary>
    public void BuildList(int _group)
    {
        CurrentGroupId=_group;
        DiskInfo[] _disks;

        if(_group==0)
        {
            _disks=AllDisks;
        }
        else
        {
            _disks=Disk_Database[_group-1].DiskList;
        }
        int _disksLen=_disks.Length;
        CurrentListObjs=new GameObject[_disksLen];
		CurListIDs = new System.Collections.Generic.List<int>(_disksLen);
        for(int i=0;i<_disks.Length;i++)
        {
            DiskInfo disk=_disks[i];
			CurrentListObjs[i]=CreateGridItem(disk.ResId,disk.Name,disk.Price);
			CurListIDs.Add(disk.ResId);
        }
        // CreateGridItem activates the template so clones start active, so it is turned off again
        // once all are made.
        ItemPatternGO.SetActiveRecursively(false);
        RootDragPanel.ResetPosition();
        ListGrid.Reposition();
        if(SelectedId != -1){
            int index = CurListIDs.IndexOf(SelectedId);
            if(index != -1){
                SetGridItemActive(index,true);
            }
        }
    }

    /// <summary>
    /// Clones the template under the grid and names it by ResId; the template needs children "Name"
    /// and "Price" with UILabel components.
    /// </summary>
    public GameObject CreateGridItem(int _id,string _name,float _price)
    {
        ItemPatternGO.SetActiveRecursively(true);
        GameObject item=NGUITools.AddChild(ListGrid.gameObject,ItemPatternGO);
        UILabel _nameLabel=item.transform.FindChild("Name").GetComponent<UILabel>();
        UILabel _priceLabel=item.transform.FindChild("Price").GetComponent<UILabel>();
        item.transform.localScale = new Vector3(1,1,1);
		item.name=_id.ToString();
        _nameLabel.text=_name;
        _priceLabel.text=ReturnFormat.Money(_price);

        return item;
    }



    /// <summary>
    /// Does nothing when the rim is already selected; otherwise it moves the highlight and notifies
    /// ChangeDiskHandler.
    /// </summary>
    public void ItemReleaseHandler(int _disk_id)
    {
        if(SelectedId != _disk_id )
        {
            if(CurListIDs.Contains(SelectedId))
            {
                int index = CurListIDs.IndexOf(SelectedId);
                SetGridItemActive(index,false);
            }
            int new_index = CurListIDs.IndexOf(_disk_id);
            SelectedId = _disk_id;
            SetGridItemActive(new_index,true);
            ChangeDiskHandler(_disk_id);
        }
    }

    public DefWheelData GetCurrentWheelData()
    {
        // Carries the stored wheel radius, not the radius shown for the current profile.
        return new DefWheelData(DefaultWheelRadius,CurrentTireType,SelectedId);
    }

    /// <summary>
    /// Linear search over all rims; the first match wins and null is returned when none matches.
    /// </summary>
    public DiskInfo GetDiskInfo(int _res_id)
    {
        for(int i=0;i<AllDisks.Length;i++)
        {
            if(AllDisks[i].ResId==_res_id)
                return AllDisks[i];
        }
        return null;
    }

    public void SetGridItemActive(int _index,bool _selected)
    {
        UISprite _bg=CurrentListObjs[_index].transform.FindChild("Background").GetComponent<UISprite>();
        _bg.color=ItemColors[_selected?1:0]; 
    }

    /// <summary>
    /// Maps a scroll value of 0..1 to -25..25; e.g. 0.8 gives (0.8-0.5)*2*25 = 15.
    /// </summary>
    float ConvertScrollValueToPercents(float _s_value)
    {
        _s_value-=0.5f;
        return _s_value*2*25;
    }

    public void DisksSwitchSet(int _group_id)
    {
        CurrentGroupId=_group_id;
        ClearList();
        BuildList(CurrentGroupId);
        UpdateSpSetName();
    }

    public void DisksSwitchSetLeft()
    {
        int new_group=CurrentGroupId-1;
        // Groups wrap over 0..5, so moving left from 0 gives 5.
        if(new_group<0)
        new_group=5;
        DisksSwitchSet(new_group);
    }

    public void DisksSwitchSetRight()
    {
        int new_group=CurrentGroupId+1;
        if(new_group>5)
        new_group=0;
        DisksSwitchSet(new_group);
    }

    public void UpdateSpSetName()
    {
        CurSetNameLabel.text=(CurrentGroupId==0)?SystemLabels[1]:Disk_Database[CurrentGroupId-1].Name;
    }

    /// <summary>
    /// BuyHandler gets -1 when rim and profile both match the old choice, and 1 otherwise,
    /// including when OldData is null.
    /// </summary>
    public void DiskBuy()
    {
        DefWheelData _current=GetCurrentWheelData();
		if(OldData!=null && OldData.DiskID==_current.DiskID && OldData.Profile==_current.Profile)
            BuyHandler(-1);
        else
            BuyHandler(1);
    }

    public void GenerateRadiusString()
    {
        int wheel_radius_R=DefaultWheelRadius;
        int wheel_radius_R_def=(2-DefaultData.Profile);
        wheel_radius_R-=wheel_radius_R_def;

        // Adds (2 - profile) to the base; with base R16, profiles 0, 1, 2 show R18, R17, R16.
        int wheel_radius_R_active=wheel_radius_R+(2-CurrentTireType);
        RadiusLabel.text="R"+(wheel_radius_R_active);
    }

    /// <summary>
    /// Shows the old rim's name with its radius taken from the old profile, using the same formula
    /// as GenerateRadiusString.
    /// </summary>
    public void GenerateOldDiskString()
    {
        int old_type = (OldData != null ? OldData.Profile : DefaultData.Profile);
        int disk_id = (OldData != null ? OldData.DiskID : DefaultData.DiskID);

        int wheel_radius_R=DefaultWheelRadius;
        int wheel_radius_R_def=(2-DefaultData.Profile);
        wheel_radius_R-=wheel_radius_R_def;
        int wheel_radius_R_old=wheel_radius_R+(2-old_type);
        OldDiskLabel.text=GetDiskInfo(disk_id).Name+" R"+wheel_radius_R_old;
    }

    public void ChangeTireType()
    {
        ChangeTireHandler(CurrentTireType);
        GenerateRadiusString();
    }

    /// <summary>
    /// Right lowers the profile index and left raises it, both wrapping within 0..2; e.g. right
    /// from 0 gives 2.
    /// </summary>
    public void DiskArrowRight()
    {
        if(--CurrentTireType<0)
        {
            CurrentTireType=2;
        }
        ChangeTireType();
    }
    public void DiskArrowLeft()
    {
        if(++CurrentTireType>2)
        {
            CurrentTireType=0;
        }
        ChangeTireType();
    }
    public void DisksChangeCamera()
    {
        // Camera positions cycle 5, 6, 7, then back to 5.
        if(++CurrentCameraPos>7)
        {
            CurrentCameraPos=5;
        }
        CreateMenu.ChangeCameraPosition(CurrentCameraPos);
    }
    /// <summary>
    /// Re-applies the old data, which resets the group, the selected rim and the profile.
    /// </summary>
    public void DisksReturnOld()
    {
        SetDefaultInfo(OldData,DefaultData);
    }
}
