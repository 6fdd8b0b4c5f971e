/*
 * Pre-run choice of consumable boosts. On enable it shows the owned counts of items 20006, 20007
 * and 20008, and enables each toggle only when its count is above zero. The toggle handlers write
 * each choice into the player's attribute.
 */
using UnityEngine;

public class ChoosePanel : MonoBehaviour {
  public UILabel reviveLabel;
  public UILabel colorCrystalLabel;
  public UILabel doubleCrystalLabel;

  public Collider reviveCollider;
  public Collider colorCrystalCollider;
  public Collider doubleCrystalCollider;

  void OnEnable() {
    reviveLabel.text = string.Empty + ConsumerItem.GetAmountById("20006");
    colorCrystalLabel.text = string.Empty + ConsumerItem.GetAmountById("20007");
    doubleCrystalLabel.text = string.Empty + ConsumerItem.GetAmountById("20008");

    reviveCollider.enabled = ConsumerItem.GetAmountById("20006") > 0;
    colorCrystalCollider.enabled = ConsumerItem.GetAmountById("20007") > 0;
    doubleCrystalCollider.enabled = ConsumerItem.GetAmountById("20008") > 0;
  }
  void OnSelectRevive(bool _checked) {
    Player.self.attribute.Revivable = _checked;
  }
  void OnSelectColorCrystal(bool _checked) {
    Player.self.attribute.ColorCrystal = _checked;
  }
  void OnSelectDoubleCrystal(bool _checked) {
    // Checked sets the multiplier to 2; unchecked restores 1.
    Player.self.attribute.Multiplier = _checked ? 2 : 1;
  }

}
