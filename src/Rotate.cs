/*
 * Spins the object about its local up axis every frame, scaled by deltaTime.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	
	private float rotSpeed;
	
	void Update()
	{
		transform.RotateAroundLocal(Vector3.up, Time.deltaTime*rotSpeed);
	}
	
	void OnEnable() // 每次激活随机一个旋转速度
	{
		rotSpeed = Random.Range(4.0f,6.0f);
	}
}
