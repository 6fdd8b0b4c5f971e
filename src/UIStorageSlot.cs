using UnityEngine;

/// <summary>
/// An example script that represents a single storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Without storage, the slot shows nothing and a replace hands the item back unchanged. slot
	/// indexes the storage.
	/// </summary>
	public UIItemStorage storage;
	public int slot = 0;

	/// <summary>
	/// We want to show the currently observed item.
	/// </summary>

	protected override InvGameItem observedItem { get { return storage != null ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// We can replace the observed item with a cursor item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return storage != null ? storage.Replace(slot, item) : item; }
}
