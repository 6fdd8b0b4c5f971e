/*
 * Upgrade definition whose level is a PlayerPrefs integer under id plus "_level". The static
 * tables give cost or effect values; each effect table has six entries (index 0 to 5) and
 * levelCost has five. Writing level 1 or 5 raises a global counter, and that counter's setter
 * reports achievements through PanelManager.me.
 */
using UnityEngine;
using System;

[Serializable]
public class UpgradeItem 
{
	public static int[] levelCost = new int[]{500,750,1500,3000,5000};
	
	public static int[] magnetLastTime = new int[]{0,1,3,6,10,15};
	
	public static int[] invincibleLastTime = new int[]{0,1,2,3,4,6};
	
	public static int[] luckyIncrease = new int[]{0,1,3,6,10,15};
	
	public static int[] vitalIncrease = new int[]{0,1,2,3,4,5};
	
	public static int[] accelerationLastTime = new int[]{0,2,3,4,5,6};
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;

	public int Level
	{
		get{ return PlayerPrefs.GetInt(id+"_level",0); }
		set{ 
			PlayerPrefs.SetInt(id+"_level",value);
			// The counters rise on every write of 1 or 5, even when that level was already stored.
			if(value==5)
			{
				CurLevel5++;
			}
			if(value==1)
			{
				CurLevel1++;
			}
		}
	}
	
	public static int GetLevelById(string _id)
	{
		return PlayerPrefs.GetInt(_id+"_level",0);
	}
	
	// 五星物品级数
	public static int CurLevel5
	{
		get { return PlayerPrefs.GetInt("current_level5",0); }
		set { PlayerPrefs.SetInt("current_level5",value); 
			if(value>=1)
			{
				PanelManager.me.AchievementUnlock("30303");
			}
			if(value>=4)
			{
				PanelManager.me.AchievementUnlock("30304");
			}
		}
	}
	
	// 一星物品级数
	public static int CurLevel1
	{
		get { return PlayerPrefs.GetInt("current_level1",0); }
		set { PlayerPrefs.SetInt("current_level1",value); 
			if(value>=1)
			{
				PanelManager.me.AchievementUnlock("30301");
			}
			if(value>=4)
			{
				PanelManager.me.AchievementUnlock("30302");
			}
		}
	}
	
}
