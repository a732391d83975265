/*
 * Runs the in-level HUD and overlay panels of a timed level: the countdown clock, pause, level
 * complete, level fail and respawn screens, and scene reloads. Start hides the overlays, lets
 * AllTimer read the level's time, cash and XP from the saved SELECTED_LEVEL, and starts TimerStart
 * once per second. When the clock reaches zero, TimerStart flags the fail, brakes the train and
 * shows the time-out panel. The reward-video handlers then add time and restart the same repeating
 * invoke. State is shared through PlayerPrefs keys and static flags on LevelFailed and
 * LevelComplete, and showing an overlay generally hides the gameplay panel.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using ZenFulcrum.Track;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SceneManagement;

using UnityEngine.UI;


/// <summary>
/// Panel switching relies on Unity invoke-by-name ("TimerStart", "CountDownImageChange"), so
/// renaming those methods breaks every InvokeRepeating and CancelInvoke call that names them.
/// </summary>
public class UIManagerGamePlay : MonoBehaviour
{
    // Public Varialble___________________________________________________________________________

    //==================Loading======================//
    public GameObject _loadingScreen;
    /// <summary>
    /// Dark backdrop shown with the pause panel; resume, reload and home all hide it again.
    /// </summary>
    public GameObject pauseBg;

    //=================all unlock====================//

    public GameObject UnlockAllActive, UnlockAllHide, UnlockAllTrain, UnlockAllTrainHide, UnlockAllTrain1, UnlockAllTrainHide1;

    //==========Sound Button========//
    public GameObject sound_on, sound_off;

    //====Loading====================================//
    public Image fillImage;

    //=======GamePlayPanel==============//

    public Text _GamePlayTime;
    public GameObject _GamePlayPanel;

    //=======Pause Panel ============//

    public GameObject _pausePanel;

    //=======Level Complete Panel==========//

    public GameObject _levelCompletePanel;

    //=======Level Fall Panel==========//

    public GameObject _levelFailPanel, _respawnImage, _timeOutImage, _crashedImage, _2ndChanceButton, _failRetryButton, _failHomeButton, _failSkipButton;

    //power break with track
    public PowerBreak _powerBreak;

    //=====CountDown System===========//

    public Image _timeSprite;
    /// <summary>
    /// CountDownImageChange reads indices 0 through 8, so this list needs at least nine sprites.
    /// </summary>
    public List<Sprite> _countDownImage;
    /// <summary>
    /// Index of the next countdown sprite; Start and a respawn reset it to 0.
    /// </summary>
    public int _countDown;

    //================================//

    public GameObject _nextButton;

    //==============TimerText==========//
    public Text _leveltimer;

    //=======================Levels

    public float _givenPlayTime; public int _givenLevelPrizeCash; public GameObject _pauseSoundButton; public int _givenLevelXP, _levelSpeedCheckPoint;
    /// <summary>
    /// Tagged "+200 xp" popup text that plays when the level completes with no speed checkpoints
    /// left.
    /// </summary>
    Text float_xp_value;

    //===========Asyn operation for loading===//
    AsyncOperation ao;
    /// <summary>
    /// Set by GetCrashObject; a respawn checks it for null before asking it to move the trains
    /// back.
    /// </summary>
    GameObject _crashObject;
    /// <summary>
    /// Running total of seconds granted this attempt: it starts at the level time and each bonus
    /// (90, 60 or 30) adds to it, while the countdown itself only lowers _givenPlayTime.
    /// </summary>
    public float _userTime;

    //========Level Completed Panel Values-=========//

    public Text _levelCmpltDistanceValue, _levelCmpltTimeValue, _levelCmpltXp, _levelCmpltCashValue;


    //================PlayArea distance text value==========//

    public Text _PlayAreaDistance;
    public Slider _speedSlider;


    //==========Animation recompute
    TweenPosition _GetXpTextTween;
    public TweenScale _pausePanelTween,_completePanelTween,_failPanelTween;



    // Use this for initialization
    void Start()
    {
        // AudioListener.pause is global and survives scene loads, and PauseGame sets it true, so
        // it is cleared here or a level reloaded from the pause panel would start silent.
        AudioListener.pause = false;
        _countDown = 0;

        _GamePlayPanel.SetActive(true);
        _pausePanel.SetActive(false);
        _levelCompletePanel.SetActive(false);
        _levelFailPanel.SetActive(false);

        // Zeroed before AllTimer; if SELECTED_LEVEL is not 1 to 10, these stay zero and no timer
        // is started.
        _givenPlayTime = 0;
        _userTime = 0;
        _givenLevelPrizeCash = 0;
        _givenLevelXP = 0;
        _levelSpeedCheckPoint = 0;
        AllTimer();


        // If the saved string contains neither ON nor OFF, neither branch runs and both sound
        // buttons keep their scene state.
        if (PlayerPrefs.GetString("SOUND").Contains("ON"))
        {
            sound_on.SetActive(true);
            sound_off.SetActive(false);
            // The sound knob sits at x 140 when on and at x 200 when off; PauseSoundButton uses
            // the same two positions.
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(140, 16, 0);

        }
        else if (PlayerPrefs.GetString("SOUND").Contains("OFF"))
        {
            sound_on.SetActive(false);
            sound_off.SetActive(true);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(200, 16, 0);

        }


        _levelCmpltDistanceValue.text = string.Empty;
        _levelCmpltTimeValue.text = string.Empty;
        _levelCmpltXp.text = string.Empty;
        _levelCmpltCashValue.text = string.Empty;


        // An object tagged float_xp_value with Text and TweenPosition components must exist in the
        // scene, or these lookups throw.
        float_xp_value = GameObject.FindWithTag("float_xp_value").GetComponent<Text>();
        _GetXpTextTween = GameObject.FindWithTag("float_xp_value").GetComponent<TweenPosition>();



        //Achievment 
        //complete 1 level 
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 2 && Social.localUser.authenticated)
        {
            // Each achievement is reported at 100 percent only for an authenticated user, it is
            // sent again on every level start once earned, and the callback result is ignored.
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0, (bool success) =>
            {
            });

        }


        //achievement  go max speed 5
        if (PlayerPrefs.GetInt("MAX_SPEED_ACHIEVEMENT") >= 2 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0, (bool success) =>
            {
            });

        }


        //achievement compoete 5 level 
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 5 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0, (bool success) =>
            {
            });

        }



        //achievement          7    level complete 
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 7 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0, (bool success) =>
            {
            });

        }


        // achievement                8 level complete 
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 8 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0, (bool success) =>
            {
            });

        }



        //achievement                    4     level complete 
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 4 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_6", 100.0, (bool success) =>
            {
            });

        }

        //achievement                    level complete 1 of 3 train
        if (PlayerPrefs.GetInt("TRAIN2") == 1 || PlayerPrefs.GetInt("TRAIN3") == 1 || PlayerPrefs.GetInt("TRAIN4") == 1)
        {
            // Any one of trains 2, 3 or 4 unlocked is enough for this achievement.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_7", 100.0, (bool success) =>
                {
                });
            }
        }

        //achievement                      5000 coin 
        if (PlayerPrefs.GetInt("TOTAL_COIN") >= 5000 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_8", 100.0, (bool success) =>
            {
            });

        }


        //achievement                       10000 coin 
        if (PlayerPrefs.GetInt("TOTAL_COIN") >= 10000 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_9", 100.0, (bool success) =>
            {
            });

        }

        // achievement                         complete 10 leve
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10", 100.0, (bool success) =>
            {
            });

        }

    }

    // Update is called once per frame
    void Update()
    {



        //___________Active or hide Unlock btn _prefs refech___

        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10)
        {
            // The saved progress is polled every frame, so the buttons react to pref changes made
            // while the level is running.
            UnlockAllActive.SetActive(false);
            UnlockAllHide.SetActive(true);
        }
        else
        {
            UnlockAllActive.SetActive(true);
            UnlockAllHide.SetActive(false);

        }


        // is all train unlock than hide all train btn
        if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            // The train-unlock buttons hide only when all five TRAIN2 to TRAIN6 keys equal 1.
            UnlockAllTrain.SetActive(false);
            UnlockAllTrainHide.SetActive(true);
            UnlockAllTrain1.SetActive(false);
            UnlockAllTrainHide1.SetActive(true);
        }

        else
        {

            UnlockAllTrain.SetActive(true);
            UnlockAllTrainHide.SetActive(false);
            UnlockAllTrain1.SetActive(true);
            UnlockAllTrainHide1.SetActive(false);

        }




    }


    #region PauseButton

    //play Pasue GamePlay panel
    public void PauseGame()
    {

        // The tween plays forward even if the game is already paused, but the panel itself is only
        // shown inside the check below.
        _pausePanelTween.PlayForward();

        // The game can only be paused from normal speed; a second press while paused does nothing
        // more.
        if (Time.timeScale == 1)
        {
            ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();

            _pausePanel.SetActive(true);
            _GamePlayPanel.SetActive(false);

            AudioListener.pause = true;
            // A time scale of 0 also stops TimerStart, because InvokeRepeating runs on scaled
            // time, so the level clock freezes while paused.
            Time.timeScale = 0;
            pauseBg.SetActive(true);
        }



    }

    //when pause panel resume button on Game System resume
    public void PauseResumeGame()
    {
        if (Time.timeScale == 0)
        {
            // Rewinding the tween lets the next pause replay the panel animation from the start.
            _pausePanelTween.ResetToBeginning(); 
            ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
            _pausePanel.SetActive(false);
            _GamePlayPanel.SetActive(true);
            Time.timeScale = 1;

            AudioListener.pause = false;
            pauseBg.SetActive(false);
        }
    }

    //When Pause Panel reload Button Click
    public void PauseReloadButton()
    {
        // The retry counter persists across reloads: going from 0 to 1 shows no ad, going from 1
        // to 2 shows one and resets the counter to 0, so every second reload shows an ad.
        PlayerPrefs.SetInt("Retry", PlayerPrefs.GetInt("Retry") + 1);
        if ((PlayerPrefs.GetInt("Retry") >= 2))
        {
            chart_Ads.chart_AdsInstance.ShowAds();
            PlayerPrefs.SetInt("Retry", 0);
        }
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        pauseBg.SetActive(false); 
        // Time.timeScale is global and is still 0 from the pause, so it is restored before the
        // scene reloads.
        Time.timeScale = 1;
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().name));

    }

    //When Pause Panel Home Button Click
    public void PauseHomeButton()
    {
        chart_Ads.chart_AdsInstance.ShowAds();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        pauseBg.SetActive(false); 
        Time.timeScale = 1;
        // The menu loads synchronously, without the loading screen used for reloads.
        SceneManager.LoadScene("Main Menu");
    }


    //When Pause Panel sound Button Click
    public void PauseSoundButton()
    {

        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();

        // Only the saved preference, the two icons and the knob position change here;
        // AudioListener is not touched.
        if (PlayerPrefs.GetString("SOUND").Contains("ON"))
        {
            PlayerPrefs.SetString("SOUND", "OFF");
            sound_on.SetActive(false);
            sound_off.SetActive(true);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(200, 16, 0);
        }
        else if (PlayerPrefs.GetString("SOUND").Contains("OFF"))
        {
            PlayerPrefs.SetString("SOUND", "ON");
            sound_on.SetActive(true);
            sound_off.SetActive(false);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(140, 16, 0);

        }


    }
    #endregion


    
   
    
    #region CurrencyButtonWorking

    /// <summary>
    /// Stops the level clock, shows the results and adds this level's cash and XP to the saved
    /// totals. Level 1 with no checkpoints left, for example, shows 400 XP (200 + 200 bonus) and
    /// 500 cash. Each call adds the totals again.
    /// </summary>
    public void LevelCompletedPanelON()
    {
        CancelInvoke("TimerStart");
        _levelCompletePanel.SetActive(true);
        _GamePlayPanel.SetActive(false);
        _levelFailPanel.SetActive(false);
        _2ndChanceButton.SetActive(false);
        // The last level has no next scene, so its Next button is hidden.
        if (SceneManager.GetActiveScene().name == "_Level10")
            _nextButton.SetActive(false);
        // The bonus is given only when the static checkpoint count on MySpeedController has
        // dropped to zero.
        if (MySpeedController._speedCheckPointCount == 0)
        {
            print("Add 200 xp");
            {
                float_xp_value.text = "+200" + "\n" + "xp";
                _givenLevelXP += 200;
                 _GetXpTextTween.ResetToBeginning();
                _GetXpTextTween.PlayForward();
            }
        }
      
            // Distance and time are read from the TempDistance and TempTime strings saved during
            // play.
            _levelCmpltDistanceValue.text = string.Empty + PlayerPrefs.GetString("TempDistance") + " Km";
        _levelCmpltTimeValue.text = string.Empty + PlayerPrefs.GetString("TempTime") + " sec";
        _levelCmpltXp.text = string.Empty + _givenLevelXP;
        _levelCmpltCashValue.text = string.Empty + _givenLevelPrizeCash;
        PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + _givenLevelPrizeCash);

        print("user time==" + _userTime);
        print("_givenPlayTime ==" + _givenPlayTime);
        print("pop up occure complete");
        PlayerPrefs.SetInt("TOTAL_XP", PlayerPrefs.GetInt("TOTAL_XP") + _givenLevelXP);
    }

    //Cash Doubler Video Button
    public void CashDoublerWatchVideo()
    {
        // Each rewarded-ad request here writes its own code to REWARD_VIDEO first: 3 for respawn,
        // 4 for extra time, 5 for the cash doubler.
        PlayerPrefs.SetInt("REWARD_VIDEO", 5);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
      
    }

    //After Video success 
    public void CashDoubler()
    {
        // Credits the prize a second time and shows double: on level 2, TOTAL_COIN gains another
        // 1000 and the panel reads 2000.
        PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + _givenLevelPrizeCash);
        _levelCmpltCashValue.text = string.Empty + (_givenLevelPrizeCash + _givenLevelPrizeCash);

    }

    #endregion










    #region FailPanelWork


    //Show Train 2 times backword movement on Level Fail
    public void LevelFailWhenCrashed()
    {
        // Offers a respawn with a countdown: CountDownImageChange fires at once and then every
        // 1.33 scaled seconds, and its tenth call (about 12 seconds in) switches to the crashed
        // screen.
        _failPanelTween.ResetToBeginning();
        _failPanelTween.PlayForward();
        _levelFailPanel.SetActive(true);
        _GamePlayPanel.SetActive(false);
        _respawnImage.SetActive(true);
        _timeOutImage.SetActive(false);
        _crashedImage.SetActive(false);
        _failHomeButton.SetActive(false);
        _failRetryButton.SetActive(false);
        _2ndChanceButton.SetActive(false);
        _levelCompletePanel.SetActive(false);
        InvokeRepeating("CountDownImageChange", 0, 1.33f);
        // The level clock stops so the time can't run out underneath the fail panel.
        CancelInvoke("TimerStart");

    }

    public void LevelCrashedSecondScreen()
    {
        print("crashed....");
        // Cancelling the countdown keeps it from calling this method a second time.
        CancelInvoke("CountDownImageChange");
        _levelFailPanel.SetActive(true);
        _respawnImage.SetActive(false);
        _crashedImage.SetActive(true);
        _failHomeButton.SetActive(true);
        _failRetryButton.SetActive(true);
        _levelCompletePanel.SetActive(false);
        _GamePlayPanel.SetActive(false);
        _timeOutImage.SetActive(false);
        CancelInvoke("TimerStart");
    }

    /// <summary>
    /// Parameterless wrapper so the crashed screen can be reached by name.
    /// </summary>
    public void InvokeAfter3SecCrashed()
    {
        LevelCrashedSecondScreen();

    }


    public void LevelFailWhenTimeOut()
    {
        print("timeout....");
        _failPanelTween.ResetToBeginning();
        _failPanelTween.PlayForward();
        _respawnImage.SetActive(false);
        _levelFailPanel.SetActive(true);
        _GamePlayPanel.SetActive(false);
        _timeOutImage.SetActive(true);
        // A second chance appears only on a time-out; the crash screens keep it hidden.
        _2ndChanceButton.SetActive(true);
        _failHomeButton.SetActive(true);
        _failRetryButton.SetActive(true);
        _levelCompletePanel.SetActive(false);
        _crashedImage.SetActive(false);
    }

    //Show video to homescreen Fail expose
    public void skipWatchVideo()
    {
        // The level resumes right after the ad is requested, replacing the remaining time with 90
        // seconds; for example, _userTime goes from 180 to 270.
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
        LevelFailed._levelFail = false;
        _levelFailPanel.SetActive(false);
        _GamePlayPanel.SetActive(true);
        _givenPlayTime = 90;
        _userTime = _userTime + _givenPlayTime;
        // TimerStart was cancelled at the time-out, so restarting it here leaves a single running
        // clock.
        InvokeRepeating("TimerStart", 0f, 1.0f);
    }

    //Timer Over Panel Show----> Add More Time Button click show Video
    public void AddMoreTime2ndChanceWatchVideo()
    {
        PlayerPrefs.SetInt("REWARD_VIDEO", 4);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
      
    }

    //Add More Time Video success get Call from GetRewardAddMORTIme
    public void AddMoreTime2ndChance()
    {
        // The static fail flag set by TimerStart is cleared so play can continue.
        LevelFailed._levelFail = false;
        _levelFailPanel.SetActive(false);
        _GamePlayPanel.SetActive(true);
        // The time-out left the clock at 0, so it is set to 60 rather than added to.
        _givenPlayTime = 60;
        _userTime =_userTime +_givenPlayTime;
        InvokeRepeating("TimerStart", 0f, 1.0f);

    }

    //Respwan Button click
    public void RespwanWatchVideoWhenCrashedShowReward()
    {
        PlayerPrefs.SetInt("REWARD_VIDEO", 3);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
        
    }

    //Respwan Button Reawrd Call ----> GetRewardRepwan
    public void RespwanWatchVideoWhenCrashed()
    {
        // Reward step for a crash: brings the train back with 30 extra seconds, runs it backward
        // and then brakes it after 3 seconds.
        _failPanelTween.ResetToBeginning();
        _failPanelTween.PlayForward();

       CancelInvoke("CountDownImageChange");
        // Physics is restored on the tagged player engine and the reverser is found by object
        // name, so both must exist in the scene.
        GameObject.FindWithTag("player_engine").GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("Train Reverser").GetComponent<TrainReverse>().DirectionBackward();
        // The crash stopped the clock with time still left, so 30 seconds are added: 45 remaining
        // becomes 75.
        _givenPlayTime += 30;
        _userTime += 30;
        _countDown = 0;
        // The countdown sprite is reset so the next crash starts from the first image.
        _timeSprite.sprite = _countDownImage[0]; 
        _levelFailPanel.SetActive(false);
        _GamePlayPanel.SetActive(true);
        // After 3 scaled seconds, InvokeStopRespwanreverse brakes the train to end the backward
        // run.
        Invoke("InvokeStopRespwanreverse", 3f);

        // Restarts the clock that LevelFailWhenCrashed cancelled.
        InvokeRepeating("TimerStart", 0f, 1.0f);
        if (_crashObject != null)
        {
            // Asks the crashed object to move the AI and player trains back.
            _crashObject.GetComponent<LevelFailed>().RespawnBackAIandPlayerTrain();
            _crashObject.GetComponent<LevelFailed>().OwnTrainGoBakFast();
        }

        // Both static level flags are cleared so the crash or finish triggers can fire again.
        LevelFailed._levelFail = false;
        LevelComplete._levelCompleted = false;



    }

    public void InvokeStopRespwanreverse()
    {
        _powerBreak.MyPowerBreak();
    }
    //Crashed Panel Show---->Retry Button
    public void FailRetry()
    {
        // Same persistent every-second-retry ad counter as PauseReloadButton.
        PlayerPrefs.SetInt("Retry", PlayerPrefs.GetInt("Retry") + 1);
        if ((PlayerPrefs.GetInt("Retry") >= 2))
        {
            chart_Ads.chart_AdsInstance.ShowAds();
            PlayerPrefs.SetInt("Retry", 0);
        }
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().name));
    }

    //Crashed Panel Show---->Home Button
    public void FailHome()
    {
        chart_Ads.chart_AdsInstance.ShowAds();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Advances one countdown sprite per call: while _countDown is 0 to 8 it shows that image and
    /// increments; on the call where it reaches 9 it stops the repeat and shows the crashed screen.
    /// </summary>
    public void CountDownImageChange()
    {

        if (_countDown < 9)
        {
            _timeSprite.sprite = _countDownImage[_countDown];
            _countDown++;
        }
        else if (_countDown >= 9)
        {
            CancelInvoke("CountDownImageChange");
            LevelCrashedSecondScreen();
        }


    }




    #endregion 

     
    
    #region TimerFucntions







    /// <summary>
    /// Sets time, prize cash and XP for levels 1 to 10 and starts the one-second clock. Only level
    /// 1 sets a speed checkpoint count (3). Any other level value leaves everything at zero and
    /// starts no clock.
    /// </summary>
    public void AllTimer()
    {
        // select time as per level 
        switch (PlayerPrefs.GetInt("SELECTED_LEVEL"))
        {
            case 1:
                _givenPlayTime = 180; _givenLevelPrizeCash = 500; _givenLevelXP = 200; _levelSpeedCheckPoint = 3;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;

            case 2:
                _givenPlayTime = 120;_givenLevelPrizeCash = 1000; _givenLevelXP = 400;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;

            case 3:
                _givenPlayTime = 240; _givenLevelPrizeCash = 1500; _givenLevelXP = 600;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;

            case 4:
                _givenPlayTime = 180; _givenLevelPrizeCash = 2000; _givenLevelXP = 800;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;

            case 5:
                _givenPlayTime = 480; _givenLevelPrizeCash = 2500; _givenLevelXP = 1000;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;
            case 6:
                _givenPlayTime = 300; _givenLevelPrizeCash = 3000; _givenLevelXP = 1200;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;
            case 7:
                _givenPlayTime = 270; _givenLevelPrizeCash = 3500; _givenLevelXP = 1400;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;
            case 8:
                _givenPlayTime = 360; _givenLevelPrizeCash = 4000; _givenLevelXP = 1600;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;
            case 9:
                _givenPlayTime = 300; _givenLevelPrizeCash = 4500; _givenLevelXP = 1800;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;
            case 10:
                _givenPlayTime = 350; _givenLevelPrizeCash = 5000; _givenLevelXP = 2000;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0f, 1.0f);
                break;


        }
    }





    /// <summary>
    /// Called once per scaled second: it decrements and formats the clock, e.g. 180 becomes 179,
    /// shown as "02 : 59" (Floor(179/60) = 2, 179 % 60 = 59). The text is also saved to the
    /// Timetime pref.
    /// </summary>
    public void TimerStart()
    {
        // The tick that turns 1 into 0 shows "00 : 00", and the fail happens on the following
        // tick.
        if (_givenPlayTime >= 1)
        {
            _givenPlayTime = _givenPlayTime - 1;
            string minutes = Mathf.Floor(_givenPlayTime / 60).ToString("00");
            string seconds = (_givenPlayTime % 60).ToString("00");
            _leveltimer.text = minutes + " : " + seconds;
            PlayerPrefs.SetString("Timetime", _leveltimer.text);
        }
        else if (_givenPlayTime < 1)
        {
            LevelFailed._levelFail = true;
            _powerBreak.MyPowerBreak();
            CancelInvoke("TimerStart");
            // Needs an object tagged complete_point with a LevelComplete component so its pending
            // completion invoke is cancelled before the fail panel shows.
            GameObject.FindWithTag("complete_point").GetComponent<LevelComplete>().CompleteInvokeCancel();
            LevelFailWhenTimeOut();
        }


    }


    public void StopTimerAfterComplete()
    {
        // Called from outside when the level ends, so the clock can't hit zero and fail a finished
        // level.
        CancelInvoke("TimerStart");
    }

    #endregion

     
    #region Levels
    //Level Next
    public void NextLevel()
    {

        adMobManager.myAdmobInstance.ShowInterAdLevelCompletion();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        // The next level is the current build index plus one, and the scene name is "_Level" plus
        // that number, so _LevelN must sit at build index N−1.
        PlayerPrefs.SetInt("SELECTED_LEVEL", SceneManager.GetActiveScene().buildIndex + 1);


        StartCoroutine(LoadAsynchronously("_Level" + PlayerPrefs.GetInt("SELECTED_LEVEL")));

    }

    /// <summary>
    /// Shows the loading screen and mirrors the load progress (0 to 1) into the fill image once per
    /// frame until the new scene is active.
    /// </summary>
    IEnumerator LoadAsynchronously(string levelName)
    {
        ao = SceneManager.LoadSceneAsync(levelName);
        _loadingScreen.SetActive(true);

        while (!ao.isDone)
        {
            fillImage.fillAmount = (ao.progress);
            yield return null;
        }

    }


    #endregion


    public void GetCrashObject(GameObject obj)
    {
        // Stores the collider that reported the crash, for use by the respawn reward.
        _crashObject = obj;
    }










    //_________________________________________________________End






}
