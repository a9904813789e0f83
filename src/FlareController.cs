/*
 * Added to every car by CurrentCarInfo: keeps the car's lens flares off while
 * CreateMenu.ExceptCameraFlares is set (the garage camera at a close fixed point) and on otherwise.
 */
using UnityEngine;

public class FlareController : MonoBehaviour
{
	private LensFlare[] Flares;
	
	void Start()
	{
		Flares = GetComponentsInChildren<LensFlare>();
	}
	
	void LateUpdate()
	{
		bool _visible = !CreateMenu.ExceptCameraFlares;
		for(int i = 0; i < Flares.Length; i++)
			Flares[i].enabled = _visible;
	}
}
