/*
 * Hides every renderer under theObject while a collider enters this object's trigger, and shows
 * them again on exit. The renderer list is gathered once in Start, so renderers added later are
 * not toggled.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {
	public GameObject theObject;
	private Renderer[] renders;
	// Use this for initialization
	void Start () {
		// Each component is cast to Renderer so the trigger handlers can set enabled directly.
		Component[] components = theObject.transform.GetComponentsInChildren(typeof(Renderer));
		renders = new Renderer[components.Length];
		for (int i = 0;i<components.Length;i++){
			renders[i] = components[i] as Renderer;
		}
		if (renders == null) renders = new Renderer[0]{};
	}
	
	/// <summary>
	/// Enter and exit are not counted, so the first collider to leave shows the renderers even if
	/// another is still inside.
	/// </summary>
	void OnTriggerEnter(){
		foreach(Renderer childRenderer in renders){
			childRenderer.enabled = false;
		}
	}
	
	void OnTriggerExit(){
		foreach(Renderer childRenderer in renders){
			childRenderer.enabled = true;
		}
	}
}
