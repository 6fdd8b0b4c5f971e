/*
 * Cancel only hides the dialog. Confirm also restarts the player and swaps the fail and pause
 * panels for the main panel.
 */
using UnityEngine;

public class DialogExit : MonoBehaviour {
	void Cancel() {
    gameObject.SetActiveRecursively(false);
  }
  void Confirm() {
    gameObject.SetActiveRecursively(false);
    Player.self.Restart();

    PanelManager.me.failPanel.SetActiveRecursively(false);
    PanelManager.me.pausePanel.SetActiveRecursively(false);
    PanelManager.me.mainPanel.SetActiveRecursively(true);
  }
}
