/*
 * Kills a living, non-invincible player on entry, except a high trap with downLastTime positive or
 * a low trap while jumping.
 */
using UnityEngine;

public class Trap01Trigger : MonoBehaviour
{
    public bool isHigh;

    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if (Player.self.invincibleLastTime > 0) return;

        if (isHigh && Player.self.downLastTime > 0)
        {
            return;
        }

        if (!isHigh && Player.self.doingJump)
            return;

        Player.self.Dead(true);
    }

    /// <summary>
    /// Falls back to low on disable, so a reused object starts low until SetHigh is called again.
    /// </summary>
    void OnDisable()
    {
        this.isHigh = false;
    }

    /// <summary>
    /// 设置是否是高的
    /// </summary>
    public void SetHigh(bool flag)
    {
        this.isHigh = flag;
    }
}
