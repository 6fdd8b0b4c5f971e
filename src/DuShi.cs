/*
 * Kills the player on trigger entry unless the player is accelerating, already dead or invincible.
 */
using UnityEngine;
using MelmeVel;

public class DuShi : MonoBehaviour {

	private void OnTriggerEnter()
	{
		if (Player.self.accelerationLastTime > 0) {
			return;
		}
		if (Player.self.m_playerState == PlayerState.dead) {
			return;
		}
		if (Player.self.invincibleLastTime > 0) {
			return;
		}
		Player.self.Dead (true);
	}
}
