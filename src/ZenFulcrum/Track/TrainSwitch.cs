using UnityEngine;

namespace ZenFulcrum.Track {

/// <summary>
/// The junction buttons. DefinedSwitchTrack turns the switch on and hands over its tracks; a turn
/// makes _track lead to the chosen branch and turns the switch off.
/// </summary>
public class TrainSwitch : MonoBehaviour
{
    public static bool _buttonOn;
    public Track _track;
    public Track _leftTrack;
    public Track _rightTrack;

    void Start()
    {
        _buttonOn = false;
    }

    public void LeftTurnButton()
    {
        Turn(_leftTrack);
    }

    public void RightTurnButton()
    {
        Turn(_rightTrack);
    }

    void Turn(Track branch)
    {
        if (_buttonOn)
        {
            _track.NextTrack = branch;
            _buttonOn = false;
        }
    }

}//Class TrainSwitch

}//namespace
