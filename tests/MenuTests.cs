/*
 * Drives the main menu through text commands and checks the results in PlayerPrefs, on-screen
 * text, active objects, sprites, audio and the current scene. Each test starts from the fresh run
 * that the base constructor sets up, so values such as TOTAL_COIN begin at the first-start
 * defaults unless a "prefs" step sets them. Waits inside Do give delayed effects, like scene loads
 * or the garage panel, time to happen before the asserts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
  /// <summary>
  /// Looked up on every use rather than stored, so it always reads whichever UIController the
  /// current scene holds.
  /// </summary>
  static UIController UI { get { return Get<UIController>(); } }

  [Fact]
  public void FirstStartSetsUpAGuestWithTwoHundredCoins() {
    // A short wait lets the first-start setup run. A fresh guest then has one completed level, 200
    // coins, train 1 and sound on, and level 2 still shows its lock.
    Do("wait 0.1");
    Assert.Equal(1, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
    Assert.Equal(200, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
    Assert.Equal("Welcome Guest", GameObject.FindWithTag("profile_name").GetComponent<Text>().text);
    Assert.Equal("200", Text("_totalCoins"));
    Assert.NotNull(Active("Lock 2"));
    NoErrors();
  }

  [Fact]
  public void SoundButtonTurnsMusicOffAndOn() {
    // Each click flips the SOUND pref, the button sprite and the menu music together, so all three
    // are checked after each click.
    Do("click UIController.MenuSoundButton");
    Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
    Assert.Same(UI._soundOFF, UI._soundImage.sprite);
    Assert.False(UI.GetComponent<AudioSource>().isPlaying);
    Do("click UIController.MenuSoundButton");
    Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
    Assert.Same(UI._soundON, UI._soundImage.sprite);
    Assert.True(UI.GetComponent<AudioSource>().isPlaying);
  }

  [Fact]
  public void LevelSelectLoadsOnlyUnlockedLevels() {
    // With two levels completed, opening the level panel puts the grid at -1300, the second
    // level's slot. Each right step adds a further -1300, so -2600 is the locked third level.
    Do("prefs COMPLETED_LEVEL=2", "load Main Menu", "click UIController.MenuPlayButton");
    Assert.NotNull(Active("_levelPanel"));
    Assert.Equal(-1300, UI._moveValueLevelGrid);
    Do("click UIController.LevelRightMoveButton");
    Assert.Equal(-2600, UI._moveValueLevelGrid);
    // Picking the locked slot does nothing: no loading screen appears and the menu scene stays.
    Do("click LevelLockUnlock.PlaySelectLevel", "wait 0.5");
    Assert.Null(Active("_loadingScreen"));
    Assert.Equal("Main Menu", Scene());
    // Back at -1300, level 2 is picked. This stores loadlevel 2 and first loads the _Door scene
    // rather than _Level2.
    Do("click UIController.LevelLeftMoveButton", "click LevelLockUnlock.PlaySelectLevel");
    Assert.NotNull(Active("_loadingScreen"));
    Assert.Equal(2, PlayerPrefs.GetInt("loadlevel"));
    Do("wait 0.5");
    Assert.Equal("_Door", Scene());
    // LoadSelectedLevel takes a level number directly. Level 3 is refused, as it was on the grid,
    // while level 2 loads _Level2 and records SELECTED_LEVEL.
    Do("load Main Menu", "click LevelLockUnlock.LoadSelectedLevel 3", "wait 0.5");
    Assert.Equal("Main Menu", Scene());
    Do("click LevelLockUnlock.LoadSelectedLevel 2", "wait 0.5");
    Assert.Equal("_Level2", Scene());
    Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_LEVEL"));
  }

  [Fact]
  public void GarageOpensLaterAndBrowsesTheTrains() {
    Do("prefs TRAIN2=1", "click UIController.MenuGarageButton");
    // The garage opens only after a delay, so it is still inactive right after the click.
    Assert.Null(Active("_GaragePanel"));
    Do("wait 0.5");
    Assert.NotNull(Active("_GaragePanel"));
    Assert.Null(Active("_MainMenuPanel"));
    Do("click UIController.GarageRightMoveButton");
    Assert.NotNull(Active("_train2Details"));
    Assert.Null(Active("_train1Details"));
    // TRAIN2=1 makes train 2 owned, so browsing to it selects it. Browsing on to train 3 shows its
    // details but leaves SELECTED_TRAIN at 2.
    Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Do("click UIController.GarageRightMoveButton");
    Assert.NotNull(Active("_train3Details"));
    Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Do("click UIController.GarageLeftMoveButton", "click UIController.GarageLeftMoveButton");
    Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Do("click UIController.GaragePlusButton");
    Assert.NotNull(Active("_StorePanel"));
    Do("click UIController.GarageBackButton");
    Assert.NotNull(Active("_MainMenuPanel"));
  }

  [Fact]
  public void TrainShopBuysWithCoinsAndSendsTheShortToTheStore() {
    // With 3000 coins, train 2 is bought for 2000 and selected, leaving 1000. Train 3 then costs
    // more than is left, so nothing is charged and the store opens instead.
    Do("prefs TOTAL_COIN=3000", "click TrainShop.Train2");
    Assert.Equal(1, PlayerPrefs.GetInt("TRAIN2"));
    Assert.Equal(1000, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Do("click TrainShop.Train3");
    Assert.Equal(0, PlayerPrefs.GetInt("TRAIN3"));
    Assert.Equal(1000, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.NotNull(Active("_StorePanel"));
    Do("click TrainShop.Train1");
    Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    // Train 6 is not bought with 1000 coins and stays unselected. Once UnlockTrain 6 marks it
    // owned, clicking it just selects it.
    Do("click TrainShop.Train6");
    Assert.Equal(0, PlayerPrefs.GetInt("TRAIN6"));
    Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Do("click UIController.UnlockTrain 6", "click TrainShop.Train1", "click TrainShop.Train6");
    Assert.Equal(1, PlayerPrefs.GetInt("TRAIN6"));
    Assert.Equal(6, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    // After a reload, the shop sprites mark train 6 as selected and the other owned trains as
    // selectable.
    Do("load Main Menu");
    var shop = Get<TrainShop>();
    Assert.Same(shop._trainSELECTED, shop._train6BUY.sprite);
    Assert.Same(shop._trainSELECT, shop._train1BUY.sprite);
    Assert.Same(shop._trainSELECT, shop._train2BUY.sprite);
  }

  [Fact]
  public void StorePanelOpensAndCloses() {
    // The tap sound comes from the shared button sound manager. It starts on each panel click and
    // has stopped within two seconds.
    var tap = ButtonSoundManager._buttonSoundMannager.GetComponent<AudioSource>();
    Do("click UIController.MenuStoreButton");
    Assert.True(tap.isPlaying);
    Assert.NotNull(Active("_StorePanel"));
    Assert.Null(Active("_MainMenuPanel"));
    Do("wait 2");
    Assert.False(tap.isPlaying);
    Do("click UIController.StoreBackButton");
    Assert.True(tap.isPlaying);
    Assert.Null(Active("_StorePanel"));
    Assert.NotNull(Active("_MainMenuPanel"));
  }

  [Fact]
  public void RewardedVideosGiveCoinsAndFiveUnlockTrainTwo() {
    // The first Free Cash click, made before any wait, adds nothing. After 3 seconds, each menu or
    // garage video adds 200 (200 to 600) and the store video adds 500 (600 to 1100).
    Do("click UIController.MenuFreeCashButton");
    Assert.Equal(200, PlayerPrefs.GetInt("TOTAL_COIN"));
    Do("wait 3", "click UIController.MenuFreeCashButton", "click UIController.GarageFreeCashButton");
    Assert.Equal(600, PlayerPrefs.GetInt("TOTAL_COIN"));
    Do("click UIController.StoreRewardedVideo");
    Assert.Equal(1100, PlayerPrefs.GetInt("TOTAL_COIN"));
    // The label counts down the videos still needed. The fifth watch unlocks train 2 and gives no
    // coins.
    Do("click UIController.FiveVideoWatchButton");
    Assert.Equal("Watch 4\nTo Unlock", UI._watchFiveVideoButton.transform.GetChild(0).GetComponent<Text>().text);
    for (int i = 0; i < 4; i++) Do("click UIController.FiveVideoWatchButton");
    Assert.Equal(1, PlayerPrefs.GetInt("TRAIN2"));
    Assert.Equal(1100, PlayerPrefs.GetInt("TOTAL_COIN"));
  }

  [Fact]
  public void ExitShowsOneBackgroundThenQuitsOrReturns() {
    Do("click UIController.MenuExitButton", "wait 0.5");
    Assert.NotNull(Active("_exitPanel"));
    // Exactly one of the five exit backgrounds is active at a time.
    Assert.Single(new[] { "BgImg1", "BgImg2", "BgImg3", "BgImg4", "BgImg5" }, n => Active(n) != null);
    Do("click UIController.ExitNoButton");
    Assert.NotNull(Active("_MainMenuPanel"));
    // Escape opens the exit panel just as the Exit button does.
    Do("key Escape", "wait 0.5");
    Assert.NotNull(Active("_exitPanel"));
    Do("click UIController.ExitYesButton");
    Assert.True(Engine.quit);
  }

  [Fact]
  public void AchievementsPrivacyAndInfoPanel() {
    // The privacy link is checked through what gets written to the console. Console.Out is
    // restored in finally, even if a click throws, so later tests write to the normal output.
    var output = new StringWriter();
    var console = Console.Out;
    Console.SetOut(output);
    try { Do("click UIController.MenuAchievementButton", "click UIController.InfoPrivacyPolicy"); }
    finally { Console.SetOut(console); }
    Assert.Contains("privacy-policy.html", output.ToString());
    Do("click UIController.InfoPanelTouchClose");
    Assert.Null(Active("infoBlack"));
    Assert.NotNull(Active("_MainMenuPanel"));
    NoErrors();
  }

  [Fact]
  public void SplashShowsOnlyOnTheFirstMenuOfARun() {
    // The splash is active on the run's first menu and is gone after 3 seconds. After Scenes.Start
    // and a reload it stays hidden.
    Assert.True(adMobManager.myAdmobInstance.startupAdShown);
    Assert.NotNull(Active("splashScreen"));
    Do("wait 3");
    Assert.Null(Active("splashScreen"));
    Scenes.Start();
    Do("load Main Menu");
    Assert.Null(Active("splashScreen"));
  }

  [Fact]
  public void SpecialOfferCountsDownAndEnds() {
    // OFFER_DUR holds the offer length in hours. The timer starts one second below it, so a value
    // of 24 shows 23:59:59.
    int hours = PlayerPrefs.GetInt("OFFER_DUR");
    Assert.Contains(hours, new[] { 12, 24, 36, 48, 60, 72 });
    Assert.Equal((hours - 1).ToString("00") + ":59:59", Text("offerTimeLeftText"));
    Do("load Main Menu");
    Assert.NotNull(Active("offersheet"));
    Assert.Equal(1, PlayerPrefs.GetInt("OFFER_AVAIL"));
    Do("key A");
    Assert.Null(Active("offersheet"));
    Assert.Equal(0, PlayerPrefs.GetInt("OFFER_AVAIL"));
    PlayerPrefs.SetInt("OFFER_AVAIL", 1);
    // Moving OFFER_START back by the full duration makes the offer expire, so the next menu load
    // clears OFFER_AVAIL.
    PlayerPrefs.SetString("OFFER_START", DateTime.Now.AddHours(-hours).ToString());
    Do("load Main Menu");
    Assert.Equal(0, PlayerPrefs.GetInt("OFFER_AVAIL"));
  }

  [Fact]
  public void CoinsBoughtSheetShowsAndCloses() {
    // Within a frame the menu picks up the static flag, clears it and shows the coins sheet.
    Purchaser.GetcoinsCongrats = true;
    Do("wait 0.1");
    Assert.False(Purchaser.GetcoinsCongrats);
    Assert.NotNull(Active("OfferSheetBlackPage_store"));
    Do("click GotPoint_sheet.GotPointsCross");
    Assert.Null(Active("OfferSheetBlackPage_store"));
  }

  [Fact]
  public void AdsConsentAndCallsShowNothing() {
    // Consent value 2 is stored under myconcent. The ad calls that follow are only checked for
    // logging no errors.
    Do("click adMobManager.SetGameConsent 2");
    Assert.Equal(2, PlayerPrefs.GetInt("myconcent"));
    Do("click adMobManager.ShowInterAdPlay", "click adMobManager.ShowInterAdExit", "click adMobManager.ShowInterAdLevelCompletion",
      "click chart_Ads.ShowAds", "click UIController.AdCall");
    NoErrors();
  }
}
