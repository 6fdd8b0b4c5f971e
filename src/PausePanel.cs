/*
 * On enable, shows the current coin, distance and score, then freezes gameplay by setting
 * Time.timeScale to 0.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {

	public UILabel scoreLabel;
	public UILabel distanceLabel;
	public UILabel crystalLabel;
	
	void OnEnable(){
		crystalLabel.text = ""+Player.self.attribute.CurCoin;
		distanceLabel.text = ""+(int)Player.self.attribute.CurDistance;
		scoreLabel.text = ""+(int)Player.self.attribute.CurScore;
		Time.timeScale = 0f;
	}
}
