/*
 * Previews wheel options on a car. Each entry of Wheels gets a tire mesh from TiresModels and a
 * rim loaded from "DisksModels/DiskNN", scaled to fit the current tire type. Start takes the
 * starting tire type and disk from the first wheel's WheelData; Z then cycles tire types 0 to 2,
 * and M and N step through disks 1 to 28.
 */
using UnityEngine;

public class VisualWheelController : MonoBehaviour {

	public GameObject[] Wheels;
	public Mesh[] TiresModels;
	
	//Disk Parameters
	private int CurrentTireType;
	private int CurrentDiskID;
	private Vector2[] DiskPhysicsGauge;
	private float[] ProfilesDepth;
	
	
	//Brake Temp Fix
	private float[] BrakesScale;
	private Transform[] CurrentDiskTransform;
	
	
	// Use this for initialization
	void Start ()
	{
		CurrentTireType = Wheels[0].GetComponent<WheelData>().TireType;
		CurrentDiskID = Wheels[0].GetComponent<WheelData>().DiskID;
		
		CurrentDiskTransform = new Transform[Wheels.Length];
		
		// These tables are indexed by tire type 0 to 2, so TiresModels also needs at least three
		// meshes.
		BrakesScale = 
			new float[]{
			0.615f,
			0.570f,
			0.535f
		};
		ProfilesDepth =
			new float[]{
			0.09f,
			0.091f,
			0.088f
		};
		DiskPhysicsGauge = 
			new Vector2[]{
			new Vector2(0.3339f,0.3357f),
			new Vector2(0.3135f,0.3152f),
			new Vector2(0.2903f,0.2919f),
		};
		
		// ChangeDisk reads CurrentDiskTransform and the tables, so it can only run after they are
		// filled.
		ChangeDisk(CurrentDiskID);
		
		ChangeTire(CurrentTireType);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Z))
		{
			CurrentTireType++;
			if(CurrentTireType>2)
			{
				CurrentTireType = 0;
			}
			
			ChangeTire(CurrentTireType);
		}
		
		bool nextButton = Input.GetKeyDown(KeyCode.M);
		bool prevButton = Input.GetKeyDown(KeyCode.N);
		
		if(nextButton||prevButton)
		{
			if(nextButton)
			{
				CurrentDiskID++;
			}
			else
			{
				CurrentDiskID--;
			}
			
			// Wraps in both directions: 28 plus one gives 1, and 1 minus one gives 28.
			if(CurrentDiskID>28)
			{
				CurrentDiskID = 1;
			}

			if(CurrentDiskID<1)
			{
				CurrentDiskID = 28;
			}
			
			
			ChangeDisk(CurrentDiskID);
		}
	}
	
	void ChangeTire(int _id)
	{
		for(int i=0;i<Wheels.Length;i++)
		{
			MeshFilter _model_filter = Wheels[i].GetComponent<MeshFilter>();
			// The mesh is chosen from CurrentTireType, so callers must set that field before
			// calling.
			_model_filter.mesh = TiresModels[CurrentTireType];
			
			//----------BRAKE TEMP FIX------------
			Transform _brake_transform = Wheels[i].transform.FindChild("Brake");
			float _brake_scale = BrakesScale[CurrentTireType];
			
		}

		// Rims are rebuilt because their size and offset depend on the tire type.
		ChangeDisk(CurrentDiskID);
	}
	
	void ChangeDisk(int _id)
	{
		for(int i=0;i<Wheels.Length;i++)
		{
			if(CurrentDiskTransform[i]!=null)
			{
				Destroy(CurrentDiskTransform[i].gameObject);
			}
			
			Transform _new_disk = ((GameObject)Instantiate(Resources.Load("DisksModels/"+GetCorrectDiskName(_id),typeof(GameObject)))).transform;
			_new_disk.parent = Wheels[i].transform;
			// Tire type 2 shifts the rim 0.0018 along local x.
			_new_disk.localPosition = new Vector3(CurrentTireType==2?0.0018f:0,0,0);
			_new_disk.localEulerAngles = new Vector3(0,90,0);
			
			Vector3 _mesh_size = _new_disk.gameObject.GetComponent<MeshFilter>().sharedMesh.bounds.size;
				
			Vector3 _physics_size = new Vector3(DiskPhysicsGauge[CurrentTireType].x,DiskPhysicsGauge[CurrentTireType].y,0);

			Debug.Log(CurrentTireType);

			_mesh_size.Scale(_new_disk.localScale);				
			
			DiskData _disk_script = _new_disk.gameObject.GetComponent<DiskData>();
			
			if(_disk_script!=null)
			{
				// A DiskData on the rim replaces the default profile depth for this tire type.
				_physics_size.z = _disk_script.ProfilesDepth[CurrentTireType];
			}
			else
			{
				_physics_size.z = ProfilesDepth[CurrentTireType];
			}
			
			Vector3 _scale = _new_disk.localScale;
			// The scale factor is target size over current size. For example, mesh bounds x 0.5 at
			// scale 1 with tire type 0 gives 0.3339 / 0.5 = 0.6678.
			Vector3 fit_scale = new Vector3(_physics_size.x/_mesh_size.x,
			                           _physics_size.y/_mesh_size.y,
			                           _physics_size.z/_mesh_size.z);
			
			
			
			_scale.Scale(fit_scale);
			_new_disk.localScale = _scale;
			
			_new_disk.gameObject.name = GetCorrectDiskName(_id);
			
			CurrentDiskTransform[i] = _new_disk;
		}
		
	}
	
	string GetCorrectDiskName(int _disk_id)
	{
		// Pads one-digit IDs with a zero: 5 gives "Disk05" and 12 gives "Disk12".
		return "Disk"+(_disk_id<10?"0":string.Empty)+_disk_id.ToString();
	}
}
