/*
 * Refreshes the crystal label from the stored count about every 0.1 seconds, not every frame.
 */
using UnityEngine;

public class CrystalUpdate : MonoBehaviour {

  public UILabel crystalLabel;

  private float updateTime;
  void Update() {
    updateTime -= Time.deltaTime;
    if (updateTime < 0) {
      crystalLabel.text = string.Empty + PersistValues.self.CryStal;

      updateTime = 0.1f;
    }
  }
}
