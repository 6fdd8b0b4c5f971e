/*
 * While something stays in this trigger, mountinGround is shown with a solid collider during
 * acceleration, and is otherwise hidden with its collider set to a trigger.
 */
using UnityEngine;
using MelmeVel;

public class ground : MonoBehaviour {

	public GameObject mountinGround;

	void OnTriggerStay()
	{
		Debug.Log("i am in trigger");
		if (Player.self.accelerationLastTime > 0) {
			mountinGround.SetActive(true);
			mountinGround.GetComponent<BoxCollider>().isTrigger = false;
		}else{
			mountinGround.SetActive(false);
			mountinGround.GetComponent<BoxCollider>().isTrigger = true;
		}
	}
}
