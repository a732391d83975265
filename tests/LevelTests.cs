/*
 * Plays the gameplay levels through Do commands and checks the state the scripts leave behind.
 * This covers slider and track speeds, engine velocity, XP and cash in UIManagerGamePlay, HUD
 * texts, static flags such as LevelFailed._levelFail and PowerBreak._isPowerBreak, and
 * PlayerPrefs. UI, Speed, Track0 and Engine0 look up the current scene's objects each time they
 * are read. Crash is shared by the crash and respawn tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenFulcrum.Track;

public class LevelTests : Play {
  static UIManagerGamePlay UI { get { return Get<UIManagerGamePlay>(); } }
  static MySpeedController Speed { get { return Get<MySpeedController>(); } }
  static Track Track0 { get { return Speed._allTrack[0]; } }
  static Rigidbody Engine0 { get { return GameObject.FindWithTag("player_engine").GetComponent<Rigidbody>(); } }

  [Fact]
  public void LevelStartPlacesLevelTrainTimeAndPrize() {
    Level(1, train: 3);
    Assert.NotNull(Active("Level 1(Clone)"));
    Assert.True(RenderSettings.fog);
    Assert.NotNull(Active("Train 3 player_engine"));
    Assert.Null(Active("Train 1 player_engine"));
    // Level 1 starts with 500 cash and 200 XP to give. The sound button sits at x 140 here and at
    // x 200 once SOUND is OFF, as PauseAndFailButtons checks.
    Assert.Equal("02 : 59", Text("_leveltimer"));
    Assert.Equal(500, UI._givenLevelPrizeCash);
    Assert.Equal(200, UI._givenLevelXP);
    Assert.Equal(new Vector3(140, 16, 0), UI._pauseSoundButton.transform.localPosition);
    Level(4);
    Assert.NotNull(Active("Level 4(Clone)"));
    Assert.False(RenderSettings.fog);
    Assert.Same(Get<LoadPrefabs>()._46, RenderSettings.skybox);
    NoErrors();
  }

  [Fact]
  public void ThrottleDrivesTheTrainAndBrakesStopIt() {
    Level(1);
    Do("slide MySpeedController._mySlider 10", "wait 5");
    // The target speed climbs toward the slider: about 5 after 5 seconds at 10, with the train
    // near 10 after 11 seconds.
    Assert.InRange(Track0.acceleration.targetSpeed, 4.8f, 5.2f);
    Do("wait 6");
    Assert.InRange(Engine0.velocity.magnitude, 9.5f, 10.5f);
    // A velocity near 10 is displayed as 100.
    Assert.Equal("100", Text("_currentSpeed"));
    Assert.NotEqual("00.00", Text("_distanceTextvalue"));
    Do("slide MySpeedController._mySlider 8", "wait 1");
    // Lowering the slider to 8 brings the target down only to about 9.5 in one second. The power
    // brake then takes it to about 7.5 in another second.
    Assert.InRange(Track0.acceleration.targetSpeed, 9.4f, 9.6f);
    Do("click PowerBreak.MyPowerBreak", "wait 1");
    Assert.True(PowerBreak._isPowerBreak);
    Assert.True(Get<PowerBreak>().GetComponent<AudioSource>().isPlaying);
    Assert.InRange(Track0.acceleration.targetSpeed, 7.3f, 7.6f);
    Do("wait 10");
    // Ten seconds of braking are expected to stop the engine exactly, not just slow it.
    Assert.Equal(Vector3.zero, Engine0.velocity);
    Level(1, train: 6);
    Assert.Equal(28, Speed._mySlider.maxValue);
  }

  [Fact]
  public void SpeedBoardGivesXpWhenTheLimitWasKeptAndSpeedingTakesIt() {
    Level(1);
    Do("trigger SpeedBoard enter player_engine");
    Assert.Equal("40", Text("speed_limit_value"));
    // The board reads 40 and adds 200 XP (200 to 400) when the limit was kept. At slider 10, shown
    // as 100, the train is over the limit, which takes 150 once: XP is 250 after 15 seconds and
    // still 250 after 10 more.
    Assert.Equal(400, UI._givenLevelXP);
    Do("slide MySpeedController._mySlider 10", "wait 15");
    Assert.Equal(250, UI._givenLevelXP);
    Assert.Equal("-150\nxp", Text("float_xp_value"));
    Do("wait 10");
    Assert.Equal(250, UI._givenLevelXP);
  }

  [Fact]
  public void RoadCrossingRewardsTheHornAndPunishesSilence() {
    Level(1);
    Do("trigger RoadEntry enter player_engine", "click PlayHorn.PlayRailwayHorn", "trigger RoadExit enter player_engine");
    // Sounding the horn between RoadEntry and RoadExit adds 150 (200 to 350). A silent crossing
    // takes 100, both the second crossing here (to 250) and a first crossing in a fresh level (200
    // to 100).
    Assert.Equal(350, UI._givenLevelXP);
    Do("trigger RoadEntry2 enter player_engine", "trigger RoadExit2 enter player_engine");
    Assert.Equal(250, UI._givenLevelXP);
    Level(1);
    Do("trigger RoadEntry enter player_engine", "trigger RoadExit enter player_engine");
    Assert.Equal(100, UI._givenLevelXP);
  }

  [Fact]
  public void TimerRunsOutIntoTheSecondChancePanel() {
    Level(2);
    Do("wait 60.1");
    // At 60.1 seconds, level 2's timer reads 00 : 59. When it runs out 60 seconds later, the
    // slider must be back at 0 and the power brake on.
    Assert.Equal("00 : 59", Text("_leveltimer"));
    Do("slide MySpeedController._mySlider 5", "wait 60");
    Assert.True(LevelFailed._levelFail);
    Assert.NotNull(Active("_timeOutImage"));
    Assert.NotNull(Active("_2ndChanceButton"));
    Assert.Equal(0, Speed._mySlider.value);
    Assert.True(PowerBreak._isPowerBreak);
  }

  static void Crash() {
    Level(1);
    // Three seconds at slider 5 get the train moving before it reaches FailPoint.
    Do("slide MySpeedController._mySlider 5", "wait 3", "trigger FailPoint enter player_engine");
  }

  [Fact]
  public void CrashFreezesTrainsAndShowsTheCrashedPanel() {
    Crash();
    Assert.Equal(0, Speed._mySlider.value);
    Assert.True(Engine0.isKinematic);
    Assert.True(LevelFailed._levelFail);
    Assert.NotNull(Active("_crashedImage"));
    Assert.True(Get<FailPointSound>().GetComponent<AudioSource>().isPlaying);
    var ai = Active("AIEngine");
    Assert.True(ai.GetComponent<Rigidbody>().isKinematic);
    // The AI engine is frozen, with its track's brakes at 100 and every collider under ai_train
    // switched off.
    Assert.Equal(100, ai.GetComponent<TrackCart>().CurrentTrack.brakes.maxForce);
    Assert.All(GameObject.FindWithTag("ai_train").GetComponentsInChildren<BoxCollider>(), c => Assert.False(c.enabled));
    Do("click UIManagerGamePlay.LevelFailWhenCrashed");
    Assert.NotNull(Active("_respawnImage"));
    Do("wait 12");
    // After LevelFailWhenCrashed, 12 seconds bring the countdown to sprite 8, and 1.5 more end it,
    // back to the crashed image.
    Assert.Same(UI._countDownImage[8], UI._timeSprite.sprite);
    Do("wait 1.5");
    Assert.NotNull(Active("_crashedImage"));
  }

  [Fact]
  public void RespawnSendsTheTrainBackAndResumes() {
    Crash();
    float time = UI._givenPlayTime;
    Do("click UIManagerGamePlay.RespwanWatchVideoWhenCrashedShowReward");
    Assert.False(Engine0.isKinematic);
    Assert.False(LevelFailed._levelFail);
    // The respawn adds 29 seconds of play time, runs the player's tracks backward and sends the AI
    // train off at target 20 with no brakes.
    Assert.Equal(time + 29, UI._givenPlayTime);
    Assert.NotNull(Active("_GamePlayPanel"));
    Assert.Equal(Track.SpeedAndForce.ActDirection.Backward, Track0.acceleration.direction);
    var ai = Active("AIEngine").GetComponent<TrackCart>().CurrentTrack;
    Assert.Equal(20, ai.acceleration.targetSpeed);
    Assert.Equal(0, ai.brakes.maxForce);
    Do("wait 1");
    Assert.True(Engine0.velocity.z < 0);
    // The power brake is off during the first second of the reverse run and on by 3.1 seconds.
    Assert.False(PowerBreak._isPowerBreak);
    Do("wait 2.1");
    Assert.True(PowerBreak._isPowerBreak);
  }

  [Fact]
  public void SecondChanceAndSkipAddTime() {
    Level(2);
    Do("wait 120.5");
    Assert.NotNull(Active("_levelFailPanel"));
    Do("click UIManagerGamePlay.AddMoreTime2ndChanceWatchVideo");
    Assert.Null(Active("_levelFailPanel"));
    // The second chance gives 59 seconds, and the fail panel returns after 60.5. Skipping adds 90
    // to _userTime, so the timer reads 01 : 29 and then 01 : 19 ten seconds later.
    Assert.Equal(59, UI._givenPlayTime);
    Assert.False(LevelFailed._levelFail);
    Do("wait 60.5");
    Assert.NotNull(Active("_levelFailPanel"));
    float userTime = UI._userTime;
    Do("click UIManagerGamePlay.skipWatchVideo");
    Assert.Equal(userTime + 90, UI._userTime);
    Assert.Equal("01 : 29", Text("_leveltimer"));
    Do("wait 10");
    Assert.Equal("01 : 19", Text("_leveltimer"));
  }

  [Fact]
  public void StationStopCompletesTheLevel() {
    Do("prefs SELECTED_TRAIN=1 loadlevel=1", "load _Door", "click Dooropen.OpenTheDoor", "wait 4", "click Dooropen.DoorClosed", "wait 5");
    Do("slide MySpeedController._mySlider 10", "wait 10", "click PowerBreak.MyPowerBreak", "wait 15");
    Do("trigger complete_point stay player_engine", "wait 1", "click DoorOut.OpenTheDoor", "wait 10");
    Assert.Equal("_Level1", Scene());
    Assert.NotNull(Active("_levelCompletePanel"));
    Assert.Equal("400", Text("_levelCmpltXp"));
    // Completion gives 400 XP, 700 in TOTAL_COIN and COMPLETED_LEVEL 2. The doubler then adds
    // another 500, making 1200, and shows cash of 1000, twice the level's 500 prize.
    Assert.Equal(700, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.Equal(2, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
    Assert.Equal(400, PlayerPrefs.GetInt("TOTAL_XP"));
    Do("click UIManagerGamePlay.CashDoublerWatchVideo");
    Assert.Equal(1200, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.Equal("1000", Text("_levelCmpltCashValue"));
    Do("click UIManagerGamePlay.NextLevel", "wait 0.5");
    Assert.Equal("_Level2", Scene());
    NoErrors();
  }

  [Fact]
  public void PauseAndFailButtons() {
    Level(1);
    Do("click UIManagerGamePlay.PauseGame");
    Assert.NotNull(Active("_pausePanel"));
    Assert.Equal(0, Time.timeScale);
    Do("click UIManagerGamePlay.PauseSoundButton");
    Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
    Assert.Equal(new Vector3(200, 16, 0), UI._pauseSoundButton.transform.localPosition);
    Do("click UIManagerGamePlay.PauseResumeGame");
    Assert.Equal(1, Time.timeScale);
    Assert.Null(Active("_pausePanel"));
    Do("click UIManagerGamePlay.PauseReloadButton");
    // PauseReloadButton sets Retry to 1, and FailRetry sets it back to 0 before _Level1 is shown
    // again.
    Assert.Equal(1, PlayerPrefs.GetInt("Retry"));
    Do("wait 0.5", "click UIManagerGamePlay.FailRetry");
    Assert.Equal(0, PlayerPrefs.GetInt("Retry"));
    Do("wait 0.5");
    Assert.Equal("_Level1", Scene());
    Do("click UIManagerGamePlay.PauseGame", "click UIManagerGamePlay.PauseHomeButton");
    Assert.Equal("Main Menu", Scene());
    // Going home from the pause panel must restore timeScale to 1, after PauseGame set it to 0.
    Assert.Equal(1, Time.timeScale);
    Level(1);
    Do("click UIManagerGamePlay.FailHome");
    Assert.Equal("Main Menu", Scene());
  }

  [Fact]
  public void SubStationOpensAfterTwoSecondsStopped() {
    Level(1);
    Do("trigger SubStation stay player_engine", "wait 1.9");
    // Staying in SubStation opens it after 2 seconds: the stopper is still there at 1.9 and gone,
    // along with SubStation, at 2.1. A player coach entering the stopper removes it at once.
    Assert.NotNull(Active("SubStationStopper"));
    Do("wait 0.2");
    Assert.Null(Active("SubStationStopper"));
    Assert.Null(Active("SubStation"));
    Level(1);
    Do("trigger SubStationStopper enter player_coach");
    Assert.Null(Active("SubStationStopper"));
  }

  [Fact]
  public void AiStartPointSendsTheAiTrainOffOnRed() {
    Level(1);
    Do("trigger AIStartPoint enter player_engine", "wait 1");
    var track = Active("AITrack").GetComponent<Track>();
    Assert.Equal(10, track.acceleration.targetSpeed);
    Assert.Equal(0, track.brakes.maxForce);
    Assert.True(AITrainStartPoint._signalRed);
    // Starting the AI train sets its track to target 10 with no brakes, turns the signal red and
    // disables the start trigger.
    Assert.Equal(1, Active("Signal").GetComponent<MeshRenderer>().material.color.r);
    Assert.False(Active("AIStartPoint").GetComponent<Collider>().enabled);
    Assert.True(Active("AIEngine").GetComponent<Rigidbody>().velocity.magnitude > 5);
  }

  [Fact]
  public void JunctionBlinksAndTurnsToTheChosenBranch() {
    Level(1);
    var junction = Get<DefinedSwitchTrack>();
    Do("slide MySpeedController._mySlider 10", "wait 15", "trigger Junction enter player_engine");
    Assert.True(TrainSwitch._buttonOn);
    // Of the two turn clicks, only the first counts: the right track stays next and the button
    // flag is cleared. The blinking stops when the last coach leaves the junction.
    Assert.True(junction.IsInvoking("TurningSignalLightOn"));
    Do("click TrainSwitch.RightTurnButton", "click TrainSwitch.LeftTurnButton");
    Assert.Same(junction._rightTrack, junction._currentTrack.NextTrack);
    Assert.False(TrainSwitch._buttonOn);
    Do("wait 15");
    Assert.Same(junction._rightTrack, Engine0.GetComponent<TrackCart>().CurrentTrack);
    Do("trigger Junction exit player_last_coach");
    Assert.False(junction.IsInvoking("TurningSignalLightOn"));
    Assert.Same(junction._lightOFFTurnMat, junction._turningSignal.GetComponent<MeshRenderer>().material);
  }

  [Fact]
  public void ReverseButtonTurnsTheTracksBackAndForth() {
    Level(1);
    Do("click PowerBreak.MyReverse");
    Assert.All(Speed._allTrack, t => Assert.Equal(Track.SpeedAndForce.ActDirection.Backward, t.acceleration.direction));
    Do("slide MySpeedController._mySlider 3", "wait 3");
    // Reverse turns every player track backward, so slider 3 moves the engine toward negative z. A
    // second click turns the tracks forward again.
    Assert.True(Engine0.velocity.z < 0);
    Do("click PowerBreak.MyReverse");
    Assert.All(Speed._allTrack, t => Assert.Equal(Track.SpeedAndForce.ActDirection.Forward, t.acceleration.direction));
  }

  [Fact]
  public void CameraSwitchKeepsOneCameraOn() {
    Level(1);
    var cams = Get<CameraSwitch>().AllCam;
    Do("wait 3.1");
    Assert.False(cams[1].enabled);
    for (int i = 1; i <= 5; i++) {
      Do("click CameraSwitch.MyMoreCameraSwitch");
      Assert.Single(cams, c => c.enabled);
      // Each click moves to cams[i % 5], so the fifth click returns to camera 0. Exactly one
      // camera is enabled at a time, and _OrbitOn is true only on camera 3.
      Assert.True(cams[i % 5].enabled);
      Assert.Equal(i == 3, CameraSwitch._OrbitOn);
    }
  }
}
