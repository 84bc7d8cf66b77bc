using SWS;
using UnityEngine;
using UnityStandardAssets.Utility;
using Random = UnityEngine.Random;

public class stoptrafficcar : MonoBehaviour
{
	public splineMove sp;
	// Use this for initialization
	void Start ()
	{
		
	}

	void OnTriggerEnter(Collider col)
	{
		print (col.gameObject.tag);
		// The exit check uses the same tags, so every stop here gets a matching resume.
		if(col.gameObject.tag == "Player" || col.gameObject.tag == "Traffic"||col.gameObject.tag == "Destination" )
		{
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
