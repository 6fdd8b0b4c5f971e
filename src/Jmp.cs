using MelmeVel;
using UnityEngine;

public class Jmp : MonoBehaviour {

	/// <summary>
	/// During acceleration, touching this trigger makes the player jump.
	/// </summary>
	void OnTriggerEnter()
	{
		if (Player.self.accelerationLastTime > 0) {
			Player.self.SetGestureId (Gesture.up);
		}
	}
}
