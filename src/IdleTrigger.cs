/*
 * Sends an Active message to its parent when anything enters the trigger.
 */
using UnityEngine;

public class IdleTrigger : MonoBehaviour 
{
    public Transform standPoint;
    void Start()
    {
       
    }
    void OnTriggerEnter()
    {
        transform.parent.SendMessage("Active");
    }
    
}
