/*
 * Ends the run on contact unless the player is jumping or accelerating, is already dead, or is
 * invincible.
 */
using UnityEngine;

public class My_Trap03Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.doingJump || Player.self.accelerationLastTime > 0)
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
