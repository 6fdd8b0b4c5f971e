/*
 * Spins about local up at rotSpeed times deltaTime.
 */
using UnityEngine;

public class Rotate1 : MonoBehaviour {
	
	public float rotSpeed = 1.0f;
	
	void Update()
	{
		transform.RotateAroundLocal(Vector3.up, Time.deltaTime*rotSpeed);
	}
}
