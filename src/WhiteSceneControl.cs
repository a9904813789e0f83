/*
 * Sets up a studio scene: it puts Configuration in Studio mode, loads car _car_id as the player's
 * car, gives its body the HardStudio cube texture, and adds TestAddBlobs with front lights on and
 * shadow and sound off.
 */
using UnityEngine;


public class WhiteSceneControl : MonoBehaviour
{
	public int _car_id;
	
	// Use this for initialization
	void Start ()
	{
		Configuration.Init(GameModeE.Studio);
		StaticCarsController.Init();
		StaticCarsController.ChangeCar(_car_id, "load_player_car");
		CurrentCarInfo user_car = StaticCarsController.UserCurrentCar;
		user_car.BodyGO.renderer.material.SetTexture("_Cube",(Texture)Resources.Load("HardStudio"));
		TestAddBlobs blobs = user_car.CarGO.AddComponent<TestAddBlobs>();
		blobs.FrontLightsEnable = true;
		blobs.ShadowEnable = false;
		blobs.SoundEnable = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
