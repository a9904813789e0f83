/*
 * Passes the item id (ResId) parsed from the parent object's name to the neon controller.
 */
using System;
using UnityEngine;

public class UINeonEventsReceiver : MonoBehaviour
{
	public NeonInterfaceController NeonController;

	private void ReleaseItem()
	{
		this.NeonController.ItemReleaseHandler(Convert.ToInt32(base.transform.parent.name));
	}
}
