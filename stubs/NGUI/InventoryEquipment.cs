// Stand-in for NGUI 2.x (inventory example: InvEquipment), written for this project from its
// callers: one item per slot; equipping shows the item's attachment prefab on the character's
// InvAttachmentPoints for that slot.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems;
	InvAttachmentPoint[] mAttachments;

	// Puts item in its own slot; gives back what was there (or item itself if it can't be equipped).
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null) return null;
		InvBaseItem bi = item.baseItem;
		if (bi != null) return Replace(bi.slot, item);
		Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
		return item;
	}

	// Puts item (or nothing) in slot; gives back what was there, or item itself if it belongs elsewhere.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem bi = item != null ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None)
		{
			if (bi != null) Debug.LogWarning("Can't equip \"" + bi.name + "\" because it doesn't specify an item slot");
			return item;
		}
		if (bi != null && bi.slot != slot) return item;
		if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];
		InvGameItem prev = mItems[(int)slot - 1];
		mItems[(int)slot - 1] = item;
		if (mAttachments == null) mAttachments = GetComponentsInChildren<InvAttachmentPoint>();
		foreach (InvAttachmentPoint ip in mAttachments)
			if (ip.slot == slot) ip.Attach(bi != null ? bi.attachment : null);
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		if (slot == InvBaseItem.Slot.None || mItems == null) return null;
		return mItems[(int)slot - 1];
	}
}
