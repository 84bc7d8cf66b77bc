// Stand-in for the waypoint system's splineMove: it moves nothing, but holds and resumes its path
// as stoptrafficcar asks, and prints each change.
using System.Collections;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		bool paused;
		int pauses;

		/// <summary>Holds the path; a positive time resumes it by itself after that many scaled seconds.</summary>
		public void Pause(float seconds = 0f)
		{
			paused = true;
			pauses++;
			print($"path {name} paused {seconds}");
			if (seconds > 0f) StartCoroutine(ResumeAfter(seconds, pauses));
		}

		IEnumerator ResumeAfter(float seconds, int pause)
		{
			yield return new WaitForSeconds(seconds);
			// A later pause or a Resume in between makes this one stale.
			if (pause == pauses) Resume();
		}

		public void Resume()
		{
			if (!paused) return;
			paused = false;
			print($"path {name} resumed");
		}
	}
}
