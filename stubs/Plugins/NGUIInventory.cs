// Stand-in for NGUI's example inventory (InvDatabase, InvBaseItem, InvGameItem, InvEquipment), as
// used by src/EquipItems.cs and src/EquipRandomItem.cs: a database of item kinds, items made from
// them with a quality and a level, and equipment that holds one item per slot.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One kind of item in a database.</summary>
[System.Serializable]
public class InvBaseItem
{
    public enum Slot
    {
        None,
        Head,
        Weapon,
    }

    /// <summary>The item's ID, unique among all databases.</summary>
    public int id;
    public string name = "";
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

/// <summary>An item the player has: an item kind with its own quality and level.</summary>
public class InvGameItem
{
    public enum Quality
    {
        Ruined,
        Cracked,
        Battered,
        Worn,
        Plain,
        Sound,
        Fine,
        Tempered,
        Superior,
        Rare,
        Epic,
        Legendary,
    }

    private InvBaseItem mBaseItem;

    public Quality quality = Quality.Plain;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem bi)
    {
        mBaseItem = bi;
    }

    public InvBaseItem baseItem
    {
        get { return mBaseItem; }
    }
}

/// <summary>
/// A database of item kinds, on an object of the scene. Every enabled database is in list, in the
/// order they were enabled.
/// </summary>
public class InvDatabase : MonoBehaviour
{
    // Not readonly, so that a new start of the game puts it back to an empty list.
    private static List<InvDatabase> sDatabases = new List<InvDatabase>();

    public List<InvBaseItem> items = new List<InvBaseItem>();

    /// <summary>The enabled databases.</summary>
    public static InvDatabase[] list
    {
        get
        {
            sDatabases.RemoveAll(d => d == null);
            return sDatabases.ToArray();
        }
    }

    void OnEnable()
    {
        if (!sDatabases.Contains(this))
        {
            sDatabases.Add(this);
        }
    }

    void OnDisable()
    {
        sDatabases.Remove(this);
    }

    /// <summary>The item kind with this ID in any enabled database, or null.</summary>
    public static InvBaseItem FindByID(int id)
    {
        for (int i = 0; i < sDatabases.Count; i++)
        {
            if (sDatabases[i] == null)
            {
                continue;
            }
            List<InvBaseItem> dbItems = sDatabases[i].items;
            if (dbItems == null)
            {
                continue;
            }
            for (int j = 0; j < dbItems.Count; j++)
            {
                if (dbItems[j] != null && dbItems[j].id == id)
                {
                    return dbItems[j];
                }
            }
        }
        return null;
    }
}

/// <summary>What a character wears: at most one item per slot.</summary>
public class InvEquipment : MonoBehaviour
{
    private readonly Dictionary<InvBaseItem.Slot, InvGameItem> mSlots =
        new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>
    /// Puts the item into its kind's slot and returns the item that was there before (or null).
    /// An item without a kind, or whose kind has no slot, cannot be worn: it is returned as is.
    /// </summary>
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None)
        {
            return item;
        }
        InvBaseItem.Slot slot = item.baseItem.slot;
        InvGameItem previous;
        mSlots.TryGetValue(slot, out previous);
        mSlots[slot] = item;
        return previous;
    }

    /// <summary>The item in the slot, or null.</summary>
    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        mSlots.TryGetValue(slot, out item);
        return item;
    }
}
