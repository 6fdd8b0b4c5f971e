/*
 * Panel button handlers that start a run or speed up or slow down game time. The achievement and
 * leaderboard objects are shown only once PanelManager reports Game Center authentication, either
 * on enable or later through its event.
 */
using UnityEngine;

public class BetaPanel : MonoBehaviour {
  public GameObject achievementObj;
  public GameObject leaderboardObj;

  void ClickStart() {
    smoothfollow.self.StartRun();
  }
  void ClickFast() {
    Player.self.FastGameTime();
  }
  void ClickSlow() {
    Player.self.SlowGameTime();
  }
  void OnEnable() {
    achievementObj.SetActiveRecursively(PanelManager.me.isAuthenticate);
    leaderboardObj.SetActiveRecursively(PanelManager.me.isAuthenticate);

    // Paired with the removal in OnDisable, so each enabled period holds exactly one subscription.
    PanelManager.gameCenterAuthenticate += OnAuthenticate;
  }
  void OnDisable() {
    PanelManager.gameCenterAuthenticate -= OnAuthenticate;
  }
  void OnAuthenticate() {
    achievementObj.SetActiveRecursively(true);
    leaderboardObj.SetActiveRecursively(true);
  }
}
