/*
 * Keeps a live reflection cubemap for this object's material and its sibling window's material. It
 * renders one face per frame, so the whole cube is refreshed every six frames. The camera and
 * render texture are created lazily on the first update and destroyed when the component is
 * disabled, and UpdateCubemap recreates them on the next render.
 */
using UnityEngine;

public class RealtimeReflectionTest : MonoBehaviour {
	Camera CubemapCamera;
	RenderTexture CubemapTexture;
	
	Material[] _refl_mats;
	string[] _refl_cub_names;
	
	int CubemapSize = 256;
	bool OneFacePerFrame = true;
	int FaceToRender = 0;
	
	// Use this for initialization
	void Start () {
		_refl_mats = new Material[2];
		_refl_cub_names = new string[2];
		
		_refl_mats[0] = gameObject.renderer.sharedMaterial;
		// The window is found two levels up, so the object must sit under a parent whose parent
		// has a child named "window".
		_refl_mats[1] = transform.parent.parent.FindChild("window").renderer.sharedMaterial;
		
		_refl_cub_names[0] = "_Cube";
		_refl_cub_names[1] = "_SpecCubeIBL";
		
		// Start renders all six faces once, so the cubemap is complete before the one-face updates
		// begin.
		UpdateCubemap(1|2|4|8|16|32);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if( OneFacePerFrame ) {
			// The post-increment renders faces 0 through 5 in turn. After face 5, the counter
			// wraps to 0.
			int faceToRender = FaceToRender++;
			if( FaceToRender > 5 )
				FaceToRender = 0;

			Debug.Log( faceToRender );
			int faceMask = 1 << faceToRender;
		    UpdateCubemap( faceMask );
		} else {
		    UpdateCubemap( 1|2|4|8|16|32 );
		}
	}
	
	void UpdateCubemap( int faceMask ) {
		if(!CubemapCamera) {
			GameObject go = new GameObject( "CubemapCamera", typeof(Camera) );
			go.hideFlags = HideFlags.HideAndDontSave;
			go.transform.position = transform.position;
			go.transform.rotation = Quaternion.identity;
			CubemapCamera = go.camera;
			// The camera draws only the Default and TransparentFX layers.
			CubemapCamera.cullingMask = 1<<LayerMask.NameToLayer("TransparentFX")|1 << LayerMask.NameToLayer("Default");
			CubemapCamera.farClipPlane = 500f;
			CubemapCamera.enabled = false;
		}

		if(!CubemapTexture) {
			CubemapTexture = new RenderTexture( CubemapSize, CubemapSize, 16 );
			CubemapTexture.isCubemap = true;
			CubemapTexture.hideFlags = HideFlags.HideAndDontSave;
			// Both materials share the one texture, under different property names.
			_refl_mats[0].SetTexture(_refl_cub_names[0], CubemapTexture );
			_refl_mats[1].SetTexture(_refl_cub_names[1], CubemapTexture );
		}
		
		Vector3 capture_pos = transform.position;
		// The capture point is 4 units above the object.
		capture_pos.y += 4;
		
		CubemapCamera.transform.position = capture_pos;
		CubemapCamera.RenderToCubemap(CubemapTexture, faceMask);
	}
	
	void OnDisable() {
    	if (CubemapCamera) DestroyImmediate(CubemapCamera.gameObject);
    	DestroyImmediate(CubemapTexture);
	 }
}
