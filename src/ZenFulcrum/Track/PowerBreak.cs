/*
 * Plays a brake sound while the shared _isPowerBreak flag is set and pauses it otherwise. The
 * volume follows the speed of the body tagged player_engine relative to the speed slider's
 * maximum. MyPowerBreak sets the slider to 0 and raises the flag, which MySpeedController clears
 * when the slider turns positive or the stopped train is reset. The remaining methods toggle the
 * static reverse flag and the _press flag.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace ZenFulcrum.Track {

public class PowerBreak : MonoBehaviour
{
    public MySpeedController _mySpeedControl;

    [SerializeField]
    public static bool _isPowerBreak;

    public static bool _isRverse;

    public bool _press;

    public Slider _sli;
    private AudioSource _audioSource;

    Rigidbody rb;  
    float _magnitude;
    float MaxSpeed;

     // Use this for initialization
    void Start() {

        _isPowerBreak = false;
        _press = false;

        _audioSource = GetComponent<AudioSource>();

        // The SOUND preference is tested with Contains, so a value containing both ON and OFF
        // first plays and then pauses.
        if (PlayerPrefs.GetString("SOUND").Contains("ON"))
            _audioSource.Play();

        if (PlayerPrefs.GetString("SOUND").Contains("OFF"))
            _audioSource.Pause();

        rb = GameObject.FindWithTag("player_engine").GetComponent<Rigidbody>();

        // MaxSpeed is read once here, so a later change to the slider maximum does not affect the
        // volume.
        MaxSpeed = _mySpeedControl._mySlider.maxValue;
    }

    void FixedUpdate()
    {
        _magnitude = rb.velocity.magnitude;
        if (_isPowerBreak)
        {
            if ((PlayerPrefs.GetString("SOUND").Contains("ON")))
            {
                if (!_audioSource.isPlaying)
                {
                    _audioSource.Play();
                }

                // Volume is speed over MaxSpeed: 10 units per second against a maximum of 20 gives
                // 0.5, and AudioSource clamps any result above 1.
                _audioSource.volume = _magnitude / MaxSpeed;
            }

            else if ((PlayerPrefs.GetString("SOUND").Contains("OFF")))
            {
                if (_audioSource.isPlaying)
                {
                    _audioSource.Pause();
                }

                _audioSource.volume = _magnitude / MaxSpeed;
            }

        }
        else if(_magnitude <= 0.5f || !_isPowerBreak)
        {
            // Outside power braking, the sound is paused whenever it is playing.
            if (_audioSource.isPlaying)
            {
                _audioSource.Pause();
            }
        }
    }

    public void MyPowerBreak()
    {
        // A slider value of 0 sets the requested speed to zero, so MySpeedController lowers the
        // targets at its power-brake rate while the flag stays set.
        _mySpeedControl._mySlider.value = 0;
        _isPowerBreak = true;
    }

    public void MyReverse()
    {
        // Each call flips the static flag, so it is shared by every instance.
        if(_isRverse)
        {
            _isRverse = false;
        }
        else
        {
            _isRverse = true;
        }

        print("Reverse press...");
    }

    public void PressingBreakButton()
    {
        _press = true;
    }

    public void AfterPressBreakButton()
    {
        _press = false;
    }

}//Class PowerBreak

}//NameSpace
