/*
 * Kills the player on entry unless downLastTime, accelerationLastTime or invincibleLastTime is
 * still positive, or the player is already dead.
 */
using UnityEngine;

public class My_Trap15Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.downLastTime > 0 || Player.self.accelerationLastTime > 0) return;
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }
        if (Player.self.invincibleLastTime > 0) return;
        Player.self.Dead(true);
    }
}
