/*
 * When a collider tagged bnda enters, this swaps officerr1 for officerr and, one second later,
 * hides the timer and bike sound, shows the completion dialog and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class officer1 : MonoBehaviour
{
    public GameObject officerr;
	public GameObject officerr1;
	public GameObject Timer;
	public GameObject _BikeSound;
	public GameObject LevelCompleteDlg;
	// Use this for initialization
	void Start()
    {
		
	}
	
	// Update is called once per frame
	void Update()
    {
		
	}
	void OnTriggerEnter(Collider obj)
	{
	
		if(obj.gameObject.tag == "bnda")
		{
		

			officerr1.SetActive(false);
			officerr.SetActive(true);
			StartCoroutine(lvlcomplete());

			
		}
	}
	IEnumerator lvlcomplete()
	{
		yield return new WaitForSeconds(1);

		Timer.SetActive(false);
		_BikeSound.SetActive(false);

		LevelCompleteDlg.SetActive(true);
		// This comes last, since scaled-time waits would stall at zero.
		Time.timeScale = 0;
	}
}
