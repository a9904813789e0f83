/*
 * The camera of the "Main Camera" object. While enabled it follows the player's car: in the race
 * from the view gindex chosen in the settings (0 rear, 1 front bumper, 2 hood); in the garage it
 * circles the car as the screen is dragged. CreateMenu switches it off to hold the camera at a
 * fixed point and on again to look around.
 */
using UnityEngine;

public class CarCameras : MonoBehaviour
{
	//race camera: 0 - rear, 1 - front bumper, 2 - hood
	public int gindex;
	
	//race cameras' points in the car's space
	private Vector3[] RacePoints = new Vector3[]{new Vector3(0f, 1.6f, -5.5f), new Vector3(0f, 0.6f, 2.4f), new Vector3(0f, 1.3f, 0.4f)};
	
	//look around in the garage
	private Vector3 StartPosition;
	private bool AroundReady;
	private float AroundAngle;
	private float AroundDistance;
	private float AroundHeight;
	private float LastMouseX;
	
	void Awake()
	{
		StartPosition = transform.position;
	}
	
	void Start()
	{
		if(Configuration.Data != null)
			gindex = Configuration.Data.SavedCamera;
	}
	
	void LateUpdate()
	{
		if(StaticCarsController.UserCurrentCar == null)
			return;
		Transform target = StaticCarsController.UserCurrentCar.CarGO.transform;
		
		if(Configuration.Mode == GameModeE.Race)
		{
			int index = (gindex >= 0 && gindex < RacePoints.Length) ? gindex : 0;
			transform.position = target.TransformPoint(RacePoints[index]);
			transform.rotation = target.rotation;
			if(index == 0)
				transform.LookAt(target.position + Vector3.up);
			return;
		}
		
		//the first time: keep the scene's distance and height from the car
		if(!AroundReady)
		{
			Vector3 offset = StartPosition - target.position;
			AroundDistance = new Vector2(offset.x, offset.z).magnitude;
			AroundHeight = offset.y;
			AroundAngle = Mathf.Atan2(offset.x, offset.z) * Mathf.Rad2Deg;
			AroundReady = true;
		}
		
		if(Input.GetMouseButtonDown(0))
			LastMouseX = Input.mousePosition.x;
		if(Input.GetMouseButton(0))
		{
			AroundAngle += (Input.mousePosition.x - LastMouseX) * 0.3f;
			LastMouseX = Input.mousePosition.x;
		}
		
		transform.position = target.position + Quaternion.Euler(0f, AroundAngle, 0f) * new Vector3(0f, AroundHeight, AroundDistance);
		transform.LookAt(target.position);
	}
}
