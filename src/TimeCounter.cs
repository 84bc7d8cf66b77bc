/*
 * Counts down a minutes:seconds timer: Update only redraws the text, while StartTime begins a
 * chain in which Wait pauses one second and calls CountDown, which decrements and restarts the
 * chain until both values reach zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour
{
	public Text TimerText;
    public GameObject bike_sound;
	public float Minutes = 0f;// 设置分钟  
	public float Seconds;// 设置秒钟  
	public GameObject timeup;


	private bool flag = true;
	// Use this for initialization  
	void Start()
	{
	}

	// Update is called once per frame  
	void Update()
	{
		// Seconds below 10 get a leading zero, so 2 minutes and 5 seconds show as "2:05".
		if (Seconds < 10)
		{
			TimerText.text = Minutes + ":0" + Seconds;
		}
		if (Seconds > 9)
		{
			TimerText.text = Minutes + ":" + Seconds;
		}

	}

	public void CountDown()
	{
		// At zero seconds a minute is borrowed: 1:00 becomes 0:60, then 0:59.
		if (Seconds <= 0)
		{
			MinusMinute();
			Seconds = 60;
		}
		if (Minutes >= 0) {
			MinusSeconds ();

		}
		if (Minutes <= 0 && Seconds <= 0)
		{
			timeup.SetActive (true);
            bike_sound.SetActive(false);
			StopTimer ();
			Time.timeScale = 0;

		} else {
			StartTime();
		}
	}

	public void MinusMinute()
	{
		Minutes--;
	}

	public void MinusSeconds()
	{
		Seconds--;
	}

	public IEnumerator Wait() {
		yield return new WaitForSeconds(1f);
		CountDown ();
	}

	public void StopTimer(){
		Seconds = 0f;
		Minutes = 0f;
	}
	public void StartTime(){
		StartCoroutine(Wait());
	}
}
