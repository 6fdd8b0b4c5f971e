/*
 * Activates each listed effect object, with its children, when anything enters the trigger.
 */
using UnityEngine;

public class RenderUtil : MonoBehaviour
{
    public  GameObject[] fxObjs;
    
    void OnTriggerEnter()
    {
        foreach(GameObject fxObj in fxObjs)
        {
            fxObj.SetActiveRecursively(true);
        }
    }
	
}
