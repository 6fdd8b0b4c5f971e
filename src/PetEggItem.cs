/*
 * Purchasable pet egg: the unlock flag is keyed by petId, while the cost comes out of the counter
 * named by typeId plus "_amount".
 */
using UnityEngine;
using System;

[Serializable]
public class PetEggItem 
{
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;
	
	[SerializeField]
	public int levelLimited;
	
	[SerializeField]
	public string typeId;
	
	[SerializeField]
	public int price;
	
	[SerializeField]
	public string petId; // 宠物ID
	
	public int Unlocked
	{
		get
		{
			return PlayerPrefs.GetInt(petId+"_unlocked",0);
		}
		set
		{
			// Any write, even 0, subtracts price: holding 300 with a price of 200 leaves 100.
			// CanUnlock does the balance check separately.
			int tAmount = PlayerPrefs.GetInt(typeId+"_amount");
			PlayerPrefs.SetInt(typeId+"_amount",(tAmount-price));
			PlayerPrefs.SetInt(petId+"_unlocked",value);
		}
	}
	
	public bool CanUnlock
	{
		get
		{
			int tAmount = PlayerPrefs.GetInt(typeId+"_amount");
			if(tAmount>=price)
				return true;
			else
				return false;
		}
	}
}
