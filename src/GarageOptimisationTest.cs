/*
 * Turns a car model into a display-only object for the garage. Start finds the four tyres by name
 * anywhere under the car, takes each tyre's first child as its brake, and puts both on layer 2,
 * Unity's Ignore Raycast layer. It then switches off the sound, input, dynamics, drivetrain and
 * wheel components, marks the tyres and brakes static, batches them, and removes the Rigidbody so
 * nothing simulates.
 */
using UnityEngine;

public class GarageOptimisationTest : MonoBehaviour {
	
	private GameObject CarGO;
	private GameObject[] WheelsGO;
	private GameObject[] BrakesGO;
	private string[] WheelsString = new string[4]{"FL","FR","RL","RR"};

	private void Start(){
		CarGO = this.gameObject;

		WheelsGO = new GameObject[4];
		BrakesGO = new GameObject[4];
		
		for(int i = 0; i < 4; i++){
			// Tyres are looked up as "TireFL", "TireFR", "TireRL" and "TireRR".
			WheelsGO[i] = RecursiveFindTransform("Tire"+WheelsString[i]).gameObject;
			BrakesGO[i] = WheelsGO[i].transform.GetChild(0).gameObject;
			WheelsGO[i].layer=2;
			BrakesGO[i].layer=2;
		}
		
		// The value passed becomes each component's enabled flag, so false switches the physics
		// off.
		this.DisabledUnityCarPhysics(false);
	}

	private void Update(){	}

	private void DisabledUnityCarPhysics(bool _enabled){
		CarController carController = CarGO.GetComponent<AxisCarController>();
		if(CarGO.GetComponent<CarDynamics>().controller!=CarDynamics.ControllerType.Axis){
			carController = CarGO.GetComponent<MobileCarController>();
		}
		CarGO.GetComponent<SoundController>().enabled = _enabled;
		carController.enabled = _enabled;
		CarGO.GetComponent<CarDynamics>().enabled = _enabled;
		CarGO.GetComponent<Drivetrain>().enabled = _enabled;
		CarGO.GetComponent<Wheels>().enabled = _enabled;
		
		for(int i = 0; i < 4; i++){
			WheelsGO[i].transform.parent.GetComponent<Wheel>().enabled = _enabled;	
			WheelsGO[i].isStatic = true;
			BrakesGO[i].isStatic = true;
		}
		// Static batching needs isStatic set first, which the loop above does.
		StaticBatchingUtility.Combine(WheelsGO, new GameObject());
		StaticBatchingUtility.Combine(BrakesGO, new GameObject());

		Destroy(CarGO.GetComponent<Rigidbody>());
	}
	
	private Transform RecursiveFindTransform(string name){
		return RecursiveFindTransform(name, CarGO.transform);
	}
	
	/// <summary>
	/// Depth-first search by exact name. When nothing matches, the parent passed in comes back, and
	/// the caller tells a miss from a hit by comparing the result with the child it searched. If no
	/// match exists anywhere, the car's own transform is returned.
	/// </summary>
	private Transform RecursiveFindTransform(string name, Transform ParentTransform)
	{
		int childCount = ParentTransform.GetChildCount();
		for (int i = 0; i < childCount; i++)
		{
			Transform child = ParentTransform.GetChild(i);
			if (child.name == name)
				{return child;}
			
			if (child.GetChildCount() != 0)
			{
				Transform findTransform = RecursiveFindTransform(name, child);	
				if (findTransform != child)
					{return findTransform;}
			}
		}
		return ParentTransform;
	}
	
}
