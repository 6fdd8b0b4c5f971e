/*
 * Currency pack with RewardItem contents and a price held as a string. Buy adds each content's
 * amount to the PlayerPrefs "_amount" counter of that content's id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class CurrencyItem 
{
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;
	
	[SerializeField]
	public string price;
	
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
	
	public void Buy()
	{
		// Expects contents to exist, either from serialization or from AddContent; each call
		// grants the whole list again.
		int tCount = contents.Count;
		for(int i=0; i<tCount; i++)
		{
			RewardItem ri = this[i];
			int tAmount = PlayerPrefs.GetInt(ri.id+"_amount",0);
			PlayerPrefs.SetInt(ri.id+"_amount",ri.amount+tAmount);
		}
	}
	
}
