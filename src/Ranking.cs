/*
 * On enable, fills five labels with high scores highScore0 to highScore4, the table GameOverScene
 * writes, showing 0 for entries not yet stored.
 */
using UnityEngine;

public class Ranking : MonoBehaviour {
	public UILabel rank1Lable;
	public UILabel rank2Lable;
	public UILabel rank3Lable;
	public UILabel rank4Lable;
	public UILabel rank5Lable;
	public void OnEnable()
	{
		rank1Lable.text = string.Empty + PlayerPrefs.GetInt ("highScore0", 0);
		rank2Lable.text = string.Empty + PlayerPrefs.GetInt ("highScore1", 0);	
		rank3Lable.text = string.Empty + PlayerPrefs.GetInt ("highScore2", 0);	
		rank4Lable.text = string.Empty + PlayerPrefs.GetInt ("highScore3", 0);	
		rank5Lable.text = string.Empty + PlayerPrefs.GetInt ("highScore4", 0);	
	}
}
