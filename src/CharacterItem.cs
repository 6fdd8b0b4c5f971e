/*
 * Describes a purchasable character whose unlock flag is a PlayerPrefs integer under id plus
 * "_unlocked" (default 0). CanUnlock needs PersistValues.self to be set, because it compares price
 * with the stored crystal count.
 */
using UnityEngine;
using System;

[Serializable]
public class CharacterItem 
{
	
	[HideInInspector]
	public static CharacterItem self;
	
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public int price;
	
	public int Unlocked
	{
		get
		{
			return PlayerPrefs.GetInt(id+"_unlocked",0);
		}
	}

	public bool CanUnlock
	{
		get
		{
			int curCry = PersistValues.self.CryStal;
			// An equal count qualifies: 100 crystals against a price of 100 returns true.
			if(curCry>= price)
				return true;
			else
				return false;
		}
	}
	
	public static int GetUnlockedById(string _id)
	{
		return PlayerPrefs.GetInt(_id+"_unlocked",0);
	}
	
	public static void SetUnlockedById(string _id)
	{
		if(GetUnlockedById(_id)==1){
			return;
		}
		
		PlayerPrefs.SetInt(_id+"_unlocked",1);
	}
	
	public static int CurUnlockedCharacter
	{
		get { return PlayerPrefs.GetInt("current_unlocked_character",0); }
		set { PlayerPrefs.SetInt("current_unlocked_character",value); }
	}
}
