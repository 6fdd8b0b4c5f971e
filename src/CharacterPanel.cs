/*
 * Browses characters one at a time with previous and next arrows, and lets the player buy the one
 * shown. characters and characterDatas are parallel lists read with the same curIdx, so they need
 * the same order and length. Left and Right move and clamp the index and toggle the arrows.
 * ChangeCharacter then shows the matching model, the buy or unlocked state, and the name and price
 * labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterPanel : MonoBehaviour {
  public List<GameObject> characters;
  public List<CharacterItem> characterDatas;

  public GameObject preObj;
  public GameObject nextObj;

  public UILabel priceLabel;
  public UILabel nameLabel;
  public GameObject buyObj;
  public GameObject unlockedObj;

  private int curIdx;


  void OnEnable() {
    // Left steps from 0 to -1, which the clamp brings back to 0, so this shows the first character
    // with the previous arrow hidden.
    curIdx = 0;
    Left();
  }

  void Left() {
    --curIdx;
    curIdx = Mathf.Clamp(curIdx, 0, characters.Count - 1);
    if (curIdx == 0) {
      preObj.SetActiveRecursively(false);
    }
    nextObj.SetActiveRecursively(true);
    ChangeCharacter();
  }
  void Right() {
    ++curIdx;
    curIdx = Mathf.Clamp(curIdx, 0, characters.Count - 1);
    if (curIdx == characters.Count - 1) {
      nextObj.SetActiveRecursively(false);
    }
    preObj.SetActiveRecursively(true);
    ChangeCharacter();
  }
  void ChangeCharacter() {
    for (int i = 0; i < characters.Count; ++i) {
      if (i != curIdx) {
        characters[i].SetActiveRecursively(false);
      } else {
        characters[i].SetActiveRecursively(true);
      }
    }
    if (characterDatas[curIdx].Unlocked == 1) {
      buyObj.SetActiveRecursively(false);
      unlockedObj.SetActiveRecursively(true);
    } else {
      buyObj.SetActiveRecursively(true);
      unlockedObj.SetActiveRecursively(false);
    }
    nameLabel.text = string.Empty + characterDatas[curIdx].name;
    priceLabel.text = string.Empty + characterDatas[curIdx].price;
  }
  /// <summary>
  /// Charges crystals, unlocks the character and refreshes the panel.
  /// </summary>
  void OnBuy() {
    if (characterDatas[curIdx].CanUnlock) {
      PersistValues.self.CryStal -= characterDatas[curIdx].price;
      CharacterItem.SetUnlockedById(characterDatas[curIdx].id);
      ChangeCharacter();
    } else {
      PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
    }
  }
}
