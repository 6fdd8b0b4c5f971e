using UnityEngine;

/// <summary>
/// Kills the player on contact unless dead or invincible. A high trap is avoided while downLastTime
/// is above zero, a low one while jumping.
/// </summary>
public class Trap08Trigger : MonoBehaviour {

  // 高空撞击
  private bool isHigh;
  void OnTriggerEnter() {
    if (Player.self.m_playerState == PlayerState.dead) {
      return;
    }

    if (Player.self.invincibleLastTime > 0) {
      return;
    }

    if (isHigh && (Player.self.downLastTime > 0)) {
      return;
    }

    if (!isHigh && Player.self.doingJump) {
      return;
    }

    Player.self.Dead(true);
  }
  void OnDisable() {
    // Clears the high flag so a trap reused from the pool starts low.
    isHigh = false;
  }
  public void SetHigh(bool flag) {
    isHigh = flag;
  }
}
