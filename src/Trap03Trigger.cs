/*
 * On entry, a living player who is not invincible gets OnHurt while armor is above zero, and
 * otherwise dies through Dead(true).
 */
using UnityEngine;

public class Trap03Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }
        if (Player.self.invincibleLastTime > 0) return;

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
