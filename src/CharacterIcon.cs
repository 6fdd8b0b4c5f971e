/*
 * Character picker icon: an unlocked character gets its sprite and a clickable collider. A click
 * moves the selection marker onto this icon and sets the player's model by index.
 */
using UnityEngine;

public class CharacterIcon : MonoBehaviour {

  public int index;
  public string id;
  public string spriteName;
  public Transform chooseIcon;

  void OnEnable() {
    if (CharacterItem.GetUnlockedById(id) == 1) {
      GetComponent<UISprite>().spriteName = spriteName;
      collider.enabled = true;
    }
  }
  void OnClick() {
    chooseIcon.position = transform.position;

    Player.self.SetModel(index);
  }
}
