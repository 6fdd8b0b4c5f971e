/*
 * In-run display that mirrors the player's coin, score and distance into labels, and runs the
 * three-second countdowns for resuming from pause and for reviving. The countdowns read
 * Time.realtimeSinceStartup, so they keep ticking while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RunningPanel : MonoBehaviour {
	
	public static RunningPanel self;	
	
	public UILabel coinLabel;
	public UILabel scoreLabel;
	public UILabel distanceLabel;
	
	public UILabel countDownLabel;

	public GameObject countDown;

	void Awake(){
		self = this;
	}

	void Update () {
		// Refreshing only every fifth frame limits string building, and the values can lag by up
		// to four frames.
		if (Time.frameCount % 5 == 0) {
			coinLabel.text = "" + Player.self.attribute.CurCoin;
			scoreLabel.text = "" + (int)Player.self.attribute.CurScore;
			distanceLabel.text = "Distance : " + (int)Player.self.attribute.CurDistance;
		}
	}

	int curCoin;
	// Point start count
	int curScore ;
	void OnEnable(){
		curScore = (int)Player.self.attribute.CurScore;
		curCoin = Player.self.attribute.CurCoin;
		coinLabel.text = ""+curCoin;
		scoreLabel.text = ""+curScore;
		countDown.active = false;
	}
	
	void SpeedUp(){
		Player.self.FastGameTime();
	}
	void SpeedDown(){
		Player.self.SlowGameTime();
	}
	
	void GamePause(){
	}

	public void Resume(){
		countDown.active = true;
		StartCoroutine (ExecuteResume ());
	}

	IEnumerator ExecuteResume(){
		countDownLabel.gameObject.active = true;
		float time = Time.realtimeSinceStartup + 3;
		while(time - Time.realtimeSinceStartup >= 0){
			// With 2.4 s left it shows (int)3.4 = 3, and with 0.3 s left it shows 1; the loop ends
			// once the remaining time goes negative.
			countDownLabel.text = ""+(int)(time - Time.realtimeSinceStartup + 1);
			yield return 1;
		}
		countDown.active = false;
		countDownLabel.gameObject.active = false;
		// Unpauses only after the countdown, undoing PausePanel's time scale of 0.
		Time.timeScale=1f;
	}

	public void Revive(){
		StartCoroutine (ExecuteRevive());
	}

	IEnumerator ExecuteRevive(){
		countDownLabel.gameObject.active = true;
		float time = Time.realtimeSinceStartup + 3;
		while(time - Time.realtimeSinceStartup >= 0){
			countDownLabel.text = ""+(int)(time - Time.realtimeSinceStartup + 1);
			yield return 1;
		}
		countDownLabel.gameObject.active = false;
		Player.self.m_playerState = PlayerState.normal;
	}
}
