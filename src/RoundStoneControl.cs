/*
 * Swings the object about its local z axis between -20 and 20 degrees, following the sine of game
 * time.
 */
using UnityEngine;

public class RoundStoneControl : MonoBehaviour {
    private bool actived = true;
	void Start () {
	
	}
	void Update () {
        if (actived)
        {
            this.transform.localRotation = Quaternion.Euler(0, 0, 20 * Mathf.Sin(Time.time));
        }
    }
}
