/*
 * Equips every listed item ID into an InvEquipment on the same object, adding that component if it
 * is absent, then removes itself, even when the list is empty.
 */
using UnityEngine;

/// <summary>
/// Inventory example script. Should be put on game objects that are intended to equip items.
/// The script will equip the item, and destroy itself.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int qualityLevels = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				// Unknown IDs are skipped with a warning.
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(itemID, bi);
					// Random.Range with ints excludes its maximum, so quality runs from 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}
