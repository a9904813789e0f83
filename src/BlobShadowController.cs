/*
 * Every frame, holds this object a fixed 8.246965 units above its parent, facing straight down
 * with its top toward the parent's forward direction.
 */
using UnityEngine;

public class BlobShadowController : MonoBehaviour
{
	private Transform mTranform;

	private void Start()
	{
		this.mTranform = base.transform;
	}

	private void Update()
	{
		this.mTranform.position = this.mTranform.parent.position + Vector3.up * 8.246965f;
		this.mTranform.rotation = Quaternion.LookRotation(-Vector3.up, this.mTranform.parent.forward);
	}
}
