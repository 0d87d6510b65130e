/*
 * Equips this character with the listed item IDs once at startup, then removes itself. Start adds
 * an InvEquipment if the object lacks one. It looks up each ID in InvDatabase, wraps each found
 * item with a random quality and level, and equips it. Unknown IDs are logged and skipped.
 */
using UnityEngine;

/// <summary>
/// This script is put in the array of inventory items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// ID of the item to equip. See InvDatabaseEditor for IDs.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Although shouldn't usually be the case, if the user did not yet
			// create the inventory for this character, we should do so now
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int maxRarity = 12;

			// Go through the list and equip the items
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				// We need the correct ID
				int id = itemIDs[i];
				
				// The item database is needed as well
				InvBaseItem itemBase = InvDatabase.FindByID(id);

				if (itemBase != null)
				{
					// Just to show different options, let's randomize this one a bit
					InvGameItem item = new InvGameItem(id, itemBase);
					// Integer Random.Range excludes the upper bound, so the quality is cast from
					// values 0 to 11.
					item.quality	= (InvGameItem.Quality)Random.Range(0, maxRarity);
					item.itemLevel	= NGUITools.RandomRange(itemBase.minItemLevel, itemBase.maxItemLevel);

					// Equip the item
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Destroys only this component, even when itemIDs is null or empty, so the equip pass
		// never repeats.
		Destroy(this);
	}
}
