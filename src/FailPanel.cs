/*
 * Game-over panel showing the run's crystals, distance and score, with distance and score
 * truncated to whole numbers. Restart leads to the choose panel.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {
  public UILabel scoreLabel;
  public UILabel distanceLabel;
  public UILabel crystalLabel;

  void OnEnable() {
    crystalLabel.text = "Crystal : " + Player.self.attribute.CurCoin;
    distanceLabel.text = "Distance : " + (int)Player.self.attribute.CurDistance;
    scoreLabel.text = "Score : " + (int)Player.self.attribute.CurScore;
  }
	void ClickRestart() {
    Player.self.Restart();
    PanelManager.me.failPanel.SetActiveRecursively(false);
    PanelManager.me.choosePanel.SetActiveRecursively(true);
  }
}
