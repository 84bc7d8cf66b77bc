using SWS;
using UnityEngine;
using UnityStandardAssets.Utility;
using Random = UnityEngine.Random;

public class stoptrafficcar : MonoBehaviour
{
	public splineMove sp;
	// Tagged vehicles now in the zone: the car resumes only when the last of them leaves.
	int inside;
	// Use this for initialization
	void Start ()
	{
		
	}

	void OnTriggerEnter(Collider col)
	{
		print (col.gameObject.tag);
		// The exit check uses the same tags, so the last vehicle to leave resumes the car.
		if(col.gameObject.tag == "Player" || col.gameObject.tag == "Traffic"||col.gameObject.tag == "Destination" )
		{
			inside++;
			print ("helloo");
			// Timed pause of 60 seconds; leaving the trigger resumes sooner.
			sp.Pause (60);
			
			// Child AutoMoveAndRotate parts are disabled so nothing keeps moving while the car is
			// stopped.
			AutoMoveAndRotate [] things = sp.gameObject.GetComponentsInChildren<AutoMoveAndRotate> ();
			for (var i = 0; i < things.Length; i++) {
				(things [i]).enabled = false;
			}
			
		}
	}
	void OnTriggerExit(Collider col)
	{

		if(col.gameObject.tag == "Player" || col.gameObject.tag == "Traffic" ||col.gameObject.tag == "Destination")
		{
			if (--inside > 0) return;
			sp.Resume ();

			AutoMoveAndRotate [] things = sp.gameObject.GetComponentsInChildren<AutoMoveAndRotate> ();
			for (var i = 0; i < things.Length; i++) {
				(things [i]).enabled = true;
			}

		}
	}
	// Update is called once per frame
	void Update () {
		
	}


}
