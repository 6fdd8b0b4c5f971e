/*
 * Scene component that exposes saved global values as PlayerPrefs-backed properties. Awake stores
 * the instance in the static self, so other classes reach it without a reference. Awake also
 * writes the unlock flag for id 10001 each time it runs, and classes that read self need this
 * Awake to have happened first.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersistValues : MonoBehaviour
{
	public static PersistValues self;
	public string missionItemString; // 任务列表数据
	
	public string treasureItemString; // 珍宝列表数据
	
	public List<MissionItem> missionItems;
	
	public List<TreasureItem> treasureItems;
	
	void Awake () 
	{
		self = this;
		
		PlayerPrefs.SetInt("10001_unlocked",1); // 初始解锁角色

	}
	
	// 水晶数量
	public int CryStal
	{
		// Uses the same "_amount" key scheme as reward grants, so a reward whose id is 00000 adds
		// to this count.
		get{ return PlayerPrefs.GetInt("00000_amount",0);}
		set{ PlayerPrefs.SetInt("00000_amount",value); }
	}

	// 珍宝概率
	public int TreasureProbability
	{
		// Returns 30 when nothing has been saved yet.
		get{ return PlayerPrefs.GetInt("treasure_probability",30); 	}
		set{ PlayerPrefs.SetInt("treasure_probability",value); }
	}
	
	// 最高分数
	public int MaxScore
	{
		get{ return PlayerPrefs.GetInt("max_score",0); }
		set{ PlayerPrefs.SetInt("max_score",value); }
	}
	
	// 最高金币
	public int MaxCoin
	{
		// MaxCoin is stored under the "max_crystal" key.
		get{ return PlayerPrefs.GetInt("max_crystal",0); }
		set{ PlayerPrefs.SetInt("max_crystal",value); }
	}
	
	// 奔跑最远距离
	public int MaxDistance
	{
		get{ return PlayerPrefs.GetInt("max_distance",0); }
		set{ PlayerPrefs.SetInt("max_distance",value); }
	}
	
	// 游戏时长
	public int PlayTime
	{
		get{ return PlayerPrefs.GetInt("total_play_time",0); }
		set{ PlayerPrefs.SetInt("total_play_time",value); }
	}
	
	// 水晶总数
	public int TotalCoin
	{
		get{ return PlayerPrefs.GetInt("total_coin",0); }
		set{ PlayerPrefs.SetInt("total_coin",value); }
	}
	
	// 总奔跑
	public int TotalDistance
	{
		get{ return PlayerPrefs.GetInt("total_distance",0); }
		set{ PlayerPrefs.SetInt("total_distance",value); }
	}
	
}
