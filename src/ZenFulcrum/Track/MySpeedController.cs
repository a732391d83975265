/*
 * Drives a train along a set of tracks from a UI slider. The slider value is the requested speed,
 * and each physics step raises or lowers every track's acceleration targetSpeed toward it at rates
 * chosen by the SELECTED_TRAIN preference, adds brake force once the target falls below zero, and
 * pushes back on carts that are faster than the request. Start collects the tracks and carts, and
 * FixedUpdate and LateUpdate treat _allTrack[0] and the first cart as the reference. LateUpdate
 * shows speed and distance and schedules a 150 XP deduction when the shown speed exceeds
 * SpeedManager's limit. PowerBreak shares the static _isPowerBreak flag with this class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ZenFulcrum.Track {
public class MySpeedController : MonoBehaviour
{

    int incre;

    public GameObject _AllPlayerTracks;
    /// <summary>
    /// Start fills this list from the children of _AllPlayerTracks; its first element stands for
    /// all tracks whenever speeds are compared.
    /// </summary>
    public List<Track> _allTrack;

    public Slider _mySlider;
    public int SliderMaxValue;

    /// <summary>
    /// Copied from the slider on every physics step; a positive value is a forward request.
    /// </summary>
    public float _value;

    public GameObject _AllCART;

    public List<TrackCart> _allTrackCart;
    public float _decreaseRate;

    /// <summary>
    /// Set when brakes were raised because targetSpeed went below zero; the next positive slider
    /// value sets every brake to zero and clears it.
    /// </summary>
    public bool _stop;

    public float _speedIncreaseRate;

    public Text _SpeedText;


    public Vector3 acc, Velo , LastVelo;
    public float _temp;

    private Rigidbody _cartRigidbody;
    public float force;


    public Text _distanceTextvalue;
    public Text _speedLimitValue;

    public Text _currentSpeed;
    public Text _currentXP;

    [SerializeField]
    public static int _speedCheckPointCount;
    /// <summary>
    /// Set by TrackBreakForceZero and not cleared in this class; while set, the reverse branch
    /// raises targetSpeed toward the slider instead of lowering it.
    /// </summary>
    public static bool breakforceZero;

    public UIManagerGamePlay _uiManagergamePlay;

    private Text float_xp_value;
    private TweenPosition _GetXpTextTween;

    // Use this for initialization

    void Start () {

        incre = 0;

        _AllCART = GameObject.FindWithTag("my_train");

        _speedCheckPointCount = 0;

        // The slider maximum and rates are set before _value is read. A SELECTED_TRAIN value
        // outside 1 to 6 leaves them at their previous values.
        MaximumSpeedUpTrain();
        SpeedIncreaseRate();
        DefaultDecreaseRate();

        _value = _mySlider.value;

        _stop = false;

        foreach (Track track in _AllPlayerTracks.GetComponentsInChildren<Track>())
        {
            // Every track gets forward acceleration capped at maxForce 5 before any cart is
            // placed.
            track.acceleration.maxForce = 5;
            track.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;

            _allTrack.Add(track);
        }

        foreach (TrackCart cart in _AllCART.GetComponentsInChildren<TrackCart>())
        {
            // Every cart starts on the first track found, so the child order decides the starting
            // track.
            cart.CurrentTrack = _allTrack[0];

            _allTrackCart.Add(cart);
        }

        _cartRigidbody = _allTrackCart[0].GetComponent<Rigidbody>();

        // After 5 seconds, ZeroVelo stops the lead cart's body once.
        StartCoroutine("ZeroVelo");

        float_xp_value = GameObject.FindWithTag("float_xp_value").GetComponent<Text>();
        _GetXpTextTween = GameObject.FindWithTag("float_xp_value").GetComponent<TweenPosition>();

    }

    IEnumerator ZeroVelo()
    {
        yield return new WaitForSeconds(5);
        _cartRigidbody.velocity = Vector3.zero;
    }

         // Update is called once per frame
    void Update () {
		
	}


    void FixedUpdate()
    {
        // When something else has disabled the slider and the lead cart stands still, the slider
        // is enabled again, the power brake is cleared, and the slider is set to 3 for forward or
        // 2 for backward acceleration.
        if (!_mySlider.enabled && _cartRigidbody.velocity == Vector3.zero)
        {

            _mySlider.enabled = true;

            PowerBreak._isPowerBreak = false;
            if (_allTrack[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Forward)
            {
                _mySlider.value = 3;
            }

            if (_allTrack[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Backward)
            {
                _mySlider.value = 2;
            }

        }

        _value = _mySlider.value;

        if (_value > 0 && _stop)
        {
            foreach (Track track in _allTrack)
            {
                track.brakes.maxForce = 0;
            }
            _stop = false;
        }

        // With train 2 (rate 1.5) and 0.02-second steps, targetSpeed climbs 0.03 per step while it
        // is below the slider value. Once it passes maxValue - 0.2, only the first track's target
        // is set to the slider value.
        if ((_allTrack[0].acceleration.targetSpeed < _value) && _value > 0)
        {
            DefaultDecreaseRate();

            foreach (Track track in _allTrack)
            {
                print("_speedIncreaseRate"+_speedIncreaseRate);
                track.acceleration.targetSpeed += Time.deltaTime * _speedIncreaseRate;
            }

            if (_allTrack[0].acceleration.targetSpeed > _mySlider.maxValue - 0.2)
            {
                _allTrack[0].acceleration.targetSpeed = _value;
            }
        }

        // Lowering uses the power-brake rate while _isPowerBreak is set and the train's default
        // rate otherwise, chosen again for each track, and runs only while the first track's
        // target is above zero.
        if (_value < _allTrack[0].acceleration.targetSpeed)
        {
          
            if (_allTrack[0].acceleration.targetSpeed > 0)
            {

                foreach (Track track in _allTrack)
                {
                    if (PowerBreak._isPowerBreak)
                    {
                        DecreaseRateOnPowerBreak();
                    }
                    else if (!PowerBreak._isPowerBreak)
                    {
                        DefaultDecreaseRate();
                    }

                    track.acceleration.targetSpeed -= _decreaseRate * Time.deltaTime;
                }


            }

        }
        else if (_allTrack[0].acceleration.targetSpeed < 0 && _allTrack[0].brakes.maxForce < 10)
        {

            // Brakes grow by 10 per second, reaching the cap of 10 after about one second, and
            // _stop lets a later forward request release them.
            foreach (Track track in _allTrack)
            {
                track.brakes.maxForce += 10 * Time.deltaTime;
            }
            _stop = true;
        }


        //Decrease Velocity
        if (_cartRigidbody.velocity.magnitude > _value)
        {
            // When the lead cart is faster than the request, DecreaseVelocity pushes back on every
            // cart, not just the lead one.
            if (_cartRigidbody.velocity.magnitude != 0)
            {
                DecreaseVelocity();
            }
        }

        // This branch runs only when the first track's acceleration direction is the enum member
        // with value 0.
        if(_allTrack[0].acceleration.direction == 0)
        {

            float sliderV = _mySlider.value;

            if(_cartRigidbody.velocity == Vector3.zero)
            {
                print("zero");
                // A standstill sets every brake to zero and sets breakforceZero, after which
                // targetSpeed rises toward the slider value at 1.5 per second.
                TrackBreakForceZero();
            }

            if (breakforceZero && _allTrack[0].acceleration.targetSpeed < sliderV)
            {
                IncreaseAccTargetSpeedInReverse();
            }

            if ((_value < _allTrack[0].acceleration.targetSpeed) && !breakforceZero)
            {

                if (_allTrack[0].acceleration.targetSpeed > 0)
                {

                    foreach (Track track in _allTrack)
                    {
                        if (PowerBreak._isPowerBreak)
                        {
                            // Here the lowering rate does not depend on the train: 20 per second
                            // under power brake and 2.5 otherwise.
                            _decreaseRate = 20;
                        }
                        else if (!PowerBreak._isPowerBreak)
                        {
                            _decreaseRate = 2.5f;
                        }

                        track.acceleration.targetSpeed -= _decreaseRate * Time.deltaTime;
                    }

                    if (_cartRigidbody.velocity.magnitude > _value)
                    {
                        if (_cartRigidbody.velocity.magnitude != 0)
                        {
                            DecreaseVelocity();
                        }
                    }
                }


            }
            else if (_allTrack[0].acceleration.targetSpeed < 0 && !breakforceZero && _allTrack[0].brakes.maxForce < 10)
            {

                foreach (Track track in _allTrack)
                {
                    track.brakes.maxForce += 10 * Time.deltaTime;
                }
            }
        }
    }


   

    void LateUpdate()
    {
        // The target speed is shown rounded to a whole number, e.g. 4.6 as "5".
        _SpeedText.text = "speed : "+_allTrack[0].acceleration.targetSpeed.ToString("0");


        //SPEED
        // The shown speed is the magnitude rounded to a whole number, then times 10: 2.46 gives
        // "2" and then 20.
        int speed = int.Parse(_cartRigidbody.velocity.magnitude.ToString("0")) * 10;
        _currentSpeed.text = "" + speed;

        //Distance
        _distanceTextvalue.text = (Mathf.Abs(_allTrackCart[0].transform.localPosition.z / 35)).ToString("00.00");
        // The distance is the absolute local z of the lead cart divided by 35, with two digits on
        // each side: a z of -700 shows 20.00. The same text is stored under the Distance
        // preference every frame.
        PlayerPrefs.SetString("Distance", _distanceTextvalue.text);

        //Currently Earn XP
        _currentXP.text = "" + _uiManagergamePlay._givenLevelXP;

        //XP deduct
        // Going over the limit starts a 5-second timer, and IsInvoking stops it restarting each
        // frame. Dropping back to the limit or below cancels it.
        if (SpeedManager._currentSpeedLimit < speed)
        {
            Debug.Log("Speed out of Limit");
            // A deduction is scheduled only when the current limit differs from the previous one,
            // at least 150 XP is held, and none has happened since Start.
            if (!IsInvoking("DeductXp") && SpeedManager._previousSpeedLimit != SpeedManager._currentSpeedLimit
                 && _uiManagergamePlay._givenLevelXP >= 150)
            {
                 if(_speedCheckPointCount == 0)
                {
                     Invoke("DeductXp", 5);
                }
            }
        }
        else if (SpeedManager._currentSpeedLimit >= speed)
        {
            CancelInvoke("DeductXp");
        }

    }

    public void DecreaseVelocity()
    {
        foreach (TrackCart cart in _allTrackCart)
        {
            // The force points against the velocity at 1.5 times its size, so a cart moving at 10
            // units per second gets a push of 15 against its motion on each call.
            cart.GetComponent<Rigidbody>().AddForce((-1) * cart.GetComponent<Rigidbody>().velocity * 1.5f);          
        }
    }

    public void TrackBreakForceZero()
    {
        foreach (Track track in _allTrack)
        {
            track.brakes.maxForce = 0;
        }
        breakforceZero = true;

    }

    /// <summary>
    /// Adds 1.5 per second to every track's target; FixedUpdate calls it only while the target is
    /// below the slider value.
    /// </summary>
    public void IncreaseAccTargetSpeedInReverse()
    {
        foreach (Track track in _allTrack)
        {
            track.acceleration.targetSpeed += Time.deltaTime * 1.5f;
        }
    }
    
    /// <summary>
    /// Takes 150 XP, sets the counter so no second deduction is scheduled, restarts the tween that
    /// shows the -150 label, and cancels any pending call.
    /// </summary>
    public void DeductXp()
    {
        _uiManagergamePlay._givenLevelXP = _uiManagergamePlay._givenLevelXP - 150;
        _speedCheckPointCount = 1;
        print("150 xp deduct");

        float_xp_value.text = "-150\nxp";
        _GetXpTextTween.ResetToBeginning();
        _GetXpTextTween.PlayForward();

        CancelInvoke("DeductXp");
        print("My s_speedCheckPointCount value ==="+_speedCheckPointCount);
    }

    public void CancelInvokeAfterGetXP()
    {
        CancelInvoke("DeductXp");
    }

    public void DecreaseRateOnPowerBreak()
    {
        // Trains 1 to 6 all get the same power-brake rate of 2; any other value leaves
        // _decreaseRate unchanged.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
        {
            _decreaseRate = 2f;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
        {
            _decreaseRate = 2f;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
        {
            _decreaseRate = 2;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
        {
            _decreaseRate = 2;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
        {
            _decreaseRate = 2;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
        {
            _decreaseRate = 2;
        }
    }

    public void SpeedIncreaseRate()
    {
        // Rates rise with the train number from 1 to 3.2 per second; at rate 2, reaching a target
        // of 10 from 0 takes 5 seconds.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
        {
            _speedIncreaseRate = 1f;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
        {
            _speedIncreaseRate = 1.5f;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
        {
            _speedIncreaseRate = 2;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
        {
            _speedIncreaseRate = 2.5f;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
        {
            _speedIncreaseRate = 3;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
        {
            _speedIncreaseRate = 3.2f;
        }
      
    }

    public void DefaultDecreaseRate()
    {
        // Default lowering rates rise from 0.5 for train 1 to 1.5 for train 6.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
        {
            _decreaseRate = 0.5f;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
        {
            _decreaseRate = 0.8f;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
        {
            _decreaseRate = 0.9f;
        }

        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
        {
            _decreaseRate = 1.2f;
        }

        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
        {
            _decreaseRate = 1.4f;
        }

        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
        {
            _decreaseRate = 1.5f;
        }
    }

    public void MaximumSpeedUpTrain()
    {
        // The slider maximum grows from 20 for trains 1 and 2 up to 28 for train 6.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
        {
            _mySlider.maxValue = 20;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
        {
            _mySlider.maxValue = 20;
        }
        else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
        {
            _mySlider.maxValue = 22;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
        {
            _mySlider.maxValue = 24;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
        {
            _mySlider.maxValue = 26;
        }

        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
        {
            _mySlider.maxValue = 28;
        }
    }


    /// <summary>
    /// A positive slider value restores the train's default lowering rate and clears the power
    /// brake, a negative value switches to the power-brake rate, and exactly 0 changes nothing.
    /// </summary>
    public void SliderValueChanged()
    {
        if (_mySlider.value > 0)
        {
            DefaultDecreaseRate();
            PowerBreak._isPowerBreak = false;
        }

        if (_mySlider.value < 0)
        {
            DecreaseRateOnPowerBreak();
        }
    }

}//Class MySpeedController

}//namespace
