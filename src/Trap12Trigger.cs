using UnityEngine;
using System.Collections;

/// <summary>
/// Monster attack trigger: unless the player is dead or invincible, it plays the attack animation.
/// 0.3 seconds later it hurts a player with armor above zero or kills one without.
/// </summary>
public class Trap12Trigger : MonoBehaviour
{
    public Animation ani;

    void OnTriggerEnter()
    {
      if (Player.self.m_playerState == PlayerState.dead) {
        return;
      }

      if (Player.self.invincibleLastTime > 0) {
        return;
      }

      StartCoroutine(ExecuteAttack());
    }

    private IEnumerator ExecuteAttack()
    {
        ani.Play("chr_monster_attack");

        yield return new WaitForSeconds(0.3f);

        if (Player.self.attribute.Armor > 0) {
            Player.self.OnHurt();
        } else {
            Player.self.Dead(true);
        }
    }
}
