using UnityEngine;

public class PlayOneShot_Sucess : MonoBehaviour {



    public AudioSource _AudioSource;
    public AudioClip _AudioClip;
	// Use this for initialization
	void Start () {

        // Replaces any source set in the Inspector with this object's own AudioSource.
        _AudioSource = GetComponent<AudioSource>();

           
	}
	
	void OnDisable () {
        _AudioSource.PlayOneShot(_AudioClip);
	}
}
