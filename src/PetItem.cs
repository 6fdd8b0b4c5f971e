/*
 * Serializable pet definition whose Unlocked flag is a PlayerPrefs integer under id plus
 * "_unlocked", defaulting to 0.
 */
using UnityEngine;
using System;

[Serializable]
public class PetItem {
	
	[SerializeField]
	public string id; // ID 
	
	[SerializeField]
	public string name; // 名称
	
	[SerializeField]
	public string description; // 说明
	
	[SerializeField]
	public int star; // 星级 
	
	[SerializeField]
	public int petType; // 类型 0 成熟 1 幼年 
	
	[SerializeField]
	public int maxLevel; // 成熟阶段-级数
	
	[SerializeField]
	public int skill; // 技能等级
	
	[SerializeField]
	public int maxVatil; // 生活力 生命
	
	[SerializeField]
	public int maxRage; // 狂怒值	
	
	[SerializeField]
	public string element; // 元素
	
	public int Unlocked
	{
		get
		{
			return PlayerPrefs.GetInt(id+"_unlocked",0);
		}
		// Stores the value as given; nothing here limits it to 0 or 1.
		set
		{
			PlayerPrefs.SetInt(id+"_unlocked",value);
		}
	}
}
