using UnityEngine;

/// <summary>
/// An example script that represents a single equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Without equipment, the slot shows nothing and a replace hands the item back unchanged.
	/// </summary>
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// We want to show the item that's currently in the secified equipment slot.
	/// </summary>

	protected override InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// We want the item to be equippable in the specified equipment slot.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return equipment != null ?  equipment.Replace(slot, item) : item; }
}
