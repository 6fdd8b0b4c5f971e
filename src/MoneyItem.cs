/*
 * Named currency whose Amount is a PlayerPrefs integer under id plus "_amount", defaulting to 0.
 */
using UnityEngine;
using System;

[Serializable]
public class MoneyItem {
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	public int Amount{
		get{
			return PlayerPrefs.GetInt(id+"_amount",0);
		}
		set{
			PlayerPrefs.SetInt(id+"_amount", value);
		}
	}
}
