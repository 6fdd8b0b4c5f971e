/*
 * Orbits this object around tr's position about the vertical axis at 100 degrees per second.
 */
using UnityEngine;

public class WudiMove : MonoBehaviour {

	public Transform tr;
	
	void  LateUpdate(){
    transform.RotateAround(tr.position, Vector3.up, 100 * Time.deltaTime);
	}
}
