/*
 * Counts minutes online per day in PlayerPrefs. Start zeroes the count when the stored day-of-year
 * differs from today, and UpdateOnline then re-schedules itself every 60 seconds, adding one
 * minute each time.
 */
using UnityEngine;
using System;

public class DailyOnLine : MonoBehaviour 
{
	
	void Start () 
	{
		 if(DateTime.Now.DayOfYear != DailyDate)
		 {
		 	DailyDate = DateTime.Now.DayOfYear;
			OnLineMinutes = 0;
		 }
		 Invoke("UpdateOnline",60.0f);
	}
	
	void UpdateOnline()
	{
		OnLineMinutes ++;
		Invoke("UpdateOnline",60.0f);
	}
	
	private int OnLineMinutes
	{
		get { return PlayerPrefs.GetInt("daily_online_minutes",0); }
		set { PlayerPrefs.SetInt("daily_online_minutes",value); }
	}
	
	private int DailyDate
	{
		get { return PlayerPrefs.GetInt("daily_date",-1); }
		set { PlayerPrefs.SetInt("daily_date",value); }
	}
}
