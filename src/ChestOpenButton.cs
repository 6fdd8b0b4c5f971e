/*
 * Button that opens the linked ChestPanel. It pays with one key item when any is held and with
 * crystals otherwise. Its key or crystal look is refreshed on enable and then about ten times a
 * second.
 */
using UnityEngine;

public class ChestOpenButton : MonoBehaviour {
  public string costKeyId;
  public int costCrystalAmount;

  public UILabel keyAmountLabel;
  public GameObject keyObj;
  public GameObject crystalObj;

  public ChestPanel chest;
  private float updateTime;

  void Update() {
    updateTime -= Time.deltaTime;
    // updateTime starts at 0, so the first frame refreshes at once.
    if (updateTime < 0) {
      updateTime = 0.1f;
      UpdateButton();
    }
  }
  void OnEnable() {
    UpdateButton();
  }

  void UpdateButton() {
    if (ConsumerItem.GetAmountById(costKeyId) > 0) {
      keyObj.SetActiveRecursively(true);
      crystalObj.SetActiveRecursively(false);

      keyAmountLabel.text = string.Empty + ConsumerItem.GetAmountById(costKeyId);
    } else {
      keyObj.SetActiveRecursively(false);
      crystalObj.SetActiveRecursively(true);
    }
  }

  void OnClick() {
    // Keys are spent before crystals. With neither, the warning panel opens and the chest stays
    // shut.
    if (ConsumerItem.GetAmountById(costKeyId) > 0) {
      ConsumerItem.AddAmountById(costKeyId, -1);
    } else if (PersistValues.self.CryStal >= costCrystalAmount) {
      PersistValues.self.CryStal -= costCrystalAmount;
    } else {
      PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
      return;
    }
    chest.OpenChest();
  }
}
