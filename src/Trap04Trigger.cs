/*
 * A living, non-invincible player who enters gets OnHurt while armor is above zero, and otherwise
 * dies.
 */
using UnityEngine;

public class Trap04Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead || Player.self.invincibleLastTime > 0) return;

        if (Player.self.attribute.Armor > 0)
        {
            Player.self.OnHurt();
        }
        else
        {
            Player.self.Dead(true);
        }

    }
}
