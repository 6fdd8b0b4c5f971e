/*
 * On enable, inserts the current score into a five-entry PlayerPrefs table ordered from highScore0
 * (highest) to highScore4, then shows the run's crystals, distance and score and the top score.
 */
using MelmeVel;
using UnityEngine;

public class GameOverScene : MonoBehaviour {

	public UILabel crystalLabel;
	public UILabel distanceLabel;
	public UILabel scoreLabel;
	public UILabel highScoreLable;

	public void OnEnable()
	{
		
		bool inserted = false;
		for (int i = 0; i <5; i ++) {
			if (inserted) {
				break;
			}else{
				// Strict comparison, so a tying score goes below the existing entry.
				if (PlayerPrefs.GetInt ("highScore"+i, 0) < (int)Player.self.attribute.CurScore) {
					// Shifts lower entries down and drops the old highScore4; e.g. 50 against 90,
					// 70, 40 lands at index 2.
					for (int k = 4; k > i; k -- ){
						PlayerPrefs.SetInt("highScore"+k,PlayerPrefs.GetInt ("highScore"+(k-1), 0));
					}
					PlayerPrefs.SetInt("highScore"+i,(int)Player.self.attribute.CurScore);
					inserted = true;
				}
				
			}
			
		}
		crystalLabel.text = "Crystal : " + Player.self.attribute.CurCoin;
		distanceLabel.text = "Distance : " + (int)Player.self.attribute.CurDistance;
		scoreLabel.text = "Score : " + (int)Player.self.attribute.CurScore;
		highScoreLable.text = string.Empty + PlayerPrefs.GetInt ("highScore0", 0);
		
	}
}
