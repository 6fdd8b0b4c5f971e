/*
 * Serializable record holding only an id, a name and a description.
 */
using System;
using UnityEngine;

[Serializable]
public class GeneralItem {
	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name;
	
	[SerializeField]
	public string description;	
}
