/*
 * On trigger entry while acceleration time remains, sends the left gesture when side's local x is
 * at or above this object's, otherwise the right gesture.
 */
using UnityEngine;
using MelmeVel;

public class Accalarate_Turn : MonoBehaviour {
	
	public Transform side;
	private  void OnTriggerEnter (Collider player)
	{
		if (Player.self.accelerationLastTime <= 0) {
			return;
		}
		float sideOffset = side.localPosition.x - transform.localPosition.x;
		if (sideOffset >= 0) {
				Player.self.SetGestureId (Gesture.left);
		} else {
				Player.self.SetGestureId (Gesture.right);
		}		
	}
}
