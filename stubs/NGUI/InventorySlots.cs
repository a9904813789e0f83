// Stand-in for NGUI 2.x (inventory example: UIItemSlot, UIItemStorage), written for this project
// from its callers (UIEquipmentSlot, UIStorageSlot).
using System.Collections.Generic;
using UnityEngine;

// A slot on screen that shows an item and swaps it with the item in hand when clicked.
public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;

	static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mDraggedItem != null || observedItem != null) mDraggedItem = Replace(mDraggedItem);
	}

	void Update()
	{
		if (icon == null) return;
		InvGameItem item = observedItem;
		icon.enabled = item != null && item.baseItem != null;
		if (icon.enabled) icon.spriteName = item.baseItem.iconName;
	}
}

// A box of maxItemCount items, shown as a grid of copies of the template slot.
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	public int maxRows = 4;
	public int maxColumns = 4;
	public GameObject template;
	public int spacing = 128;
	public int padding = 10;

	readonly List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < mItems.Count ? mItems[slot] : null; }

	// Puts item (or nothing) in slot; gives back what was there, or item itself if there's no such slot.
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count < maxItemCount) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}

	void Start()
	{
		if (template == null) return;
		int count = 0;
		for (int y = 0; y < maxRows && count < maxItemCount; ++y)
			for (int x = 0; x < maxColumns && count < maxItemCount; ++x, ++count)
			{
				GameObject go = NGUITools.AddChild(gameObject, template);
				go.transform.localPosition = new Vector3(padding + (x + 0.5f) * spacing, -padding - (y + 0.5f) * spacing, 0f);
				UIStorageSlot slot = go.GetComponent<UIStorageSlot>();
				if (slot != null) { slot.storage = this; slot.slot = count; }
			}
	}
}
