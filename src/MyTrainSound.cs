/*
 * Plays the train's running sound from the attached AudioSource, following the SOUND preference.
 * Every physics step it picks one of five clips from the Rigidbody's speed: below 1 the
 * AudioSource is disabled, and from 1 up to MaxSpeed each band of 4 selects the next clip through
 * SoundSelection.
 */
using UnityEngine;

public class MyTrainSound : MonoBehaviour {

	private AudioSource _audiosource;
	public AudioClip _audioClip4;
	public AudioClip _audioClip8;
	public AudioClip _audioClip12;
	public AudioClip _audioClip16;
	public AudioClip _audioClip20;
	private Rigidbody _rigidbody;
	private float MaxSpeed;
	private float _magnitude;

	[SerializeField]
	[Range(0,1)]
	public float _volSpeed;	
	
	// Use this for initialization
	void Start () {
		_audiosource = GetComponent<AudioSource>();
		_rigidbody = GetComponent<Rigidbody>();
		_magnitude = _rigidbody.velocity.magnitude;
       // MaxSpeed only bounds the top speed band in FixedUpdate.
       MaxSpeed = 20f;
       
		if(PlayerPrefs.GetString("SOUND").Contains("ON"))
		{
			_audiosource.Play();
		}
		if(PlayerPrefs.GetString("SOUND").Contains("OFF"))
		{
			_audiosource.Pause();
		}
	}
	

	void FixedUpdate () {
        _magnitude = _rigidbody.velocity.magnitude;
        if(PlayerPrefs.GetString("SOUND").Contains("ON"))
		{
			
			if(!_audiosource.isPlaying)
			{
				_audiosource.Play();
			}

			// Bands are [0,1) off, [1,4), [4,8), [8,12), [12,16) and [16,20]. Above 20 none
			// matches and the clip is left as it was. Only the [1,4) band re-enables the
			// AudioSource, so one disabled below 1 stays disabled if the speed passes 4 within a
			// single step.
			if(_magnitude >= 0 && _magnitude < 1.0f)
			{
				_audiosource.enabled = false;
			}
			else if(_magnitude >= 1.0f && _magnitude < 4.0f)
			{
				_audiosource.enabled = true;
				SoundSelection(1); // using _audioclip no.4
			}
			else if(_magnitude >= 4.0f && _magnitude < 8.0f)
			{
				SoundSelection(2); // using _audioclip no.8
			}
			else if(_magnitude >= 8.0f && _magnitude < 12.0f)
			{
				SoundSelection(3); // using _audioclip no.12
			}
			else if(_magnitude >= 12.0f && _magnitude < 16.0f)
			{
				SoundSelection(4); // using _audioclip no.16
			}
			else if(_magnitude >= 16.0f && _magnitude <= MaxSpeed)
			{
				SoundSelection(5); // using _audioclip no.20
			}
		}
		else if(PlayerPrefs.GetString("SOUND").Contains("OFF") && _audiosource.isPlaying)
		{
			_audiosource.Pause();
		}
    }

	public void IsSoundOff()
	{
	}
	/// <summary>
	/// Maps 1 to 5 onto the clips for the 4, 8, 12, 16 and 20 bands; any other value leaves the
	/// clip unchanged.
	/// </summary>
	public void SoundSelection(int SelectedClip)
	{
		switch (SelectedClip)
		{
			case 1:
			_audiosource.clip = _audioClip4;
			break;
			case 2:
			_audiosource.clip = _audioClip8;
			break;
			case 3:
			_audiosource.clip = _audioClip12;
			break;
			case 4:
			_audiosource.clip = _audioClip16;
			break;
			case 5:
			_audiosource.clip = _audioClip20;
			break;
		} 
	}
}
