/*
 * Holds per-node cubemap export settings as inspector fields and draws a cNode.png icon at the
 * node's position in the editor.
 */
using UnityEngine;

public class CubemapNode : MonoBehaviour {
	
	//exporting options
	public bool overrideResolution = false;
	public bool allowGeneratePNG = true;
	public bool allowCubemapGeneration = true;
	public bool allowAssign = true;
	public Cubemap cubemap;
	public int resolution = 32;
	
	//Gizmos
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "cNode.png");
	}
}
