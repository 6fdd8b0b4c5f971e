/*
 * Serializable currency handle whose Amount reads and writes PlayerPrefs under id plus "_amount".
 */
using UnityEngine;
using System;

[Serializable]
public class Money {
	
	[SerializeField]
	public string id;
	
	public int Amount{
		get{
			return PlayerPrefs.GetInt(id+"_amount",0);
		}
		set{
			PlayerPrefs.SetInt(id+"_amount", value);
		}
	}
}
