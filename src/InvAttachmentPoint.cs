/*
 * Keeps one instantiated copy of a prefab as a child at this slot's transform, replacing it when a
 * different prefab is given.
 */
using UnityEngine;

/// <summary>
/// Inventory example script. Item attachment point is what's used by the InvGameItem script to create
/// attachments for the game characters. Retrieves the game item when the character changes gear.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Change the attachment.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again changes nothing and returns the existing child; passing
		// null destroys the current one.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				Destroy(mChild);
			}

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform c = mChild.transform;
				c.parent = t;
				// Resetting the local values after parenting puts the copy exactly on the point at
				// unit scale.
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
