/*
 * Trigger component whose OnTriggerEnter handler takes no action on contact.
 */
using UnityEngine;

public class Item13Trigger : MonoBehaviour {
	
	void OnTriggerEnter()
	{
		
	}
}
