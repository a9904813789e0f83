// Stand-in for NGUI 2.x (inventory example: InvBaseItem, InvGameItem, InvDatabase), written for this
// project from its callers (EquipItems, EquipRandomItem, InvAttachmentPoint and the item slots).
using System;
using System.Collections.Generic;
using UnityEngine;

// An item as the database describes it.
[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket, _LastDoNotUse }

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
	public string iconName = "";
}

// One item in the game: a base item with its own quality and level.
[Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary, _LastDoNotUse }

	[SerializeField] int mBaseItemID;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }

	public int baseItemID { get { return mBaseItemID; } }
	public InvBaseItem baseItem { get { return mBaseItem ?? (mBaseItem = InvDatabase.FindByID(mBaseItemID)); } }
}

// A list of base items; the enabled databases are found by databaseID. An item's 32-bit ID is
// databaseID in the high 16 bits and the item's id16 in the low ones.
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return mList.ToArray(); } }

	void OnEnable() { mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	public static InvBaseItem FindByID(int id32)
	{
		int dbID = id32 >> 16, id16 = id32 & 0xFFFF;
		foreach (InvDatabase db in mList)
			if (db.databaseID == dbID)
				foreach (InvBaseItem item in db.items) if (item.id16 == id16) return item;
		return null;
	}
}
