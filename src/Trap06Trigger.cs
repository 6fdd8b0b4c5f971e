/*
 * Kills a living player on entry unless invincibleLastTime is positive.
 */
using UnityEngine;

public class Trap06Trigger : MonoBehaviour
{

    void OnTriggerEnter()
    {

        if (Player.self.m_playerState == PlayerState.dead || Player.self.invincibleLastTime > 0) return;


        Player.self.Dead(true);
    }
}
