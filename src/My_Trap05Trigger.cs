/*
 * Kills the player on contact unless downLastTime or accelerationLastTime is above zero, the
 * player is dead, or invincibleLastTime is above zero.
 */
using UnityEngine;

public class My_Trap05Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.downLastTime > 0 || Player.self.accelerationLastTime > 0)
        {
            return;
        }
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if (Player.self.invincibleLastTime > 0)
        {
            return;
        }

        Player.self.Dead(true);
    }
}
