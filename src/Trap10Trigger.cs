using UnityEngine;

/// <summary>
/// On contact, a player who is not dead, invincible or jumping is hurt if Armor is above zero, and
/// killed otherwise.
/// </summary>
public class Trap10Trigger : MonoBehaviour {

	void OnTriggerEnter() {
    if (Player.self.m_playerState == PlayerState.dead) {
      return;
    }

    if (Player.self.invincibleLastTime > 0 || Player.self.doingJump) {
      return;
    }
    if (Player.self.attribute.Armor > 0) {
        Player.self.OnHurt();
    } else {
        Player.self.Dead(true);
    }
 	}
}
