/*
 * Passes the item id (ResId) parsed from the parent object's name to the spoilers controller.
 */
using System;
using UnityEngine;

public class UISpoilerItemReceiver : MonoBehaviour
{
	public SpoilersInterfaceController SpoilersController;

	private void ReleaseItem()
	{
		this.SpoilersController.ItemReleaseHandler(Convert.ToInt32(base.transform.parent.name));
	}
}
