/*
 * Counts collected pickups. Entering a Pickup-tagged trigger whose parent MapMarker is active
 * switches the marker off, plays the clip on both sources, hides the parent 0.4 seconds later, and
 * advances the count, bar and label; the sixth pickup opens the completion dialog and freezes
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pickups : MonoBehaviour
{
    private int count;
    public Text countText;
    public GameObject LevelCompleteDlg;

    public Image counterbar;

    public AudioSource _AudioSource;
    public AudioSource _AudioSource9;
    public AudioClip _AudioClip;
    public GameObject bike_sound;
    // Use this for initialization
    void Start()
    {
        count = 0;
        SetCountText();
    }
    void OnTriggerEnter(Collider col)
    {
        // A collected pickup's marker is off, so entering it again before it hides counts nothing.
        if(col.gameObject.tag == "Pickup" && col.transform.parent.GetComponent<MapMarker>().isActive)
        {
			col.transform.parent.GetComponent<MapMarker>().isActive = false;

			   StartCoroutine(HidePickup(col.transform.parent.gameObject));

            count = count + 1;

            // Each pickup adds 0.04, so six fill the bar to 0.24.
            counterbar.fillAmount = count * 0.04f;

            SetCountText();
        }
    }
	
		void SetCountText()
		{
			countText.text = "Count:" +  count.ToString();
			// Start also runs this with count 0, which only sets the label.
			if(count >= 6)
			{
				LevelCompleteDlg.SetActive(true);
				bike_sound.SetActive(false);
				Time.timeScale = 0;
			}
		}

    IEnumerator HidePickup(GameObject obj)
    {
        _AudioSource.PlayOneShot(_AudioClip);
        _AudioSource9.PlayOneShot(_AudioClip);
        yield return new WaitForSeconds(0.4f);

        obj.SetActive(false);
    }
}
