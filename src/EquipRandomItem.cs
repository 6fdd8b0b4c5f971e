using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing without equipment or when the first database is empty.
		if (equipment == null) return;

		// Only the first database is sampled.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityLength = 12;

		// New item (0-knife, 1-sword)
		int baseItemIndex = UnityEngine.Random.Range(0, items.Count);
		InvBaseItem baseItem = items[baseItemIndex];
		// The base item index is used as the item ID here.
		InvGameItem newItem = new InvGameItem(baseItemIndex, baseItem);

		// Randomize its quality and item level
		newItem.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, qualityLength);
		newItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Replace equipment with the new item
		equipment.Equip(newItem);
	}
}
