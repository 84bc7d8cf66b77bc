using UnityEngine;

public class SoundManager : MonoBehaviour
{

	[HideInInspector]
	public AudioSource audio_source;
	public AudioClip first_gameplay_sound, second_gameplay_sound, button_sound_clip, horn_sound_clip;


	public static SoundManager Instance { get; set; }

	// Use this for initialization
	void Awake()
	{
		audio_source = GetComponent<AudioSource>();
		// Instance is set here, since Awake runs before every Start, and other Start methods use it.
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{
		// DontDestroyOnLoad keeps the music playing across scene loads.
		DontDestroyOnLoad(gameObject);
		audio_source.Play ();

	}

	public void StartGamePlaySound(){
		Instance.audio_source.clip = first_gameplay_sound;
		Instance.audio_source.Play ();	
	}
	public void StartSecondGamePlaySound(){
		Instance.audio_source.clip = second_gameplay_sound;
		Instance.audio_source.Play ();
	}
	public void StopGamePlaySound(){
		Instance.audio_source.Stop ();	
	}

	public void ButtonSound(){
		// PlayOneShot layers the clip over the music on the same source without replacing its
		// clip.
		audio_source.PlayOneShot(button_sound_clip);
	}

	public void HornSound(){
		audio_source.PlayOneShot(horn_sound_clip);
	}

}
