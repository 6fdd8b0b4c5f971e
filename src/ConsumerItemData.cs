/*
 * Shop row for one consumable: it shows the price and the owned amount, and buys item.quantity
 * units for item.price crystals.
 */
using UnityEngine;

public class ConsumerItemData : MonoBehaviour {
  public ConsumerItem item;
  public GameObject buyButtonObj;
  public UILabel priceLabel;
  public UILabel amountLabel;

  void OnEnable() {
    UpdateState();
  }
  void OnBuy() {
    // With price 50 and quantity 3, 120 crystals become 70 and Amount rises by 3.
    if (PersistValues.self.CryStal >= item.price) {
      PersistValues.self.CryStal -= item.price;
      item.Amount += item.quantity;

      UpdateState();
    } else {
      PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
    }
  }
  void UpdateState() {
    priceLabel.text = string.Empty + item.price;
    amountLabel.text = string.Empty + item.Amount;
  }
}
