using UnityEngine;

namespace ZenFulcrum.Track {

/// <summary>
/// Applies PowerBreak._isRverse to every player track: Backward while it is set, Forward when it
/// is cleared.
/// </summary>
public class TrainReverse : MonoBehaviour
{
    private MySpeedController _mySpeedController;
    private bool _reverse;

    void Start()
    {
        _mySpeedController = GameObject.Find("MySpeedController").GetComponent<MySpeedController>();
        PowerBreak._isRverse = false;
        _reverse = false;
    }

    void Update()
    {
        if (PowerBreak._isRverse != _reverse)
        {
            _reverse = PowerBreak._isRverse;
            SetDirection(_reverse ? Track.SpeedAndForce.ActDirection.Backward : Track.SpeedAndForce.ActDirection.Forward);
        }
    }

    //respawn: send the train back
    public void DirectionBackward()
    {
        PowerBreak._isRverse = true;
        _reverse = true;
        SetDirection(Track.SpeedAndForce.ActDirection.Backward);
    }

    void SetDirection(Track.SpeedAndForce.ActDirection direction)
    {
        foreach (Track track in _mySpeedController._allTrack)
        {
            track.acceleration.direction = direction;
        }
    }

}//Class TrainReverse

}//namespace
