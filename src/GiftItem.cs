/*
 * Gift pack with a discount and RewardItem contents. GiftOpen adds each content's amount to the
 * PlayerPrefs "_amount" counter of that content's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GiftItem {
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public float discount; // 折扣
	
	[SerializeField]
	public List<RewardItem> contents;
	
	public RewardItem this[int index]
	{
		get{ return contents[index];}
	}
	
	public void AddContent(RewardItem ri)
	{
		if(contents==null)
		{
			contents = new List<RewardItem>();
		}
		contents.Add(ri);
	}
	
	// 礼包开启
	public void GiftOpen()
	{
		// Expects contents to be non-null; calling it again grants the contents again.
		int tCount = contents.Count;
		for(int i=0; i<tCount; i++)
		{
			RewardItem ri = this[i];
			int tAmount = PlayerPrefs.GetInt(ri.id+"_amount",0);
			PlayerPrefs.SetInt(ri.id+"_amount",ri.amount+tAmount);
		}
	}
	
}
