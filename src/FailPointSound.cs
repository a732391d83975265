using UnityEngine;

public class FailPointSound : MonoBehaviour {

	private AudioSource _audioSource;
	public FailPointSound()
	{
	}
	// Use this for initialization
	void Start () 
	{
		_audioSource = GetComponent <AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void FailedSound()
	{
		// Plays only when the saved SOUND setting contains "ON" and no earlier play is still
		// running.
		if(PlayerPrefs.GetString("SOUND").Contains("ON") && !_audioSource.isPlaying)
		{
			_audioSource.Play();
		}
	}
}
