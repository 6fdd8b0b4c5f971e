/*
 * On contact, turns on the player's invincible mode; the object stays active.
 */
using UnityEngine;

public class Item04Trigger : MonoBehaviour {
	
	void OnTriggerEnter()
	{
		Player.self.activeInvincibleMode();
	}
}
