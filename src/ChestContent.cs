/*
 * Grants one chest reward: it unlocks the character with id, or adds amount of the consumable with
 * that id.
 */
using UnityEngine;

public class ChestContent : MonoBehaviour {
  public bool unlock;

  public string id;
  public int amount;

  public void Reward() {
    if (unlock) {
      CharacterItem.SetUnlockedById(id);
    } else {
      ConsumerItem.AddAmountById(id, amount);
    }
  }
}
