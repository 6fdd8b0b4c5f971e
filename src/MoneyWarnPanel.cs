/*
 * Warning panel: both buttons hide it, and GetCrystal also opens the coin purchase panel.
 */
using UnityEngine;

public class MoneyWarnPanel : MonoBehaviour {
  void Close() {
    gameObject.SetActiveRecursively(false);
  }
  void GetCrystal() {
    gameObject.SetActiveRecursively(false);
 
    PanelManager.me.ShowBuyCoinPanel();
  }
}
