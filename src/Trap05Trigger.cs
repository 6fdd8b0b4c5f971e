/*
 * Kills a living player on entry unless invincibleLastTime is still positive; armor is not
 * checked.
 */
using UnityEngine;

public class Trap05Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {

        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if (Player.self.invincibleLastTime > 0) return;

        Player.self.Dead(true);

    }

}
