/*
 * On trigger entry, plays the skill sound if sound is enabled, starts player acceleration, then
 * deactivates this object and its children.
 */
using UnityEngine;

public class Accalarate_Util : MonoBehaviour {

	private AudioSource skillAudio;
	
	void Awake()
	{
		skillAudio =  GameObject.Find("Music/trigger skill").GetComponent<AudioSource>(); 
	}
	
	private void  OnTriggerEnter ()
	{
		if (SoundOpen.isSoundOpen) 
		{
			skillAudio.Play();
		}
		
		Player.self.accelerateMode ();
		gameObject.SetActiveRecursively (false);
	}
}
