/*
 * Swaps a car's visible body kit, wheel placement and optional spoiler by looking up named child
 * transforms through CurrentCarInfo. Init must run first, caching the standard kit, the spoiler
 * mounts and the standard wheels' local positions. ChangeKit hides the old kit, clamps the index,
 * shows the new one, moves the wheels and reapplies the body material to the spoiler. The spoiler
 * methods create, recolour and rescale the single instance held in SpoilerModel.
 */
using UnityEngine;

public class BodyKitsController : MonoBehaviour {

    private CurrentCarInfo CarInfo;

    private int CurrentKit;
    private Transform PreTransform;

    private Transform SWheelsTransform;
    /// <summary>
    /// Local positions of the standard wheels, used to restore them when a kit has no wheel set of
    /// its own.
    /// </summary>
    private Vector3[] WheelsPosition;
    /// <summary>
    /// Entry i is true when a "wheels_kit0(i+1)" transform exists for body kit i+1.
    /// </summary>
    private bool[] WKits = new bool[4];

    private bool SpoilerAvailable = false;
    private Transform SpoilerPosition;
    private Transform SpoilerPositionKit2;
    private int SpoilerId;
    private GameObject SpoilerModel;
    private Vector3 SpoilerDefaultScale;

    public void Init(CurrentCarInfo _car)
    {
        CarInfo = _car;

        CurrentKit = 0;
        PreTransform = CarInfo.RecursiveFindTransform("kit_standart");

        //колеса
        SWheelsTransform = CarInfo.RecursiveFindTransform("wheels_kit_standart");
        SpoilerPosition = CarInfo.RecursiveFindTransform("spoiler_position");
        SpoilerPositionKit2 = CarInfo.RecursiveFindTransform("spoiler_position_kit02");
        // A car without "spoiler_position" has no spoiler mount; a SpoilerId of -1 means no
        // spoiler is fitted.
        SpoilerAvailable = SpoilerPosition!=null;
        SpoilerId = -1;
        WheelsPosition = new Vector3[4];
        for (int i = 0; i < 4; i++ )
        {
            Transform kit = CarInfo.RecursiveFindTransform("wheels_kit0" + (i + 1));
            WKits[i] = kit != null;
            // The child order must match FL, FR, RL, RR, because ChangeWheelsPosition restores
            // these positions by name in that order.
            WheelsPosition[i] = SWheelsTransform.GetChild(i).localPosition;
        }
    }

    public void ChangeKit(int _kit)
    {      
        StaticHelpFunctions.VisibleMultiChildren(PreTransform, false);
        if (CarInfo.Name == "Ironclaw")
        {
            int MaxKitNumber = Configuration.ta() - 1;
            if (_kit > MaxKitNumber) 
                _kit = MaxKitNumber;
        }
        CurrentKit = _kit;
        // For example, a _kit of 7 becomes 4 and -2 becomes 0, which keeps BodyKitsGO[CurrentKit -
        // 1] within kits 1 to 4.
        if (CurrentKit > 4) CurrentKit = 4;
        if (CurrentKit < 0) CurrentKit = 0;

        PreTransform = ReturnBodyKit();
        //колеса
        Transform wheelsKit = ReturnWheelsKit();
       
        StaticHelpFunctions.VisibleMultiChildren(PreTransform, true);
        ChangeWheelsPosition(wheelsKit);
        //материал всем терфакам назначить
        GameObject newkit = CurrentKit == 0 ? CarInfo.BodyGO : CarInfo.BodyKitsGO[CurrentKit - 1];
        ChangeSpoilerMaterial(newkit.renderer.material);

        // On cars with a second mount, the fitted spoiler is rebuilt so it moves to the mount that
        // matches the new kit.
        if (SpoilerPositionKit2 != null && SpoilerId != -1)
        {
            ChangeSpoiler(SpoilerId);
            ChangeSpoilerMaterial(newkit.renderer.material);
        }
    }

    public void ChangeSpoiler(int _sp_id)
    {
        if (_sp_id == -1)
        {
            //снять спойлер
            SpoilerId = -1;
            if (SpoilerModel != null)
            {
                Destroy(SpoilerModel);
            }
            return;
        }

        SpoilerId = _sp_id;
        if (SpoilerModel != null)
        {
            Destroy(SpoilerModel);
        }
        SpoilerModel = (GameObject)Instantiate(Resources.Load("SpoilersModels/sp" + _sp_id));
        // Kits 0 and 1 use spoiler_position; kits 2 and up use spoiler_position_kit02 when it
        // exists.
        SpoilerModel.transform.parent = SpoilerPositionKit2 == null ? SpoilerPosition : (CurrentKit < 2? SpoilerPosition : SpoilerPositionKit2);
        
        SpoilerModel.transform.localPosition = new Vector3(0,0,0);
        SpoilerModel.transform.localEulerAngles = new Vector3(0,0,0);
        // The freshly loaded spoiler's scale is the base that ChangeSpoilerScales multiplies.
        SpoilerDefaultScale = SpoilerModel.transform.localScale;
    }

    public void ChangeSpoilerMaterial(Material _mat)
    {
        if (SpoilerModel != null)
        {
            // For this car the passed material is ignored, and the current kit's body material is
            // used instead.
            if(CarInfo.Name == "Kopeyka")
            {
                GameObject newkit = CurrentKit == 0 ? CarInfo.BodyGO : CarInfo.BodyKitsGO[CurrentKit - 1];
                _mat = newkit.renderer.material;                
            }
            SpoilerModel.renderer.material = _mat;
        }
    }

    public void ChangeSpoilerScales(int _length, int _height)
    {
        // Each unit adds 1%: a _height of 20 gives y times 1.2, and a _length of -10 gives z times
        // 0.9, while x stays unchanged.
        Vector3 newscales = new Vector3(SpoilerDefaultScale.x, SpoilerDefaultScale.y * (1.0f + _height* 0.01f), SpoilerDefaultScale.z * (1.0f + _length * 0.01f));
        if (SpoilerModel != null)
        {
            SpoilerModel.transform.localScale = newscales;
        }
    }

    void Update()
    {
        bool left = Input.GetKeyDown(KeyCode.R);
        bool right = Input.GetKeyDown(KeyCode.G);
        if (!left && right)
        {
        }

        bool left2 = Input.GetKeyDown(KeyCode.P);
        bool right2 = Input.GetKeyDown(KeyCode.L);
        if (!left2 && right2)
        {
        }
    }

    private Transform ReturnBodyKit()
    {
        string kitName = "kit_standart";
        if (CurrentKit > 0) kitName = "kit0" + CurrentKit.ToString();
       
        return CarInfo.RecursiveFindTransform(kitName);
    }

    private Transform ReturnWheelsKit()
    {
        string kitName = "wheels_kit_standart";
        // A kit without its own wheel set falls back to the standard wheels.
        if (CurrentKit > 0 && WKits[CurrentKit-1] == true) kitName = "wheels_kit0" + CurrentKit.ToString();
       
        return CarInfo.RecursiveFindTransform(kitName);
    }

    private void ChangeWheelsPosition(Transform _new)
    {
        string[] wheelsnames= new string[4] { "FL", "FR", "RL", "RR" };
        Transform standardWheels = SWheelsTransform;        
        for (int i = 0; i < 4; i++)
        {
            Vector3 newpos;
            // The standard wheel objects are always the ones moved: a kit's wheel set only
            // supplies the target positions, and the standard set gets its cached positions back.
            if (standardWheels != _new)
            {
                Transform newWheel = _new.FindChild("wheel" + wheelsnames[i]);
                newpos = newWheel.localPosition; 
            }
            else
            {
                newpos = WheelsPosition[i];
            }     
             standardWheels.FindChild("wheel" + wheelsnames[i]).localPosition = newpos;
        }
    }

}
