/*
 * Coin pickup: on contact it adds amount to the player's coins, hides itself and plays a sound.
 * Update hides it once the player is dead.
 */
using UnityEngine;

public class Item01Trigger : MonoBehaviour {
	
	private AudioSource coinSound;
	
	public int amount = 1;
	
	void Awake() // 初始化
	{
		coinSound = GameObject.Find("/Music/eat_crystal").GetComponent<AudioSource>();
	}
	
	void Update()
	{
		if(Player.self.m_playerState == PlayerState.dead)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnTriggerEnter ()
	{
		// 增加金币
		Player.self.attribute.CurCoin += amount;
		
		gameObject.SetActiveRecursively(false);
		
		if(SoundOpen.isSoundOpen)
		{
			coinSound.Play();
		}
	}
}
