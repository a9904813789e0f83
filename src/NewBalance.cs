/*
 * Builds a sample parts set for part-set index 0 with nitro level 1 and tire level 2, and logs the
 * names of the parts it refers to. CarPartsModule maps a part-set index to consecutive slots in
 * each PartsDatabase table. CarsInmormationString resolves those slots to part names.
 */
using UnityEngine;

public class NewBalance : MonoBehaviour {
	// Use this for initialization
	void Start () {
		CarPartsModule partsModule = new CarPartsModule(0, 1, 2);
		Debug.Log(partsModule.CarsInmormationString());
	}
}

class CarPartsModule
{
	public int[] Engines;
    public int[] Turbochargers;
    public int[] Transmissions;
    public int[] WeightReductions;
    public byte Nitro;
    public byte Tire;

    /// <summary>
    /// Gives each part type a block of slots per set index: engines and transmissions use five
    /// slots, turbochargers and weight reductions use four. For example, _st = 1 gives engines 5..9
    /// and turbochargers 4..7.
    /// </summary>
    public CarPartsModule(int _st, byte _nitro, byte _tire)
	{
		Engines = new int[5];
		Turbochargers = new int[4];
		Transmissions = new int[5];
		WeightReductions = new int[4];
		Nitro = _nitro;
		Tire = _tire;
		// A single loop of five fills both array sizes; the i < 4 check keeps the four-slot arrays
		// in range.
		for(int i=0; i<5; i++)
		{
			if(i < 4)
			{
				Turbochargers[i] = _st * 4 + i;
				WeightReductions[i] = _st * 4 + i;				
			}
			Engines[i] = _st * 5 + i;
			Transmissions[i] = _st * 5 + i;
		}
	}
	public string CarsInmormationString()
	{
		// A fresh PartsDatabase is created and initialised on every call before its tables are
		// indexed.
		PartsDatabase db = new PartsDatabase();
		db.Init();
		string debug_data = string.Empty;
		
		for(int i=0; i<5; i++)
		{
			debug_data += db.Engines[Engines[i]].ToString() + "\n";
		}
		debug_data += "\n\n";
		
		for(int i=0; i<4; i++)
		{
			debug_data += db.Turbochargers[Turbochargers[i]].ToString() + "\n";
		}
		debug_data += "\n\n";

		for(int i=0; i<5; i++)
		{
			debug_data += db.Transmissions[Transmissions[i]].ToString() + "\n";
		}
		debug_data += "\n\n";
		
		for(int i=0; i<4; i++)
		{
			debug_data += db.WeightReductions[WeightReductions[i]].ToString() + "\n";
		}
		debug_data += "\n\n";

		debug_data += "Nitro Level " + Nitro + "\n\n";
		debug_data += "Tires Level " + Tire;
		
		return debug_data;
	}
}

class CarPhysicalModule
{
	private GameObject CarGO;
	private Drivetrain TransmissionC;
    private CarDynamics DynamicsC;
    private Rigidbody RigidBodyC;
	
	public CarPhysicalModule()
	{
		
	}
	
	public void SetupTransmission()
	{
		
	}
}
