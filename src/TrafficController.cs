/*
 * Every 2 seconds, sets the renderer's material to the next entry of materials. It applies entries
 * 0 and 1, then stops when the index reaches 2.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {

    public Material[] materials;
    private int _materialIndex;
    private float time = 2F;
	
   
	void Update () 
    {
        if (_materialIndex != 2)
        {
            time -= Time.deltaTime;
            if (time <= 0F)
            {
                SwitchLight();
            }
        }
	}

    private void SwitchLight()
    {
        time = 2F;
        transform.gameObject.renderer.material = materials[_materialIndex];
        _materialIndex++;
    }
}
