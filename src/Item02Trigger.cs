/*
 * On contact, adds 20 energy to the player and hides itself one frame later.
 */
using UnityEngine;
using System.Collections;

public class Item02Trigger : MonoBehaviour {
	
	void OnTriggerEnter ()
	{
		Player.self.attribute.Energy += 20.0f; // 食物对象1， 增加能力点	
		StartCoroutine(HideMe());
	}
	
	IEnumerator HideMe()
	{
		yield return 1;
		gameObject.SetActiveRecursively(false);
	}
}
