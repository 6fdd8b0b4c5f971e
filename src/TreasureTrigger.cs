using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Treasure pickup: unlocks one of the treasures still locked, picked at random, then hides
/// itself.
/// </summary>
public class TreasureTrigger : MonoBehaviour {
	
	void OnTriggerEnter()
	{
		List<TreasureItem> locked = PersistValues.self.treasureItems.FindAll(item => item.Unlocked == 0);
		if(locked.Count > 0)
		{
			TreasureItem.SetUnlockById(locked[Random.Range(0, locked.Count)].id);
		}
		
		gameObject.SetActiveRecursively(false);
	}
}
