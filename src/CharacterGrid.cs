/*
 * Shows one character model at a time from the characters array, and resets to the first one each
 * time the component is enabled.
 */
using UnityEngine;

public class CharacterGrid : MonoBehaviour {
  public GameObject prefab;
  public GameObject[] characters;

  public UILabel priceLabel;

  private int curCharacterIdx;

  private UIGrid grid;

  void OnEnable() {
    curCharacterIdx = 0;
    UpdateCharacter();
  }
  void UpdateCharacter() {
    // Only the entry at curCharacterIdx ends up active; every other one is hidden.
    for (int i = 0; i < characters.Length; ++i) {
      if (curCharacterIdx == i) {
        characters[i].SetActiveRecursively(true);
      } else {
        characters[i].SetActiveRecursively(false);
      }
    }
  }
  void Buy() {
  }
  void Update() {
  }
}
