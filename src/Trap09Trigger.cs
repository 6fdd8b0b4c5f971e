using UnityEngine;

/// <summary>
/// Kills the player on contact unless they are dead, invincible, or downLastTime is above zero.
/// </summary>
public class Trap09Trigger : MonoBehaviour {
  // 矮级撞击
  void OnTriggerEnter() {
    if (Player.self.m_playerState == PlayerState.dead) {
      return;
    }

    if (Player.self.invincibleLastTime > 0 || Player.self.downLastTime > 0) {
      return;
    }

    Player.self.Dead(true);
  }
}
