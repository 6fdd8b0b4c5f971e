/*
 * Re-enables its own game object whenever anything disables it.
 */
using UnityEngine;



public class BookControl : MonoBehaviour 
{

	void OnDisable()
	{
		gameObject.active = true;
	}

}
