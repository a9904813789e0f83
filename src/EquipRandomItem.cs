/*
 * On click, picks a random item from the first database, gives it a random quality and level, and
 * equips it.
 */
using UnityEngine;

/// <summary>
/// Inventory example script. Should be put on a button in order to equip a new item when the button gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var database = InvDatabase.list[0];
		if (database.items.Count == 0) return;
		int qualityLevels = (int)InvGameItem.Quality._LastDoNotUse;

		// Randomly pick an item from the first database
		int index = Random.Range(0, database.items.Count);
		var itemData = database.items[index];
		// The list index is passed as the item's ID.
		InvGameItem item = new InvGameItem(index, itemData);
		// Quality runs from 0 to 11 because the int maximum is excluded.
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
		item.itemLevel = NGUITools.RandomRange(itemData.minItemLevel, itemData.maxItemLevel);

		// Equip it
		equipment.Equip(item);
	}
}
