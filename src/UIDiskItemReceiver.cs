/*
 * Passes the item id (ResId) parsed from the parent object's name to the disk controller.
 */
using System;
using UnityEngine;

public class UIDiskItemReceiver : MonoBehaviour
{
	public DiskInterfaceController DiskController;

	private void ReleaseItem()
	{
		this.DiskController.ItemReleaseHandler(Convert.ToInt32(base.transform.parent.name));
	}
}
