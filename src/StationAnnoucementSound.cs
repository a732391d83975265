/*
 * Plays the attached AudioSource once at Start if the SOUND preference contains ON.
 * AnnoucementSoundPause pauses it under the same setting, and AnnoucementSound can be called again
 * to play it.
 */
using UnityEngine;

public class StationAnnoucementSound : MonoBehaviour {

	private AudioSource _audioSource;
	

	// Use this for initialization
	void Start () 
	{
		_audioSource = GetComponent<AudioSource>();
		AnnoucementSound();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void AnnoucementSound()
	{
		if(PlayerPrefs.GetString("SOUND").Contains("ON"))
		{
			_audioSource.Play();
		}
	}
	public void AnnoucementSoundPause()
	{
		if(PlayerPrefs.GetString("SOUND").Contains("ON") && _audioSource.isPlaying)
		{
			_audioSource.Pause();
		}
	}
}
