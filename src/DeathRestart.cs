/*
 * Restart handler: resets the player, then has the panel manager restart after game over.
 */
using MelmeVel;
using UnityEngine;

public class DeathRestart : MonoBehaviour {
	
	public void NowRestart()
	{
		Player.self.Init();
		PanelManager.me.GameOverRestart();
	}
}
