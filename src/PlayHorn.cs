using UnityEngine;

public class PlayHorn : MonoBehaviour
{

	private AudioSource _audioSource;
	public static int _hornPlayCount;
	// Use this for initialization
	void Start ()
	{
		_hornPlayCount = 0;
		_audioSource = GetComponent<AudioSource> ();
	}
	//play sound
	public void PlayRailwayHorn()
	{
		//play sound
		if (!_audioSource.isPlaying)
		{
			_audioSource.Play ();
		}
		//if train cross {RoadEntryPointCross} before play railway horn
		if (RoadCrossEntryPoint._roadEntryPoint)
		{
			_hornPlayCount = 1;
			RoadCrossEntryPoint._roadEntryPoint = false;
		}
			
	}
    public void PrivacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }
}
