/*
 * On contact, turns on the player's invincible mode, plays the skill sound when sound is on, and
 * deactivates itself.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {
	
	private AudioSource skillAudio;
	
	void Awake() // 初始化
	{
		skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
	}

	void OnTriggerEnter()
	{
		Player.self.activeInvincibleMode();
		
		if(SoundOpen.isSoundOpen)
		{
			skillAudio.Play();
		}
		
		gameObject.SetActiveRecursively(false);
	}
}
