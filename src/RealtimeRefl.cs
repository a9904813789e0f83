/*
 * Renders this object's surroundings into a 256-pixel cubemap once at startup and binds it to the
 * material's _Cube slot. The result is a fixed reflection, not a per-frame one.
 */
using UnityEngine;

public class RealtimeRefl : MonoBehaviour {
	public GameObject CameraCPosition;
	
	// Use this for initialization
	void Start () {
		Camera camera = new GameObject( "CubemapCamera", typeof(Camera) ).camera;
		// The helper camera is disabled and hidden, so it renders only through the explicit
		// RenderToCubemap call.
		camera.gameObject.hideFlags = HideFlags.HideAndDontSave;
		camera.transform.position = CameraCPosition.transform.position;
		camera.transform.eulerAngles = CameraCPosition.transform.eulerAngles;
		camera.farClipPlane = 500f;
		
	     // Render the cubemap:
		camera.enabled = false;
		cubemap = new RenderTexture( 256, 256, 16 );
		cubemap.isCubemap = true;
		cubemap.hideFlags = HideFlags.HideAndDontSave;
		renderer.material.SetTexture( "_Cube", cubemap );
	     // finally, render:
		// This replaces the CameraCPosition position set earlier, so the capture happens from this
		// object. Mask 63 sets bits 0–5, which means all six faces.
		camera.transform.position = transform.position;  camera.RenderToCubemap( cubemap, 63 );
		DestroyImmediate( camera.gameObject );
	}
	
	RenderTexture cubemap;
	
	void OnDestroy () {
		DestroyImmediate( cubemap );
	}
	
	// Update is called once per frame
	void Update () {
	}
}
