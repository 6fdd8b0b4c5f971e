/*
 * Consumable shop entry whose owned count is a PlayerPrefs integer under id plus "_amount". The
 * static helpers reach the same key by id without needing an instance.
 */
using System;
using UnityEngine;

[Serializable]
public class ConsumerItem
{	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;
	
	[SerializeField]
	public int price;
	
	[SerializeField]
	public int quantity = 1;
	
	public int Amount{
		get{
			return PlayerPrefs.GetInt(id+"_amount",0);
		}
		set{
			PlayerPrefs.SetInt(id+"_amount", value);
		}
	}
	
	public static void AddAmountById(string _id, int _amount)
	{
		// A missing key counts as 0, so adding 3 to an unsaved id stores 3.
		PlayerPrefs.SetInt(_id+"_amount", _amount + PlayerPrefs.GetInt(_id+"_amount",0));
	} 
	
	public static int GetAmountById(string _id)
	{
		return PlayerPrefs.GetInt(_id+"_amount",0);
	}
}
