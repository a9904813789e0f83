/*
 * Drag-race timing for one car. CarDragInformator compares the car's speed and distance travelled
 * with given thresholds and stores the shared raceTime in CarDragStatistics once each is reached.
 * Each check overwrites its stored time on every call after the threshold is met, so the stored
 * value is the time of the last such call.
 */
using UnityEngine;

class CarDragStatistics
{
	public float mph_60_time;
	public float mph_100_time;
	public float ft_60_time;
	public float ft_330_time;
	public float ft_660_time;
	public float ft_990_time;
	public float ft_1320_time;
}

class CarDragInformator {
	const float SPEED_KMH_FACTOR = 3.6f;
	/// <summary>
	/// velo times 2.25 is compared with the mph threshold given to CheckSpeed.
	/// </summary>
	const float SPEED_MPH_FACTOR = 2.25f;
	/// <summary>
	/// Distances are compared as feet times 0.3 in world units; e.g. 60 ft needs 18 units past
	/// pathDefault along z.
	/// </summary>
	const float FOOT_FACTOR = 0.3f;
		
	public int index;
	public Transform _transform;
	public CarDynamics dynamics;
	public Drivetrain drivetrain;
	public CarController controller;
	
	public CarDragStatistics statistics;
	/// <summary>
	/// Static, so every informator records the same race clock.
	/// </summary>
	public static float raceTime;
	
	/// <summary>
	/// Starting z position that CheckPath measures distance from.
	/// </summary>
	public float pathDefault;
	
	public void CheckSpeed(int speed){
		if(drivetrain.velo*SPEED_MPH_FACTOR >=speed){
			if(speed == 60) statistics.mph_60_time = raceTime;
			if(speed == 100) statistics.mph_100_time = raceTime;
			Debug.Log(index+" "+ speed + " mph "+ raceTime);
		}
	}
	
	public void CheckPath(int distance){
		if(_transform.position.z -pathDefault >= distance * FOOT_FACTOR){
			if(distance == 60) statistics.ft_60_time = raceTime;
			if(distance == 330) statistics.ft_330_time = raceTime;
			if(distance == 660) statistics.ft_660_time = raceTime;
			if(distance == 990) statistics.ft_990_time = raceTime;
			if(distance == 1320) statistics.ft_1320_time = raceTime;
			Debug.Log(index+" "+ distance + " ft "+ raceTime);
		}		
	}
}

public class DragController : MonoBehaviour
{
}
