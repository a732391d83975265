using UnityEngine;

public class ButtonSoundManager : MonoBehaviour
{


	private AudioSource _audioSourceButtonTap;
	public static ButtonSoundManager _buttonSoundMannager;
	private void Awake()
	{
		if (_buttonSoundMannager != null)
			DestroyImmediate(gameObject); //as we want only one instance of this object in Game
		else
		{
			DontDestroyOnLoad(gameObject);//keep this object alive across scene changes
			_buttonSoundMannager = this;//store a reference to the first instance, all later instances are destroyed
		}
	}
	// Use this for initialization
	void Start()
	{
		_audioSourceButtonTap = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{

	}

	//button tap sound
	public void ButtonPlaySound()
	{

		if (PlayerPrefs.GetString("SOUND").Contains("ON") && !_audioSourceButtonTap.isPlaying)
		{
			_audioSourceButtonTap.Play();
		}
		if (PlayerPrefs.GetString("SOUND").Contains("OFF") && _audioSourceButtonTap.isPlaying)
		{
			_audioSourceButtonTap.Pause();
		}
	}
}
