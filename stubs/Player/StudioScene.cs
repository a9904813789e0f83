// The player's part, written for this project: what the Unity editor held for scene 3 (the studio).
// Build makes the objects that the studio's scripts find by name or hold in their inspector fields:
// the car's place ("CarPoint"), the camera looking at it, the lights, the menu controller that
// Configuration.Init looks up (with its styles) and the studio object with WhiteSceneControl and
// the car it shows (`_car_id`).
using System;
using UnityEngine;
using static Scenes;

public static class StudioScene
{
	public static void Build()
	{
		Obj("CarPoint");
		GameObject cam = Obj("Main Camera", typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		cam.AddComponent<FPSCounter>().enabled = false; // Configuration.Init switches it on
		cam.transform.position = new Vector3(4f, 1.6f, -5f);
		cam.transform.LookAt(new Vector3(0f, 0.6f, 0f));
		// The neon's glow on the floor (CurrentCarInfo finds it outside races).
		Light neon = Obj("NeonPointLight", typeof(Light)).light;
		neon.transform.position = new Vector3(0f, 0.1f, 0f);
		neon.enabled = false;
		Light sun = Obj("Directional light", typeof(Light)).light;
		sun.type = LightType.Directional;
		sun.transform.rotation = Quaternion.Euler(50f, -30f, 0f);

		MenuControl(null);

		// The car shown: id 21 of the car database (sorted by price), the President.
		Obj("Studio", typeof(WhiteSceneControl)).GetComponent<WhiteSceneControl>()._car_id = 21;
	}
}
