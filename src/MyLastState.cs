/*
 * Copies the play transform's pose at start, then again on every 400th frame while the player is
 * alive, the game is not paused and time is running.
 */
using MelmeVel;
using UnityEngine;

public class MyLastState : MonoBehaviour {
	public Transform play;
	// Use this for initialization
	void Start () {
		transform.position = play.position;
		transform.rotation = play.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.self.m_playerState == PlayerState.dead) {
			return;
		}
		if (Player.self.m_playerState == PlayerState.pause) {
			return;
		}
		if (Time.timeScale == 0) {
			return;
		}
		// Between refreshes the stored pose can be up to 399 frames old.
		if (Time.frameCount % 400 == 0) {
			transform.position = play.position;
			transform.rotation = play.rotation;
		}
	}
}
