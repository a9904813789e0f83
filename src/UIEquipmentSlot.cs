using UnityEngine;

/// <summary>
/// This script should be attached to an inventory slot in order for it to accept items from the inventory
/// and equip the appropriate links.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the item stored in the equipment.
	/// </summary>

#if UNITY_FLASH
	override protected InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }
#else
	override protected InvGameItem observedItem
	{
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}
#endif

	/// <summary>
	/// Try to equip the specified item and return whatever was unequipped and doesn't fit.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
