/*
 * Sound toggle: the static isSoundOpen flag is read by other scripts such as the skill pickup. The
 * open and close sprites are kept matching that flag on enable and whenever ClickSound flips it.
 */
using UnityEngine;

public class SoundOpen : MonoBehaviour {

	public UISprite soundOpen;
	public UISprite soundClose;
	[HideInInspector]
	public static bool isSoundOpen = true; 
	
	void OnEnable()
	{
		if(isSoundOpen)
		{
		soundClose.gameObject.SetActive(false);
		soundOpen.gameObject.SetActive(true);
		}
		else
		{
		soundClose.gameObject.SetActive(true);
		soundOpen.gameObject.SetActive(false);	
		}
	}
	
	void TurnSoundOpen()
	{
		isSoundOpen = true;
	    soundClose.gameObject.SetActive(false);
		soundOpen.gameObject.SetActive(true);
	}
	
	void TurnSoundClose()
	{
		isSoundOpen = false;
	    soundClose.gameObject.SetActive(true);
		soundOpen.gameObject.SetActive(false);	
	}
	
	void ClickSound()
	{
		if(isSoundOpen)
		{
		TurnSoundClose();	
		}
		else
		{
			TurnSoundOpen();
		}
	}
}
