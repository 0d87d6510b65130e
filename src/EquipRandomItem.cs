/*
 * Equips one random item from the first InvDatabase when this object gets NGUI's OnClick message.
 * It returns early if equipment is unassigned or the item list is empty.
 */
using UnityEngine;

/// <summary>
/// Neat NGUI example of how to re-delegate event functions.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Who will actually pick the item up and equip it.
	/// </summary>

	public InvEquipment equipment;

	void OnClick ()
	{
		// Just to prevent really weird errors, make sure that we have an equipment script to work with
		if (equipment == null) return;

		// Get the item database (in this case we know it's the first one, but you can hook up a UIPopupList for that)
		var database = InvDatabase.list[0];
		var items = database.items;
		if (items.Count == 0) return;

		// For testing purposes
		int maxRarity = 12;

		// Pick a random item from the database
		int index = Random.Range(0, items.Count);
		// Random.Range(0, Count) never returns Count, so the index is always a valid position; the
		// same index is also passed as the new item's ID.
		InvBaseItem itemBase = items[index];

		// Need to create a valid wrapper for it first
		InvGameItem item = new InvGameItem(index, itemBase);

		// Just for testing -- we want to have some random properties on the item
		item.quality = (InvGameItem.Quality)Random.Range(0, maxRarity);
		item.itemLevel = NGUITools.RandomRange(itemBase.minItemLevel, itemBase.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
