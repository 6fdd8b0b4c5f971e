/*
 * Writes the stored crystal count into the money label every frame.
 */
using UnityEngine;

public class MyStorePael : MonoBehaviour {
  public UILabel money;
  void Update() {
    money.text = string.Empty + PersistValues.self.CryStal;
  }
}
