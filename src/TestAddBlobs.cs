/*
 * On start, fits a car with a shadow blob and two front spotlights loaded from Resources. If
 * SoundEnable is set, it also sets up engine sound through the car's SoundController.
 */
using UnityEngine;


public class TestAddBlobs : MonoBehaviour
{
    [HideInInspector]
    public bool SoundEnable;
    [HideInInspector]
    public bool RivalCar;

    [HideInInspector]
    public bool ShadowEnable = true;

    [HideInInspector]
    public bool FrontLightsEnable = true;

    [HideInInspector]
    public Transform[] FLs = new Transform[2];

	
	void Start () 
    {
        Object shadow_prefab = Resources.Load("CarShadowBlob", typeof(GameObject));
        Object light_prefab = Resources.Load("FrontSpotLight", typeof(GameObject));

        // The body mesh is either Body/body or Body/kit_standart/body.
        Transform _body = transform.FindChild("Body").FindChild("body");
        if (_body==null)
            _body = transform.FindChild("Body").FindChild("kit_standart").FindChild("body");

        Transform shadow;

        Vector3 bounds = _body.renderer.bounds.size;

        if (ShadowEnable)
        {
            shadow = ((GameObject)Instantiate(shadow_prefab)).transform;
            // The shadow goes on layer 10, parented to the car, 0.03 above its origin and turned
            // 90° about Y.
            shadow.gameObject.layer = 10;
            shadow.parent = transform;
            shadow.localPosition = new Vector3(0F, 0.03F,0F);
            shadow.localRotation = Quaternion.Euler(new Vector3(0F,90F, 0F));
        }

        if (FrontLightsEnable)
        {
            string[] lightnames = new string[2] { "Left", "Right" };
            Transform _lenslights = transform.FindChild("Body").FindChild("LensLights");

            // Studio mode uses a separate spotlight prefab.
            bool _studio = Configuration.Mode == GameModeE.Studio;
            if (_studio)
            {
                light_prefab = Resources.Load("FrontSpotLightStudio", typeof(GameObject));
            }

            for (int i = 0; i < 2; i++)
            {
                Transform _fl = FLs[i];
                // Each light is placed at the LeftFrontLight or RightFrontLight marker under
                // LensLights and stored in FLs, replacing any earlier entry.
                Transform _fl_Data = _lenslights.FindChild(lightnames[i] + "FrontLight");

                _fl = FLs[i] = ((GameObject)Instantiate(light_prefab)).transform;
                _fl.parent = _lenslights;
                _fl.localPosition = _fl_Data.localPosition;
                _fl.localRotation = new Quaternion();
            }
        }


        if (SoundEnable)
        {
            SoundController _soundController = gameObject.GetComponent<SoundController>();
            _soundController.engineThrottle = (AudioClip)Resources.Load("EngineSound", typeof(AudioClip));
            _soundController.engineThrottlePitchFactor = 0.9F;
            _soundController.InitSound();
            if (RivalCar)
            {
                // Rival cars play the engine at 1/1.7 of the sound level.
                _soundController.SoundLevel /= 1.7F;            
            }
        }


	}	
}
