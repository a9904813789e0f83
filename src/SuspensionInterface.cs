/*
 * Drives the garage suspension screen. Two scroll bars set suspension distance and mass point, and
 * held arrow buttons nudge them with auto-repeat. Every change is shown in labels, mirrored into
 * BoughtSuspension and reported through the change handler. Stored suspension values are
 * scroll-bar positions from 0 to 1, centred at 0.5; only the labels convert them, distance through
 * the min and max limits and mass to ±100%. SetSystemLabels must run before Init, which reads
 * label formats 0 to 2.
 */
using UnityEngine;

public class SuspensionInterface : MonoBehaviour {

    public GarageInterfaceController InterfaceControl;
    public GameObject Root;
    public UILabel OldParametersLabel;
    public UILabel PriceLabel;
    public UILabel SuspensionDistLabel;
    public UILabel MassPointLabel;
    public UIScrollBar SuspDistScrollBar;
    public UIScrollBar MassPointScrollBar;
    [HideInInspector]
    public int CurrentCameraPos;
    /// <summary>
    /// Suspension installed before the screen opened, or null for none. BoughtSuspension tracks the
    /// current scroll values.
    /// </summary>
    public SuspensionInfo OldSuspension;
    public SuspensionInfo BoughtSuspension;
    public UILabel[] TopLabels;
    public UILabel[] ButtonsLabels;

    private string[] SystemLabels;
    private DelegateVoidOneInt BuyHandler;
    private DelegateVoidNoParams StockHandler;
    private DelegateVoidTwoFloat ChangeSuspensionHandler;
    private float MinLimit;
    private float MaxLimit;
    private bool AlreadyInit;
    private int CurrentPressedArrow = -1;
    private float PressedArrowTime;
    private bool PressedArrowCycle;
    

    public void VisibleRoot(bool _visible)
    {
        InterfaceControl.StretchUIPanel(!_visible);
        Root.SetActiveRecursively(_visible);
    }

    public void Init(SuspensionInfo _old_suspension,SuspensionLimits _limits,DelegateVoidOneInt _buy_handler,DelegateVoidNoParams _stock_handler,DelegateVoidTwoFloat _change_handler)
    {
        // Runs once until Unload. Without an old suspension the scroll bars keep their current
        // positions.
        if (!AlreadyInit)
        {
            BuyHandler = _buy_handler;
            StockHandler = _stock_handler;
            ChangeSuspensionHandler = _change_handler;
            CurrentCameraPos = 8;
            CurrentPressedArrow = -1;
            PressedArrowTime = 0;
            PressedArrowCycle = false;
            OldSuspension = _old_suspension;
            // Created before UpdatePercents runs, because that method writes into it.
            BoughtSuspension = new SuspensionInfo();
            MinLimit = _limits.MinDistance;
            MaxLimit = _limits.MaxDistance;
            AlreadyInit = true;

            if (OldSuspension != null)
            {
                SuspDistScrollBar.scrollValue = OldSuspension.SuspensionDistance;
                MassPointScrollBar.scrollValue = OldSuspension.MassPointPercent;
            }
            
            UpdateOldInfoLabels();
            VisibleRoot(true);
            UpdatePercents();
        }
    }

    public void SetSystemLabels(string[] _system)
    {
        SystemLabels = _system;
    }

    public void SetTopLabelsAndButtons(string[] _labels, string[] _buttons)
    {
        for (int i = 0; i < _labels.Length; i++)
            TopLabels[i].text = _labels[i];
        for (int i = 0; i < _buttons.Length; i++)
            ButtonsLabels[i].text = _buttons[i];
    }
    public void SetPriceLabel(string _price)
    {
        PriceLabel.text = _price;
    }

    public void Unload()
    {
        // NullPercents runs before BoughtSuspension is cleared, because its UpdatePercents call
        // still writes into it.
        CurrentCameraPos = 8;
        AlreadyInit = false;
        VisibleRoot(false);
        NullPercents();
        BoughtSuspension = null;
    }

    public void NullPercents()
    {
        MassPointScrollBar.scrollValue = 0.5F;
        SuspDistScrollBar.scrollValue = 0.5F;
        UpdatePercents();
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
    /// Press and release call this with the same code. The press starts the hold, and the release
    /// takes one final step and stops it.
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
    /// Mass moves by 0.01 per step (2 points on its ±100% scale) and distance by 0.04; both are
    /// clamped to 0–1.
    /// </summary>
    public void DoSliderStep()
    {
        float _mass = MassPointScrollBar.scrollValue;
        float _suspdist = SuspDistScrollBar.scrollValue;
        float _delta = 0.04F;

        switch (CurrentPressedArrow)
        {
            case 0: //massdec
                MassPointScrollBar.scrollValue = RangeValue(_mass - _delta/4F);
                break;
            case 1: //suspdistdec
                SuspDistScrollBar.scrollValue = RangeValue(_suspdist - _delta);
                break;
            case 2: //massinc
                MassPointScrollBar.scrollValue = RangeValue(_mass + _delta/4F);
                break;
            case 3: //suspdistinc
                SuspDistScrollBar.scrollValue = RangeValue(_suspdist + _delta);
                break;

        }

        UpdatePercents();
    }

    public void UpdatePercents()
    {
        float _mass = MassPointScrollBar.scrollValue;
        float _suspdist = SuspDistScrollBar.scrollValue;
        float _suspdist_val = ConvertDist(_suspdist);
        int _mass_val = ConvertMass(_mass);
        int _suspdist_ival = ConvertDistToInt(_suspdist_val);


        // SystemLabels[0] is a format with one slot for the whole distance value. For example,
        // mass 0.6 is shown as +20%.
        SuspensionDistLabel.text = (_suspdist_ival >= 0 ? "+" : string.Empty) + string.Format(SystemLabels[0],_suspdist_ival.ToString());
        MassPointLabel.text = ((_mass_val >= 0) ? "+" : string.Empty) + _mass_val.ToString() + "%";
        BoughtSuspension.SuspensionDistance = _suspdist;
        BoughtSuspension.MassPointPercent = _mass;
        ChangeSuspensionHandler(_suspdist,_mass);
    }
    /// <summary>
    /// (v - 0.5) * 0.25 / 0.125 gives a fraction from -1 to 1. Its magnitude is multiplied by
    /// MinLimit below the centre and by MaxLimit above it, so 0.75 gives 0.5 × MaxLimit and 0.25
    /// gives 0.5 × MinLimit.
    /// </summary>
    private float ConvertDist(float _s_value)
    {
        _s_value = _s_value - 0.5F;
        _s_value =  _s_value * 0.25F;

        if (_s_value < 0F)
        {
           _s_value = -_s_value / 0.125F * MinLimit;
        }
        else
        {
           _s_value = _s_value / 0.125F * MaxLimit;
        }
        return _s_value;
    }

    private int ConvertDistToInt(float _value)
    {
        // Converts to hundredths rounded to the nearest integer, so 0.123 becomes 12.
        _value = _value * 100F;
        return Mathf.RoundToInt(_value);
        
    }
    private int ConvertMass(float _s_value)
    {        
        // Rounds (v - 0.5) * 200, so 0 gives -100, 0.5 gives 0 and 1 gives +100.
        return Mathf.RoundToInt((_s_value - 0.5F) * 200F);
    }

    public void UpdateOldInfoLabels()
    {
        // SystemLabels[1] takes the signed distance and mass in slots 0 and 1. SystemLabels[2] is
        // shown when there is no old suspension.
        if (OldSuspension != null)
        {
            float _dist = ConvertDist(OldSuspension.SuspensionDistance);
            int _mass = ConvertMass(OldSuspension.MassPointPercent);
            int _int_dist = ConvertDistToInt(_dist);
            string _dist_text = ((_int_dist >= 0) ? "+" : string.Empty) + _int_dist.ToString();
            string _mass_text = ((_mass >= 0) ? "+" : string.Empty) + _mass.ToString();
            OldParametersLabel.text = string.Format(SystemLabels[1], _dist_text, _mass_text);
        }
        else
        {
            OldParametersLabel.text = SystemLabels[2];
        }
        
    }

    #region UI access

    public void SuspensionInstall()
    {
        // Passes -1 when an old suspension exists and both current values equal it exactly, and 1
        // otherwise, including whenever there is no old suspension.
        if (OldSuspension != null && BoughtSuspension.SuspensionDistance == OldSuspension.SuspensionDistance && BoughtSuspension.MassPointPercent == OldSuspension.MassPointPercent)
        {
            BuyHandler(-1);
        }
        else
        {
            BuyHandler(1);
        }
    }

    public void SuspensionReturnStock()
    {
        StockHandler();
    }

    #endregion
}
