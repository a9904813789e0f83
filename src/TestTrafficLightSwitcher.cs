/*
 * Runs a start countdown on the TrafficLight/Light renderer. Every 2 seconds it drops the
 * renderer's last material, going from three materials to two and then one. After the second drop
 * it sets RaceStart, which ends all further updates.
 */
using UnityEngine;

public class TestTrafficLightSwitcher : MonoBehaviour {

    private const float SWITCH_TIME = 2F;
    private Renderer TrafficLightRender;
    private float SwitchTime = SWITCH_TIME;
    private int SwitchCount;
    private bool RaceStart;
    void Start()
    {
        TrafficLightRender = GameObject.Find("TrafficLight").transform.FindChild("Light").renderer;
    }
	
    void Update()
    {
        if (!RaceStart)
        {
            SwitchTime -= Time.deltaTime;

            if (SwitchTime <= 0F && SwitchCount < 2)
            {
                SwitchCount++;
                Material[] _materials = TrafficLightRender.materials;
                // 3 - SwitchCount keeps 2 materials on the first switch and 1 on the second.
                System.Array.Resize(ref _materials, 3 - SwitchCount);
                TrafficLightRender.materials = _materials;
                if (SwitchCount == 2)
                {
                    RaceStart = true;
                }
                else
                {
                    SwitchTime = SWITCH_TIME;
                }

            }
        }
	}
}
