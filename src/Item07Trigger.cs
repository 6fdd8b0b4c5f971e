/*
 * Trigger component whose OnTriggerEnter handler takes no action on contact.
 */
using UnityEngine;

public class Item07Trigger : MonoBehaviour {
	
	void OnTriggerEnter()
	{
		
	}
}
