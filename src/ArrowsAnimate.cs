/*
 * Scrolls the renderer's main texture sideways by Offset every Interval seconds, wrapping the
 * horizontal offset to zero once it reaches 1.
 */
using UnityEngine;

public class ArrowsAnimate : MonoBehaviour {

	public float Interval = 0.5f;
	public float Offset=0.2f;
	private float IntervalEnd=0.0f;
	private float OffsetX=0.0f;
	
	private Material AnimatedMaterial;
	// Use this for initialization
	void Start () 
	{
		AnimatedMaterial = renderer.material;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// IntervalEnd starts at zero, so the first step happens on the first frame.
		IntervalEnd -= Time.deltaTime;
		if(IntervalEnd <= 0.0f)
		{
			OffsetX+=Offset;
			if(OffsetX >=1.0f) OffsetX = 0.0f;
			AnimatedMaterial.SetTextureOffset("_MainTex", new Vector2(OffsetX,0.0f));
			IntervalEnd = Interval;
		}
	}
}
