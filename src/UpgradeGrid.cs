/*
 * UpgradeGrid only holds a prefab reference. UpgradeItemData drives one upgrade row: a purchase
 * deducts the current level's crystal cost, raises the level and refreshes the price, and the buy
 * controls are hidden at level 5.
 */
using UnityEngine;


public class UpgradeGrid : MonoBehaviour {
	
	public GameObject prefab;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

public class UpgradeItemData : MonoBehaviour
{
	public UpgradeItem item;
	public GameObject buyButtonObj;
	public UILabel priceLabel;
	public string _id;
	
	private AudioSource upgradeSound;
	void Awake(){
		upgradeSound = GameObject.Find("Music/UI_buy").GetComponent<AudioSource>();
	}
	
	void OnEnable()
	{
		UpdateState();
	}
	
	void OnBuy()
	{
		// The price comes from levelCost at the current level; at level 2, for example, a purchase
		// costs levelCost[2] and the label then shows levelCost[3].
		if(PersistValues.self.CryStal >=UpgradeItem.levelCost[item.Level])
		{
			PersistValues.self.CryStal -= + UpgradeItem.levelCost[item.Level];
			PlayerPrefs.SetInt(_id + "_level", PlayerPrefs.GetInt(_id + "_level",0));
			item.id = _id;
			item.Level++;
			if(SoundOpen.isSoundOpen)
			{
				upgradeSound.Play();
			}
			UpdateState();
		}
		else
		{
			PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
		}
	}
	void UpdateState()
	{
		item.id = _id;
		if(item.Level == 5)
		{
			buyButtonObj.SetActiveRecursively(false);
			priceLabel.gameObject.SetActiveRecursively(false);
		}
		else
		{
			priceLabel.text = ""+UpgradeItem.levelCost[item.Level];
		}
	}
}
