/*
 * Serializable reward pairing an item id with the amount to grant.
 */
using System;
using UnityEngine;

[Serializable]
public class RewardItem 
{
	[SerializeField]
	public string id;
	
	[SerializeField]
	public int amount;
}
