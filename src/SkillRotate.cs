/*
 * Spins the object about its own forward axis each frame, scaled by deltaTime.
 */
using UnityEngine;

public class SkillRotate : MonoBehaviour {
	
	private float rotSpeed;
	
	void Update()
	{
		transform.RotateAround(transform.forward, Time.deltaTime*rotSpeed);
	}
	
	void OnEnable() // 每次激活随机一个旋转速度
	{
		rotSpeed = Random.Range(0.3f,0.7f);
	}
}
