/*
 * Pulls the parent object toward Player.self once a trigger contact happens while the player's
 * magnet timer is positive.
 */
using UnityEngine;

public class CoinMove : MonoBehaviour {
	
	private bool actived = false;
	
	private float startTime = 0.0f;
	
	void OnEnable()
	{
		actived = false;
	}
	
	void Update()
	{
		if(!actived)
			return;
		
		// startTime is also the lerp factor and grows by twice deltaTime each frame; from 1
		// upward, Lerp snaps to the player.
		startTime += Time.deltaTime*2.0f;
		float speed = startTime;
		
		// 如果玩家不在加速状态，加快吸附速度
		if(Player.self.accelerationLastTime<=0)
		{
			speed *= 3.0f;
		}
		
		transform.parent.position = Vector3.Lerp(transform.parent.position,Player.self.transform.position,speed);
	}
	
	void OnTriggerEnter()
	{
		if(Player.self.magnetLastTime>0){
			actived = true;
			startTime = 0.0f;
			
		}
	}
}
