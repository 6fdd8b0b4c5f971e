/*
 * Any trigger entry kills the player unless already dead, calling Dead with false.
 */
using UnityEngine;

public class FallTrigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }
        Player.self.Dead(false);
    }
}
