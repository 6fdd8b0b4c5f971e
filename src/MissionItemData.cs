/*
 * On enable, shows the completed mark only when the mission's Completed equals 1.
 */
using UnityEngine;

public class MissionItemData : MonoBehaviour {

  public MissionItem mission;
  public UISprite completeSprite;

  void OnEnable() {
    if (mission.Completed == 1) {
      completeSprite.gameObject.active = true;
    } else {
      completeSprite.gameObject.active = false;
    }
  }
}
