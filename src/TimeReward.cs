/*
 * Reward tier tied to a number of minutes. TimeAchieved adds each listed reward amount to the
 * PlayerPrefs "_amount" counter of that reward's id.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class TimeReward 
{	
	[SerializeField]
	public int minutes;
	
	[SerializeField]
	public List<RewardItem> rewards;
	
	public RewardItem this[int index]
	{
		get{ return rewards[index];}
	}
	
	public void AddReward(RewardItem ri)
	{
		if(rewards==null)
		{
			rewards = new List<RewardItem>();
		}
		rewards.Add(ri);
	}
	
	// 时间奖励
	public void TimeAchieved()
	{
		// Expects rewards to be non-null; each call grants the whole list again.
		int tCount = rewards.Count;
		for(int i=0; i<tCount; i++)
		{
			RewardItem ri = this[i];
			int tAmount = PlayerPrefs.GetInt(ri.id+"_amount",0);
			PlayerPrefs.SetInt(ri.id+"_amount",ri.amount+tAmount);
		}
	}
}
