/*
 * Kills a living player on entry unless accelerationLastTime or downLastTime is still positive.
 */
using UnityEngine;

public class SlideTrigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }
        if (Player.self.accelerationLastTime > 0 || Player.self.downLastTime > 0) return;
        Player.self.Dead(true);
    }
}
