/*
 * Mission definition whose current progress and completion flag persist in PlayerPrefs under its
 * id. Setting CurProgress to exactly the target progress calls MissionComplete, which adds each
 * reward amount to that reward id's "_amount" counter without touching Completed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class MissionItem {
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;
	
	[SerializeField]
	public int number;
	
	[SerializeField]
	public int progress; // 进度
	
	[SerializeField]
	public int order;
	
	[SerializeField]
	public int score;
	
	[SerializeField]
	public List<RewardItem> rewards;
	
	public RewardItem this[int index]
	{
		get{ return rewards[index];}
	}
	
	public int CurProgress
	{
		get{ return PlayerPrefs.GetInt(id+"_cur_progress",0); }
		
		set{ 
			PlayerPrefs.SetInt(id+"_cur_progress",value);

			// Only an exact match grants rewards. With a target of 10, going from 9 to 12 grants
			// nothing, while writing 10 twice grants twice.
			if(value==progress)
			{
				MissionComplete();	
			}
		}
	}
	
	public int Completed
	{
		get{ return PlayerPrefs.GetInt(id+"_completed",0); }
		set{ PlayerPrefs.SetInt(id+"_completed",value); }
	}
	
	public void AddReward(RewardItem ri)
	{
		if(rewards==null)
		{
			rewards = new List<RewardItem>();	
		}
		rewards.Add(ri);
	}
	
	public void MissionComplete()
	{
		// Expects rewards to be non-null.
		int tCount = rewards.Count;
		for(int i=0; i<tCount; i++)
		{
			RewardItem ri = this[i];
			int tAmount = PlayerPrefs.GetInt(ri.id+"_amount",0);
			PlayerPrefs.SetInt(ri.id+"_amount",ri.amount+tAmount);
		}
	}
	
	public static void SetCompleteById(string _id)
	{
		if(PlayerPrefs.GetInt(_id+"_completed",0)!=1)
		{
			PlayerPrefs.SetInt(_id+"_completed",1);
		}
	}
	
}
