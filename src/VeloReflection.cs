/*
 * Gives the player's and the rival's car bodies a reflection map. On graphics levels above 1 where
 * cube render textures work, a hidden camera renders the scene around this object into one shared
 * cubemap, which LateUpdate refreshes. Otherwise a fixed "city_cubemap" is assigned and Update
 * spins the material's _YAngle with the drivetrain's speed. Start must run first because it caches
 * everything the other methods read.
 */
using UnityEngine;
using System.Collections.Generic;

public class VeloReflection : MonoBehaviour {
	
	void Start ()
	{
		_drivetrain = transform.root.GetComponent<Drivetrain>();
		
		_mat = renderer.material;
		_riv_mat = StaticCarsController.RivalCurrentCar.BodyGO.renderer.material;
		ReflObjs = StaticCarsController.UserCurrentCar.ReflectionObjects;
		RivalReflObjs = StaticCarsController.RivalCurrentCar.ReflectionObjects;
		LowQuality = Configuration.Data.GraphicsQualityLevel == 0;

		// Mask 63 sets bits 0 to 5, so all six faces render, and the result also serves as the
		// support test.
		bool renderTextureSupported = UpdateCubemap(63);
		if(Configuration.Data.GraphicsQualityLevel > 1)
		{
			// A value of 1 selects the live cubemap and -1 selects the fixed map.
			RenderCubeAvailable = renderTextureSupported ? 1 : -1;
		}
		else
		{
			RenderCubeAvailable = -1;
		}

		if(RenderCubeAvailable==1)
		{
			for(int i=0;i<ReflObjs.Count; i++)
			{
				ReflectionObject refl_obj = ReflObjs[i];
				refl_obj.GO.renderer.materials[refl_obj.MaterialID].SetTexture(refl_obj.PropertyName, CubemapTexture);
			}
			for(int i=0;i<RivalReflObjs.Count;i++)
			{
				ReflectionObject refl_obj = RivalReflObjs[i];
				if(refl_obj.GO!=null) refl_obj.GO.renderer.materials[refl_obj.MaterialID].SetTexture(refl_obj.PropertyName, CubemapTexture);
			}
		}
		else
		{
			Texture city_cubemap = (Texture)Resources.Load("city_cubemap", typeof(Cubemap));
			for(int i=0;i<ReflObjs.Count;i++)
			{
				ReflectionObject refl_obj = ReflObjs[i];
				refl_obj.GO.renderer.materials[refl_obj.MaterialID].SetTexture(refl_obj.PropertyName, city_cubemap);
			}
			for(int i=0;i<RivalReflObjs.Count;i++)
			{
				ReflectionObject refl_obj = RivalReflObjs[i];
				if(refl_obj.GO!=null) refl_obj.GO.renderer.materials[refl_obj.MaterialID].SetTexture(refl_obj.PropertyName, city_cubemap);
			}
		}
	}
	
	void Update ()
	{
		if(RenderCubeAvailable==-1)
		{
			// Rotation scales with speed: a velo of 90 adds 1 per second, or about 0.0167 per
			// frame at 60 fps.
			float angle_step=_drivetrain.velo/90*Time.deltaTime;
			
			if(down)
			{
				YAngle-=angle_step;
				// While moving down, values between 0.6 and 1.05 jump to 0.59, and dropping below
				// 0 turns the direction back up.
				if(YAngle<1.05f && YAngle>0.6)  YAngle = 0.59f;
				if(YAngle<0f) {down = false; YAngle = 0;}
			}
			else
			{
				YAngle+=angle_step;
				// While moving up, the bands 0.6 to 0.95 and 3.8 to 4.4 are skipped, and anything
				// past 6.28 restarts at 0.
				if(YAngle>0.6 && YAngle<0.95f) YAngle = 1.06f;
				if(YAngle>3.8 && YAngle<4.4f) YAngle = 4.41f;
				if(YAngle>6.28f) YAngle=0;
			}
			
			_mat.SetFloat("_YAngle",YAngle);
		}
	}
	
	void LateUpdate()
	{
		if(RenderCubeAvailable==1)
		{
			if(!LowQuality)
			{
				if(OneFacePerFrame)
				{
					// Renders one face per frame; frame 14 gives face 2 and mask 4, so all six
					// faces refresh every six frames.
					int faceToRender = Time.frameCount%6;
					int faceMask = 1 << faceToRender;
					UpdateCubemap(faceMask);
				}
				else
				{         
					ReflTime -= Time.deltaTime;
					if(ReflTime<=0)
					{
						UpdateCubemap(63); 
						// Once the race has started, the full map refreshes every 0.05 s instead
						// of every third of a second.
						if(StartRaceHL)
						{
							ReflTime = 0.05f;
						}
						else
						{
							ReflTime = 1/3f;
						}
					}
				}
				
				// StartRaceHL makes StartRace run only once, on the first LateUpdate after
				// RaceStartBool becomes true.
				if(!StartRaceHL)
				{
					if(CarDragControllerClass.RaceStartBool)
					{
						StartRace();
						StartRaceHL = true;
					}
				}
			}
		}
		else
		{
			// YAngle advances here by the same rule as in Update, but only Update writes it to the
			// material.
			float angle_step=_drivetrain.velo/90*Time.deltaTime;
			
			if(down)
			{
				YAngle-=angle_step;
				if(YAngle<1.05f && YAngle>0.6)  YAngle = 0.59f;
				if(YAngle<0f) {down = false; YAngle = 0;}
			}
			else
			{
				YAngle+=angle_step;
				if(YAngle>0.6 && YAngle<0.95f) YAngle = 1.06f;
				if(YAngle>3.8 && YAngle<4.4f) YAngle = 4.41f;
				if(YAngle>6.28f) YAngle=0;
			}
		}
	}
	
	bool UpdateCubemap (int faceMask) 
	{
		// Both objects are created lazily and hidden. The camera stays disabled, so it renders
		// only when RenderToCubemap is called.
		if (!CubemapCamera) 
		{
			GameObject go = new GameObject("CubemapCamera", typeof(Camera));
			go.hideFlags = HideFlags.HideAndDontSave;
			go.transform.position = transform.position;
			go.transform.rotation = Quaternion.identity;
			CubemapCamera = go.camera;
			CubemapCamera.cullingMask = 1<<LayerMask.NameToLayer("TransparentFX")|1<<LayerMask.NameToLayer("Default")|1<<LayerMask.NameToLayer("CarsStand");
			CubemapCamera.farClipPlane = 500;
			CubemapCamera.enabled = false;
		}
		
		if (!CubemapTexture) 
		{
			CubemapTexture = new RenderTexture(CubemapSize, CubemapSize, 16);
			CubemapTexture.isCubemap = true;
			CubemapTexture.hideFlags = HideFlags.HideAndDontSave;
		}
	
		CubemapCamera.transform.position = transform.position;
		
		return CubemapCamera.RenderToCubemap(CubemapTexture, faceMask);
	}
	
	void StartRace()
	{
		Texture city_cubemap = (Texture)Resources.Load("city_cubemap", typeof(Cubemap));
		// Rival objects marked MinorObject switch to the fixed map. All others keep the live map,
		// which is then fully re-rendered.
		for(int i=0;i<RivalReflObjs.Count;i++)
		{
			if(RivalReflObjs[i].MinorObject && RivalReflObjs[i].GO!=null)
			{
				ReflectionObject refl_obj = RivalReflObjs[i];
				refl_obj.GO.renderer.materials[refl_obj.MaterialID].SetTexture(refl_obj.PropertyName, city_cubemap);
			}
		}
		if(RenderCubeAvailable==1)
		{
			UpdateCubemap(63);
		}
	}
	
	void OnDisable() 
	{
		// HideAndDontSave objects are not unloaded with the scene, so they are destroyed here
		// explicitly.
		if (CubemapCamera) DestroyImmediate (CubemapCamera.gameObject);
		DestroyImmediate (CubemapTexture); 
	}
	
	Drivetrain _drivetrain;
	
	Material _mat, _riv_mat;
	
	int CubemapSize = 256;
	float YAngle;
	bool down;
	
	// Options
	bool OneFacePerFrame = false;

	Camera CubemapCamera = null;
	RenderTexture CubemapTexture = null; 
	
	List<ReflectionObject> ReflObjs, RivalReflObjs;
	int FaceToRender;
	float ReflTime;
	bool StartRaceHL = false;
	bool LowQuality;
	int RenderCubeAvailable;
}
