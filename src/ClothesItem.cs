/*
 * Serializable clothing record whose Amount property reads and writes a PlayerPrefs integer under
 * id plus "_amount", defaulting to 0.
 */
using UnityEngine;
using System;

[Serializable]
public class ClothesItem {

	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;
	
	[SerializeField]
	public string imageName;
	
	[SerializeField]
	public string typeId;
	
	[SerializeField]
	public int price;
	
	[SerializeField]
	public int limited;
	
	public int Amount{
		get{
			return PlayerPrefs.GetInt(id+"_amount",0);
		}
		set{
			PlayerPrefs.SetInt(id+"_amount", value);
		}
	}
}
