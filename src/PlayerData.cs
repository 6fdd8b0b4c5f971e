/*
 * Regains fatigue over real time. Once at Awake and then every 60 seconds, UpdateFatigue adds one
 * point per full five minutes since the saved timestamp and moves the timestamp forward by whole
 * steps only.
 */
using UnityEngine;
using System;

public class PlayerData : MonoBehaviour {
	
	void Awake()
	{
		UpdateFatigue();
		InvokeRepeating("UpdateFatigue",60.0f,60.0f); // 每分钟
	}
	
	void UpdateFatigue()
	{
		DateTime now = DateTime.Now;
		DateTime last = LastTime;
	
		// With last at 10:00 and now at 10:12, this adds two points and saves 10:10, keeping the
		// spare two minutes.
		while(last.AddMinutes(5.0f)<=now)
		{
			last = last.AddMinutes(5.0f);
			Fatigue ++;
		}
		
		LastTime = last;
	}
	
	// 疲劳
	public float Fatigue
	{
		get
		{ 
			return PlayerPrefs.GetFloat("Fatigue"); 
		}
		set
		{
			PlayerPrefs.SetFloat("Fatigue",Mathf.Clamp(value,0.0f,100.0f));
		}
	}
	
	// 上次存储时间
	public DateTime LastTime
	{
		get
		{
			string lastTime = PlayerPrefs.GetString("Last_Fatigue_Time",DateTime.Now.ToString());
			return DateTime.Parse(lastTime);
		}
		set
		{
			PlayerPrefs.SetString("Last_Fatigue_Time",value.ToString());
		}
	}
}
