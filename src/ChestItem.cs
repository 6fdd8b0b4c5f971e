/*
 * Serializable chest entry pairing an id with a probability and an amount.
 */
using System;
using UnityEngine;


[Serializable]
public class ChestItem 
{
	[SerializeField]
	public string id;
	
	[SerializeField]
	public int probability;
	
	[SerializeField]
	public int amount;
}
