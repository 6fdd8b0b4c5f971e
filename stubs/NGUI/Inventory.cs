// Replaces NGUI's inventory classes that its example scripts (EquipItems, EquipRandomItem and the
// two slot scripts) build on: item types, databases, equipment, storage and the slot base.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
    public enum Slot
    {
        None,
        Weapon,
        Shield,
        Body
    }

    public int id;
    public string name;
    public int minItemLevel = 1;
    public int maxItemLevel = 1;
    public Slot slot;
}

public class InvGameItem
{
    public enum Quality
    {
        Broken,
        Worn,
        Plain,
        Sturdy,
        Fine,
        Superior,
        Rare,
        Enchanted,
        Heroic,
        Epic,
        Mythic,
        Legendary
    }

    public int id;
    public InvBaseItem baseItem;
    public Quality quality = Quality.Plain;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }
}

/// <summary>
/// The databases in the scene are listed while active.
/// </summary>
public class InvDatabase : MonoBehaviour
{
    public static List<InvDatabase> list = new List<InvDatabase>();

    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
        {
            InvBaseItem item = db.items.Find(i => i.id == id);
            if (item != null)
            {
                return item;
            }
        }
        return null;
    }
}

/// <summary>
/// One item per slot.
/// </summary>
public class InvEquipment : MonoBehaviour
{
    Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>
    /// Puts the item into the slot its base item names; gives back what was there.
    /// </summary>
    public InvGameItem Equip(InvGameItem item)
    {
        return Replace(item.baseItem.slot, item);
    }

    /// <summary>
    /// An item made for another slot is refused and given back.
    /// </summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (item != null && item.baseItem.slot != slot)
        {
            return item;
        }
        InvGameItem previous = GetItem(slot);
        items[slot] = item;
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return items.TryGetValue(slot, out item) ? item : null;
    }
}

public class UIItemStorage : MonoBehaviour
{
    public int maxItemCount = 8;

    InvGameItem[] items;

    public InvGameItem GetItem(int slot)
    {
        return items != null && slot < items.Length ? items[slot] : null;
    }

    /// <summary>
    /// Gives back what was in the slot.
    /// </summary>
    public InvGameItem Replace(int slot, InvGameItem item)
    {
        if (items == null)
        {
            items = new InvGameItem[maxItemCount];
        }
        if (slot >= items.Length)
        {
            return item;
        }
        InvGameItem previous = items[slot];
        items[slot] = item;
        return previous;
    }
}

/// <summary>
/// Shows the observed item's name; a click swaps the item held by the pointer with the slot's.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
    /// <summary>
    /// What the pointer holds.
    /// </summary>
    public static InvGameItem held;

    public UILabel label;

    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);

    void Update()
    {
        InvGameItem item = observedItem;
        if (label != null)
        {
            label.text = item != null ? item.baseItem.name : "";
        }
    }

    void OnClick()
    {
        held = Replace(held);
        Update();
    }
}
