using UnityEngine;

public class BodyKitsController : MonoBehaviour {

    private CurrentCarInfo CarInfo;

    private int _cur;
    private Transform PreTransform;

    private Transform SWheelsTransform;
    private Vector3[] WheelsPosition;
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

        _cur = 0;
        PreTransform = CarInfo.RecursiveFindTransform("kit_standart");

        //колеса
        SWheelsTransform = CarInfo.RecursiveFindTransform("wheels_kit_standart");
        SpoilerPosition = CarInfo.RecursiveFindTransform("spoiler_position");
        SpoilerPositionKit2 = CarInfo.RecursiveFindTransform("spoiler_position_kit02");
        SpoilerAvailable = SpoilerPosition!=null;
        SpoilerId = -1;
        WheelsPosition = new Vector3[4];
        for (int i = 0; i < 4; i++ )
        {
            Transform kit = CarInfo.RecursiveFindTransform("wheels_kit0" + (i + 1));
            WKits[i] = kit != null;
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
        _cur = _kit;
        if (_cur > 4) _cur = 4;
        if (_cur < 0) _cur = 0;

        PreTransform = ReturnBodyKit();
        //колеса
        Transform pw = ReturnWheelsKit();
       
        StaticHelpFunctions.VisibleMultiChildren(PreTransform, true);
        ChangeWheelsPosition(pw);
        //материал всем терфакам назначить
        GameObject newkit = _cur == 0 ? CarInfo.BodyGO : CarInfo.BodyKitsGO[_cur - 1];
        ChangeSpoilerMaterial(newkit.renderer.material);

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
        SpoilerModel.transform.parent = SpoilerPositionKit2 == null ? SpoilerPosition : (_cur < 2? SpoilerPosition : SpoilerPositionKit2);
        
        SpoilerModel.transform.localPosition = new Vector3(0,0,0);
        SpoilerModel.transform.localEulerAngles = new Vector3(0,0,0);
        SpoilerDefaultScale = SpoilerModel.transform.localScale;
    }

    public void ChangeSpoilerMaterial(Material _mat)
    {
        if (SpoilerModel != null)
        {
            if(CarInfo.Name == "Kopeyka")
            {
                GameObject newkit = _cur == 0 ? CarInfo.BodyGO : CarInfo.BodyKitsGO[_cur - 1];
                _mat = newkit.renderer.material;                
            }
            SpoilerModel.renderer.material = _mat;
        }
    }

    public void ChangeSpoilerScales(int _length, int _height)
    {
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
        string num = "kit_standart";
        if (_cur > 0) num = "kit0" + _cur.ToString();
       
        return CarInfo.RecursiveFindTransform(num);
    }

    private Transform ReturnWheelsKit()
    {
        string num = "wheels_kit_standart";
        if (_cur > 0 && WKits[_cur-1] == true) num = "wheels_kit0" + _cur.ToString();
       
        return CarInfo.RecursiveFindTransform(num);
    }

    private void ChangeWheelsPosition(Transform _new)
    {
        string[] wheelsnames= new string[4] { "FL", "FR", "RL", "RR" };
        Transform w = SWheelsTransform;        
        for (int i = 0; i < 4; i++)
        {
            Vector3 newpos;
            if (w != _new)
            {
                Transform wnew = _new.FindChild("wheel" + wheelsnames[i]);
                newpos = wnew.localPosition; 
            }
            else
            {
                newpos = WheelsPosition[i];
            }     
             w.FindChild("wheel" + wheelsnames[i]).localPosition = newpos;
        }
    }

}
