/*
 * Treasure record with a PlayerPrefs unlock flag. SetUnlockById unlocks an id only once, raises
 * the global count of unlocked treasures, and reports achievements through PanelManager.me.
 */
using System;
using UnityEngine;

[Serializable]
public class TreasureItem {
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;	
	
	[SerializeField]
	public string imageName;	
	
	// 珍宝是否解锁了
	public int Unlocked
	{
		get
		{
			return PlayerPrefs.GetInt(id+"_unlocked",0);
		}	
	}
	
	public static void SetUnlockById(string _id)
	{
		if(PlayerPrefs.GetInt(_id+"_unlocked",0)!=1)
		{
			PlayerPrefs.SetInt(_id+"_unlocked",1);
			CurTreasure++;
			// These thresholds are separate checks, so each later unlock sends every achievement
			// already reached again; at a count of 16, both 30201 and 30202 are sent.
			if(CurTreasure>=5)
			{
				PanelManager.me.AchievementUnlock("30201");
			}
			if(CurTreasure>=15)
			{
				PanelManager.me.AchievementUnlock("30202");
			}
			if(CurTreasure>=30)
			{
				PanelManager.me.AchievementUnlock("30203");
			}
			if(CurTreasure>=50)
			{
				PanelManager.me.AchievementUnlock("30204");
			}
		}
	}
	
	public static int CurTreasure
	{
		get { return PlayerPrefs.GetInt("current_treasure",0); }
		set { PlayerPrefs.SetInt("current_treasure",value); }
	}
}
