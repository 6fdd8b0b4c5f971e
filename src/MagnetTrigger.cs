/*
 * On contact, turns on magnet mode, plays the skill sound when sound is on, and deactivates
 * itself.
 */
using UnityEngine;

public class MagnetTrigger : MonoBehaviour {
	
	private AudioSource skillAudio;
	
	void Awake() // 初始化
	{
		skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
	}
	
	void OnTriggerEnter()
	{
		Player.self.activeMagnetMode();
		
		if(SoundOpen.isSoundOpen)
		{
			skillAudio.Play();
		}
		
		gameObject.SetActiveRecursively(false);
	}
}
