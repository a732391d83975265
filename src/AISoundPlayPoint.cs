/*
 * Plays the attached AudioSource when an ai_engine-tagged collider enters, if the SOUND pref
 * contains ON.
 */
using UnityEngine;

public class AISoundPlayPoint : MonoBehaviour
{
	#region Private Area
	private AudioSource _audioSource;
	#endregion

	#region Function Start
    
	void Start()
	{
		_audioSource = GetComponent<AudioSource>();
	}
	void Update()
	{

	}
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "ai_engine")
		{
			// Turned off even when sound is off, so this fires only once.
			GetComponent<Collider>().enabled = false;
			if (PlayerPrefs.GetString("SOUND").Contains("ON"))
			{
				_audioSource.Play();
			}
		}
	}
	#endregion
}
