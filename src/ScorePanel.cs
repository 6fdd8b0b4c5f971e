/*
 * On enable, copies the stored best and cumulative statistics from PersistValues into labels, so
 * the figures refresh each time the panel opens.
 */
using UnityEngine;

public class ScorePanel : MonoBehaviour {

	public UILabel maxScoreLabel;
	public UILabel maxCoinLabel;
	public UILabel maxDistanceLabel;
	
	public UILabel totalCoinLabel;
	public UILabel totalDistanceLabel;
	public UILabel totalPlayTime;
	
	void OnEnable(){
		maxScoreLabel.text = ""+PersistValues.self.MaxScore;
		maxCoinLabel.text = ""+PersistValues.self.MaxCoin;
		maxDistanceLabel.text = ""+PersistValues.self.MaxDistance;
		
		totalCoinLabel.text = ""+PersistValues.self.TotalCoin;
		totalDistanceLabel.text = ""+PersistValues.self.TotalDistance;
		totalPlayTime.text = ""+PersistValues.self.PlayTime;
	}
}
/// <summary>
/// Holds only a reference to a buy object and has no behaviour of its own.
/// </summary>
public class StorePanel : MonoBehaviour
{
	public GameObject buyObj;
}
