using UnityEngine;

/// <summary>
/// Equip the specified items *and destroy itself*. This isn't how you would normally provide items to characters,
/// but is a convenient way to do this in a demo to test an inventory system.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	// Use this for initialization
	void Start ()
	{
		// A null or empty list equips nothing, but the component is still removed.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds an InvEquipment if none exists.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			int qualityLength = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gi = new InvGameItem(id, item);
					// Random.Range excludes its upper bound for ints, so quality is 0 to 11.
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityLength);
					gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Removes only this component; the equipment stays.
		Destroy(this);
	}
}
