/*
 * On entry, a living player with no invincibility and no positive downLastTime gets OnHurt while
 * armor is above zero, and otherwise dies.
 */
using UnityEngine;

public class Trap02Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if (Player.self.downLastTime > 0 || Player.self.invincibleLastTime > 0) return;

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
