using UnityEngine;

/// <summary>
/// Component with empty Unity callbacks; it adds no behaviour.
/// </summary>
public class Trap15Trigger : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}
}
