using UnityEngine;

public class PlayOneShot_Sucess : MonoBehaviour {



    public AudioSource _AudioSource;
    public AudioClip _AudioClip;
	// Use this for initialization
	void Start () {

        // Replaces any source set in the Inspector with this object's own AudioSource.
        _AudioSource = GetComponent<AudioSource>();

           
	}
	
	// This object's own AudioSource is disabled with it, so the clip plays on a source of its own.
	void OnDisable () {
        AudioSource.PlayClipAtPoint(_AudioClip, transform.position);
	}
}
