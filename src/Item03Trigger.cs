/*
 * On contact, turns on magnet mode and hides itself one frame later.
 */
using UnityEngine;
using System.Collections;

public class Item03Trigger : MonoBehaviour {
	
	void OnTriggerEnter ()
	{
		Player.self.activeMagnetMode();
		
		StartCoroutine(HideMe());
	}
	
	IEnumerator HideMe()
	{
		yield return 1;
		gameObject.SetActiveRecursively(false);
	}
}
