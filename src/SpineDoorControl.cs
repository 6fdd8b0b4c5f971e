using UnityEngine;

public class SpineDoorControl : MonoBehaviour {

	// Update is called once per frame
	void Update () 
    {
        // Sways along local X between -50 and +50.
        this.transform.localPosition = Vector3.right * Mathf.Sin(Time.time) * 50;
	}
}
