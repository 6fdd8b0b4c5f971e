using UnityEngine;

/// <summary>
/// Spins this object around the vertical axis at jbRound degrees per second.
/// </summary>
public class JBaround : MonoBehaviour {
	public float jbRound;
	// Use this for initialization
	void Start () {
		// A random starting angle keeps copies from spinning in step.
		transform.rotation = Quaternion.AngleAxis(Random.Range(0f,360f),Vector3.up);
	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround(transform.position,Vector3.up,jbRound*Time.deltaTime);
	}
}
