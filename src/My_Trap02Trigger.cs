/*
 * Kills the player on contact unless accelerationLastTime or invincibleLastTime is above zero or
 * the player is already dead. Jumping does not avoid it.
 */
using UnityEngine;


public class My_Trap02Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.accelerationLastTime > 0)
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
