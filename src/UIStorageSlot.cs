using UnityEngine;

/// <summary>
/// This script should be attached to an inventory slot in order for it to accept items from the inventory
/// and deposit itself into a storage container.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// Get the item from the storage at the specified slot.
	/// </summary>

#if UNITY_FLASH
	override protected InvGameItem observedItem { get { return storage != null ? storage.GetItem(slot) : null; } }
#else
	override protected InvGameItem observedItem
	{
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}
#endif

	/// <summary>
	/// Try to store the specified item in the slot and return the item that gets replaced.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
