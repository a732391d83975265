/*
 * Drives the main menu of a train game: it switches panels (menu, level select, store, garage,
 * exit, info), plays their tween animations and button sounds, and keeps sound, unlock and profile
 * state in PlayerPrefs. Start sets up the panels, the sound setting, the level locks and the
 * selected train, then signs in to Google Play Games and fills the profile name and picture.
 * Update runs every frame: it hides a fixed set of named buttons, finishes the 0.4-second delayed
 * panel switches started by the garage and exit buttons, and eases the level grid and garage
 * camera toward the targets set by the arrow buttons. Rewarded ads and interstitials are handed to
 * separate ad singletons.
 */
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The shared movement state is two target values: _moveValueLevelGrid (the level grid's x
/// position, in steps of -1300) and _moveValueGarageCamera (the selected garage slot, in steps of
/// 30 from 0 to 150). Button handlers change them, and Update moves the visible objects toward
/// them.
/// </summary>
public class UIController : MonoBehaviour {
  public GameObject _MainMenuPanel;
  public GameObject _infoPanel;
  public GameObject _StorePanel;
  public GameObject _exitPanel;
  public GameObject _GaragePanel;
  public GameObject _levelPanel;
  public GameObject _allTrain;
  public GameObject UnlockAllHideButton;
  public GameObject _train1Details;
  public GameObject _train2Details;
  public GameObject _train3Details;
  public GameObject _train4Details;
  public GameObject _train5Details;
  public GameObject _train6Details;
  public GameObject UnlockAlltrainicon;
  public GameObject _garageLeftMoveButton;
  public GameObject _garageRightMoveButton;
  public Text _totalCoins;
  public GameObject _levelLeftMoveButton;
  public GameObject _levelRightMoveButton;
  public Image _soundImage;
  public Sprite _soundOFF;
  public Sprite _soundON;
  /// <summary>
  /// Not read anywhere in this class; the sound state is read straight from PlayerPrefs.
  /// </summary>
  string _soundValue;
  public GameObject _levelGrid;
  /// <summary>
  /// Target x for the level grid. It runs from 0 down to -11700 in steps of 1300, which gives ten
  /// pages.
  /// </summary>
  public float _moveValueLevelGrid;
  /// <summary>
  /// Garage slot index times 30: 0, 30, 60, 90, 120 or 150 select trains 1 to 6.
  /// </summary>
  public float _moveValueGarageCamera;
  /// <summary>
  /// Current, smoothed local position of the level grid. Update moves its x toward
  /// _moveValueLevelGrid.
  /// </summary>
  public Vector3 _LevelGridvec;
  /// <summary>
  /// Current, smoothed local position of the main camera. Update moves it toward _TargetPosGarage.
  /// </summary>
  public Vector3 _Cameravec;

  public TweenScale _soundTween;
  public TweenScale _moreTween;
  public TweenScale _achievementTween;
  public TweenScale _storeTween;
  public TweenScale _garageTween;
  public TweenScale _infoPanelTween;

  public TweenScale _playTween;

  public TweenRotation _levelLeftmoveButtonTween;
  public TweenRotation _levelRightmoveButtonTween;
  public List<TweenPosition> _storeButtonTweenList;
  public List<TweenRotation> _garageDetailsTweenList;

  /// <summary>
  /// Static flags that this class never sets or reads.
  /// </summary>
  public static bool _unityReward_200;
  public static bool _unityReward_500;

  [SerializeField]
  [Range(0, 1)]
  public float _levelGridMoveSpeed;

  [SerializeField]
  [Range(0, 1)]
  public float _GarageCameraMoveSpeed;

  /// <summary>
  /// Camera position for the selected garage train, set by the garage arrow handlers.
  /// </summary>
  Vector3 _TargetPosGarage;
  AudioSource _audio;
  public Text profileName;
  string _userName;
  public Sprite _myImage;
  Image profilePic;
  public Image garageProfileImage;
  public Text garageProfileName;
  public GameObject _watchFiveVideoButton;
  public List<GameObject> _lockImage;
  public TrainShop _trainShopScript;

  void Start() {
    DelayCall_MenuGarageButton = false;
    DelayCall_MenuExitButton = false;
    AboutInfo = false;
    AudioListener.pause = false;
    _MainMenuPanel.SetActive(true);
    _infoPanel.SetActive(false);
    _StorePanel.SetActive(false);
    _exitPanel.SetActive(false);
    _GaragePanel.SetActive(false);
    _levelPanel.SetActive(false);
    _allTrain.SetActive(true);
    _train1Details.SetActive(true);
    _train2Details.SetActive(false);
    _train3Details.SetActive(false);
    _train4Details.SetActive(false);
    _train5Details.SetActive(false);
    _train6Details.SetActive(false);
    if (PlayerPrefs.GetInt("TRAIN2") == 1) {
      _watchFiveVideoButton.SetActive(false);
    }
    FiveVideoButtonTextChange();
    // A missing SOUND key counts as ON and is written, so later toggles always find "ON" or "OFF".
    if (PlayerPrefs.GetString("SOUND") == "ON" || !PlayerPrefs.HasKey("SOUND")) {
      PlayerPrefs.SetString("SOUND", "ON");
      _soundImage.sprite = _soundON;
      this.GetComponent<AudioSource>().Play();
    }
    else if (PlayerPrefs.GetString("SOUND") == "OFF") {
      PlayerPrefs.SetString("SOUND", "OFF");
      _soundImage.sprite = _soundOFF;
      this.GetComponent<AudioSource>().Pause();
    }
    // Both targets start at 0 on load. SelectedTrainShow below then moves the garage target to the
    // saved train.
    _moveValueLevelGrid = 0;
    _moveValueGarageCamera = 0;
    // Start smoothing from where the objects really are, so nothing jumps on the first frame.
    _LevelGridvec = _levelGrid.transform.localPosition;
    _Cameravec = Camera.main.transform.localPosition;
    _TargetPosGarage = Camera.main.transform.localPosition;
    // Level i is unlocked by hiding _lockImage[i - 2]. For example, COMPLETED_LEVEL 4 hides
    // indices 0, 1 and 2 (levels 2 to 4). The list must hold at least COMPLETED_LEVEL - 1 entries.
    for (int i = 2; i <= PlayerPrefs.GetInt("COMPLETED_LEVEL"); i++) {
      _lockImage[i - 2].SetActive(false);
    }
    // _moveValueLevelGrid was just set to 0, so the first branch runs here: right arrow on, left
    // arrow off.
    if (_moveValueLevelGrid <= 0) {
      _levelRightMoveButton.SetActive(true);
      _levelLeftMoveButton.SetActive(false);
    }
    else if (_moveValueLevelGrid > -11600) {
      _levelLeftMoveButton.SetActive(true);
      _levelRightMoveButton.SetActive(false);
    }
    SelectedTrainShow();
    // Finds the profile widgets by tag and replaces any Text assigned in the inspector.
    profileName = GameObject.FindWithTag("profile_name").GetComponent<Text>();
    profilePic = GameObject.FindWithTag("profile_pic").GetComponent<Image>();
    PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
    PlayGamesPlatform.Activate();
    // Sign-in runs asynchronously. On success it stores the user name in PlayerPrefs and starts
    // another avatar download. Until then, the lines below show the cached name or "Welcome
    // Guest".
    Social.localUser.Authenticate((bool success) => {
      if (!success) return;
      profileName.text = Social.localUser.userName;
      garageProfileName.text = Social.localUser.userName;
      PlayerPrefs.SetString("PROFILE_NAME", Social.localUser.userName);
      _userName = PlayerPrefs.GetString("PROFILE_NAME");
      StartCoroutine(downloadImg());
    });
    if (PlayerPrefs.GetString("PROFILE_NAME") == string.Empty) {
      profileName.text = "Welcome Guest";
      garageProfileName.text = "Welcome Guest";
      _userName = "Welcome Guest";
    }
    else {
      profileName.text = PlayerPrefs.GetString("PROFILE_NAME");
      garageProfileName.text = PlayerPrefs.GetString("PROFILE_NAME");
      _userName = PlayerPrefs.GetString("PROFILE_NAME");
    }
    // Runs right away as well; the download itself happens only if the user is already
    // authenticated.
    StartCoroutine(downloadImg());
  }

  /// <summary>
  /// First calls the static Android method "login". When authenticated, it downloads the Play Games
  /// avatar into a texture, wraps it in a sprite with a centred pivot and puts that sprite on the
  /// menu and garage profile images. Because it is a coroutine, it yields until the WWW request
  /// finishes.
  /// </summary>
  IEnumerator downloadImg() {
    AndroidJavaClass ajc = new AndroidJavaClass("com.ads.SDKManager");
    ajc.CallStatic("login");
    if (Social.localUser.authenticated) {
      // A 1x1 placeholder; LoadImageIntoTexture resizes it to the downloaded image.
      Texture2D texture = new Texture2D(1, 1);
      WWW www = new WWW(PlayGamesPlatform.Activate().GetUserImageUrl());
      yield return www;
      if (www != null && Social.localUser.authenticated) {
        Debug.Log("Downloading12345...");
        www.LoadImageIntoTexture(texture);
      }
      else {
        Debug.Log("Downloading5555555...");
      }
      if (texture != null)
        _myImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
      if (_myImage != null && Social.localUser.authenticated)
        {profilePic.sprite = _myImage; garageProfileImage.sprite = _myImage;}
      else
        {profilePic.sprite = _myImage; garageProfileImage.sprite = _myImage;}
    }
  }
  /// <summary>
  /// Does the same as the success branch of the sign-in callback in Start, but without checking
  /// success.
  /// </summary>
  void OnAuthenticated(bool success) {
    profileName.text = Social.localUser.userName;
    garageProfileName.text = Social.localUser.userName;
    PlayerPrefs.SetString("PROFILE_NAME", Social.localUser.userName);
    _userName = PlayerPrefs.GetString("PROFILE_NAME");
    StartCoroutine(downloadImg());
  }

  void Update() {
    // Runs every frame, so this button is hidden again whenever anything turns it on, including
    // Start's setup.
    if (_watchFiveVideoButton.activeInHierarchy) {
      _watchFiveVideoButton.SetActive(false);
    }
    // Each named object is looked up with GameObject.Find until it is found, then kept in its ext_
    // field. While it is active, it is switched off every frame. GameObject.Find returns only
    // active objects, so one that is inactive at first is not found until it becomes active.
    if(ext_infoButton == null) {
      ext_infoButton = GameObject.Find("info Button");
    }
    if(ext_infoButton != null && ext_infoButton.activeInHierarchy) {
      ext_infoButton.SetActive(false);
    }
    if(ext_1 == null) {
      ext_1 = GameObject.Find("Store Button");
    }
    if(ext_1 != null && ext_1.activeInHierarchy) {
      ext_1.SetActive(false);
    }
    if(ext_2 == null) {
      ext_2 = GameObject.Find("More Apps Button");
    }
    if(ext_2 != null && ext_2.activeInHierarchy) {
      ext_2.SetActive(false);
    }
    if(ext_3 == null) {
      ext_3 = GameObject.Find("Add Cash Button");
    }
    if(ext_3 != null && ext_3.activeInHierarchy) {
      ext_3.SetActive(false);
    }
    if(ext_4 == null) {
      ext_4 = GameObject.Find("Free Cash Button");
    }
    if(ext_4 != null && ext_4.activeInHierarchy) {
      ext_4.SetActive(false);
    }
    if(ext_5 == null) {
      ext_5 = GameObject.Find("Achievement Button");
    }
    if(ext_5 != null && ext_5.activeInHierarchy) {
      ext_5.SetActive(false);
    }
    if(ext_6 == null) {
      ext_6 = GameObject.Find("Special Offer");
    }
    if(ext_6 != null && ext_6.activeInHierarchy) {
      ext_6.SetActive(false);
    }
    if(ext_7 == null) {
      ext_7 = GameObject.Find("DataPrivacyButton");
    }
    if(ext_7 != null && ext_7.activeInHierarchy) {
      ext_7.SetActive(false);
    }
    if(ext_8 == null) {
      ext_8 = GameObject.Find("Cash");
    }
    if(ext_8 != null && ext_8.activeInHierarchy) {
      ext_8.SetActive(false);
    }
    versiontext.text = Application.version;

    // Second half of MenuGarageButton: after 0.4 s of accumulated frame time, the menu gives way
    // to the garage, which opens on the saved train.
    if (DelayCall_MenuGarageButton == true) {
      garageTimer += 1 * Time.deltaTime;
      print("timer" + garageTimer);
      if (garageTimer >= 0.4f) {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _MainMenuPanel.SetActive(false);
        _GaragePanel.SetActive(true);
        _allTrain.SetActive(true);
        SelectedTrainShow();
        GarageTweenPlayForward();
        MenuTweenReset();
        garageTimer = 0;
        DelayCall_MenuGarageButton = false;
      }
    }
    // Second half of MenuExitButton: after 0.4 s, the menu is replaced by the exit panel.
    if (DelayCall_MenuExitButton == true) {
      exitTimer += 1 * Time.deltaTime;
      if (exitTimer >= 0.4f) {
        _MainMenuPanel.SetActive(false);
        _exitPanel.SetActive(true);
        MenuTweenReset();
        _allTrain.SetActive(false);
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        exitTimer = 0;
        DelayCall_MenuExitButton = false;
      }
    }
    // Both branches hide the button, so it stays hidden whatever the completed level count.
    if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10) {
      UnlockAllHideButton.SetActive(false);
    }
		else {
      UnlockAllHideButton.SetActive(false);
    }
		if(PlayerPrefs.GetInt("TRAIN2")==1 && PlayerPrefs.GetInt("TRAIN3")==1 && PlayerPrefs.GetInt("TRAIN4")==1 && PlayerPrefs.GetInt("TRAIN5")==1 && PlayerPrefs.GetInt("TRAIN6")==1) {
			UnlockAlltrainicon.SetActive(false);
		}
    _totalCoins.text = string.Empty + PlayerPrefs.GetInt("TOTAL_COIN");
    // Mathf.Lerp moves a fixed fraction of the remaining gap each frame, giving an ease-out toward
    // the target.
    _LevelGridvec.x = Mathf.Lerp(_LevelGridvec.x, _moveValueLevelGrid, _levelGridMoveSpeed);
    _levelGrid.transform.localPosition = _LevelGridvec;
    _Cameravec.x = Mathf.Lerp(_Cameravec.x, _TargetPosGarage.x, _GarageCameraMoveSpeed);
    _Cameravec.y = Mathf.Lerp(_Cameravec.y, _TargetPosGarage.y, _GarageCameraMoveSpeed);
    _Cameravec.z = Mathf.Lerp(_Cameravec.z, _TargetPosGarage.z, _GarageCameraMoveSpeed);
    Camera.main.transform.localPosition = _Cameravec;
    // Arrow visibility is recomputed every frame from the targets, so the direct toggles in the
    // arrow handlers last only until the next Update.
    if (_moveValueLevelGrid != 0) {
      _levelLeftMoveButton.SetActive(true);
    }
    else {
      _levelLeftMoveButton.SetActive(false);
    }
    if (_moveValueLevelGrid != -11700) {
      _levelRightMoveButton.SetActive(true);
    }
    else {
      _levelRightMoveButton.SetActive(false);
    }
    // Garage arrows: left is hidden at slot 0 (train 1) and right is hidden at 150 (train 6).
    if (_moveValueGarageCamera != 0) {
      _garageLeftMoveButton.SetActive(true);
    }
    else {
      _garageLeftMoveButton.SetActive(false);
    }
    if (_moveValueGarageCamera != 150) {
      _garageRightMoveButton.SetActive(true);
    }
    else {
      _garageRightMoveButton.SetActive(false);
    }

    // Back/Escape on the main menu opens the exit flow, unless the info panel has set AboutInfo.
    if (_MainMenuPanel.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape) && AboutInfo==false) {
      MenuExitButton();
    }
  }

  /// <summary>
  /// Hides the same lock images as Start, for use after COMPLETED_LEVEL has risen during play.
  /// </summary>
  public void OnlockLevelAll() {
    for (int i = 2; i <= PlayerPrefs.GetInt("COMPLETED_LEVEL"); i++) {
      _lockImage[i - 2].SetActive(false);
    }
  }
  public void MenuPlayButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    // Scrolls the grid to the page of the last completed level. For example, COMPLETED_LEVEL 4
    // gives (4 - 1) * -1300 = -3900. Above 10, the grid keeps its previous target.
    if (PlayerPrefs.GetInt("COMPLETED_LEVEL") <= 10) {
      _moveValueLevelGrid = (PlayerPrefs.GetInt("COMPLETED_LEVEL")-1) * -1300;
    }
    SelectedTrainShow();
    _MainMenuPanel.SetActive(false);
    _levelPanel.SetActive(true);
    _allTrain.SetActive(false);
    _GaragePanel.SetActive(false);
    MenuTweenReset();
  }
  public void MenuStoreButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _MainMenuPanel.SetActive(false);
    _StorePanel.SetActive(true);
    MenuTweenReset();
    _allTrain.SetActive(false);
    StoreTweenPlayForward();
  }
  public void LogOutMenu() {
  }
  public void MenuAchievementButton() {
    // Shows the achievements UI when signed in. Otherwise it only tries to sign in and, whatever
    // the result, restarts the avatar download.
    if (Social.localUser.authenticated) {
      Social.ShowAchievementsUI();
    }
    else {
      Social.localUser.Authenticate((bool success) => {
        StartCoroutine(downloadImg());
      });
    }
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
  }
  public void MenuMoreAppsButton() {
  }
  public void MenuInfoButton() {
  }
  public int rang;
  public GameObject BgImg1;
  public GameObject BgImg2;
  public GameObject BgImg3;
  public GameObject BgImg4;
  public GameObject BgImg5;
  public void MenuExitButton() {
    // Random.Range with integers excludes the upper bound, so rang is 1 to 5. Exactly one of the
    // five background images is left active.
    rang = Random.Range(1,6);
    print("rang" + rang);
    if(rang==1) {
      BgImg1.SetActive(true);
      BgImg2.SetActive(false);
      BgImg3.SetActive(false);
      BgImg4.SetActive(false);
      BgImg5.SetActive(false);
    }
    if(rang==2) {
      BgImg2.SetActive(true);
      BgImg1.SetActive(false);
      BgImg3.SetActive(false);
      BgImg4.SetActive(false);
      BgImg5.SetActive(false);
    }
    if(rang==3) {
      BgImg3.SetActive(true);
      BgImg1.SetActive(false);
      BgImg2.SetActive(false);
      BgImg4.SetActive(false);
      BgImg5.SetActive(false);
    }
    if(rang==4) {
      BgImg4.SetActive(true);
      BgImg3.SetActive(false);
      BgImg2.SetActive(false);
      BgImg1.SetActive(false);
      BgImg5.SetActive(false);
    }
    if(rang==5) {
      BgImg5.SetActive(true);
      BgImg3.SetActive(false);
      BgImg1.SetActive(false);
      BgImg2.SetActive(false);
      BgImg4.SetActive(false);
    }
    // Shows an interstitial and sets a flag; Update switches to the exit panel 0.4 s later.
    adMobManager.myAdmobInstance.ShowInterAdExit();
    DelayCall_MenuExitButton = true;
  }
  public GameObject infoBlack;
  public void MenuSoundButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    // Flips the stored SOUND value and pauses or resumes this object's AudioSource to match. Any
    // other stored value leaves it unchanged.
    if (PlayerPrefs.GetString("SOUND") == "ON") {
      PlayerPrefs.SetString("SOUND", "OFF");
      _soundImage.sprite = _soundOFF;
      this.GetComponent<AudioSource>().Pause();
    }
    else if (PlayerPrefs.GetString("SOUND") == "OFF") {
      PlayerPrefs.SetString("SOUND", "ON");
      _soundImage.sprite = _soundON;
      this.GetComponent<AudioSource>().Play();
    }
  }
  public void MenuGarageButton() {
    // Shows an interstitial and starts the delayed garage switch that Update finishes.
    adMobManager.myAdmobInstance.ShowInterAdPlay();
    DelayCall_MenuGarageButton = true;
  }
  public void MenuFreeCashButton() {
    // Tags the rewarded-ad request with code 1 in REWARD_VIDEO. The garage free-cash button uses
    // the same code, the store uses 2 and the five-video unlock uses 6.
    PlayerPrefs.SetInt("REWARD_VIDEO", 1);
    ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
  }
  public void LevelBackButton() {
    chart_Ads.chart_AdsInstance.ShowAds();
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _GaragePanel.SetActive(true);
    _levelPanel.SetActive(false);
    _allTrain.SetActive(true);
    MenuTweenPlayForward();
  }

  public void LevelPlayButton() {}
  public void LevelRightMoveButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    // Steps one page right, stopping at -11700. At -10400 or beyond, the right arrow is hidden.
    if (_moveValueLevelGrid > -11700) {
      _moveValueLevelGrid -= 1300;
    }
    if (_moveValueLevelGrid <= -10400) {
      _levelRightMoveButton.SetActive(false);
    }
    if (_moveValueLevelGrid == -1300) {
      _levelLeftMoveButton.SetActive(true);
    }
    LevelRightMoveTweenfwd();
  }
  public void LevelLeftMoveButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    // Steps one page left, stopping at 0. Reaching -10400 from the right end shows the right arrow
    // again.
    if (_moveValueLevelGrid < 0) {
      _moveValueLevelGrid += 1300;
    }
    if (_moveValueLevelGrid == 0) {
      _levelLeftMoveButton.SetActive(false);
    }
    if (_moveValueLevelGrid == -10400) {
      _levelRightMoveButton.SetActive(true);
    }
  }
  public void StoreBackButton() {
    // Resets the store tweens so they play from the start the next time the store opens.
    StoreTweenReset();
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _StorePanel.SetActive(false);
    _MainMenuPanel.SetActive(true);
    _allTrain.SetActive(true);
    MenuTweenPlayForward();
  }
  public void StoreRewardedVideo() {
    PlayerPrefs.SetInt("REWARD_VIDEO", 2);
    ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
  }
  public void Purchase_4() {
  }
  public void GarageBackButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _GaragePanel.SetActive(false);
    _MainMenuPanel.SetActive(true);
    _allTrain.SetActive(true);
    MenuTweenPlayForward();
  }
  public void GarageRightMoveButton() {
    GarageTweenReset();
    GarageTweenPlayForward();
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    // Advances one slot, capped at 150. The switch then shows that train's details, sets the
    // camera target and calls TrainShop for the train. Train 1 is always applied; trains 2 to 6
    // are applied only when their TRAINn key is 1.
    if (_moveValueGarageCamera != 150) {
      _moveValueGarageCamera += 30;
    }
    switch ((int)_moveValueGarageCamera) {
			case 0:
				_train1Details.SetActive(true);
				_train2Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				_TargetPosGarage = new Vector3(-15.52f, 3.26f, 4.8f);
				_trainShopScript.Train1();
				break;
			case 30:
				_train2Details.SetActive(true);
				_train1Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				_TargetPosGarage = new Vector3(-2.65f, 4.1f, -1.13f);
				if(PlayerPrefs.GetInt("TRAIN2")==1) {
					_trainShopScript.Train2();
				}
				break;
			case 60:
				_train3Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				_TargetPosGarage = new Vector3(5.8f, 3.8f, 5.3f);
				if(PlayerPrefs.GetInt("TRAIN3")==1) {
					_trainShopScript.Train3();
				}
				break;
			case 90:
				_train4Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train3Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				_TargetPosGarage = new Vector3(18.55f, 3.43f, -2.97f);
				if(PlayerPrefs.GetInt("TRAIN4")==1) {
					_trainShopScript.Train4();
				}
				break;
			case 120:
				_train5Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train6Details.SetActive(false);
				_TargetPosGarage = new Vector3(56.67f, 3.75f, -4.33f);
				if(PlayerPrefs.GetInt("TRAIN5")==1) {
					_trainShopScript.Train5();
				}
				break;
			case 150:
				_train6Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);
				_TargetPosGarage = new Vector3(64.35f, 4.04f, -0.95f);
				if(PlayerPrefs.GetInt("TRAIN6")==1) {
					_trainShopScript.Train6();
				}
				break;
    }
  }
  public void GarageLeftMoveButton() {
    GarageTweenReset();
    GarageTweenPlayForward();
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    // Steps one slot back, with 0 as the floor, and then does the same per-slot work as
    // GarageRightMoveButton.
    if (_moveValueGarageCamera != 0) {
      _moveValueGarageCamera -= 30;
    }
    switch ((int)_moveValueGarageCamera) {
			case 0:
				_TargetPosGarage = new Vector3(-15.52f, 3.26f, 4.8f);
				_train1Details.SetActive(true);_train2Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				_trainShopScript.Train1();
				break;
			case 30:
				_TargetPosGarage = new Vector3(-2.65f, 4.1f, -1.13f);
				_train2Details.SetActive(true);
				_train1Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				if(PlayerPrefs.GetInt("TRAIN2")==1) {
					_trainShopScript.Train2();
				}
				break;
			case 60:
				_TargetPosGarage = new Vector3(5.8f, 3.8f, 5.3f);
				_train3Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				if(PlayerPrefs.GetInt("TRAIN3")==1) {
					_trainShopScript.Train3();
				}
				break;
			case 90:
				_TargetPosGarage = new Vector3(18.55f, 3.43f, -2.97f);
				_train4Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train3Details.SetActive(false);_train5Details.SetActive(false);_train6Details.SetActive(false);
				if(PlayerPrefs.GetInt("TRAIN4")==1) {
					_trainShopScript.Train4();
				}
				break;
			case 120:
				_TargetPosGarage = new Vector3(56.67f, 3.75f, -4.33f);
				_train5Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train6Details.SetActive(false);
				if(PlayerPrefs.GetInt("TRAIN5")==1) {
					_trainShopScript.Train5();
				}
				break;
			case 150:
				_TargetPosGarage = new Vector3(64.35f, 4.04f, -0.95f);
				_train6Details.SetActive(true);
				_train1Details.SetActive(false);_train2Details.SetActive(false);_train3Details.SetActive(false);_train4Details.SetActive(false);_train5Details.SetActive(false);
				if(PlayerPrefs.GetInt("TRAIN6")==1) {
					_trainShopScript.Train6();
				}
				break;
    }
  }
  public void GarageUnlockAllButton() {
  }
  public void GaragePlusButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _GaragePanel.SetActive(false);
    _StorePanel.SetActive(true);
    _allTrain.SetActive(false);
    StoreTweenPlayForward();
  }
  public void GarageFreeCashButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    PlayerPrefs.SetInt("REWARD_VIDEO", 1);
    ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
  }
  public void GarageBuySelectSelected() {
  }
  public void FiveVideoWatchButton() {
    PlayerPrefs.SetInt("REWARD_VIDEO", 6);
    ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
  }
  public void GarageWatchFiveVideoButton() {
    _watchFiveVideoButton.SetActive(false);
  }
  public void FiveVideoButtonTextChange() {
    // Counts down the videos still needed. For example, FIVE_VIDEO 2 gives "Watch 3\nTo Unlock".
    _watchFiveVideoButton.transform.GetChild(0).GetComponent<Text>().text = "Watch " + (5 - PlayerPrefs.GetInt("FIVE_VIDEO")) + "\nTo Unlock";
  }
  public void ExitYesButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    Application.Quit();
  }
  public void ExitNoButton() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _exitPanel.SetActive(false);
    _MainMenuPanel.SetActive(true);
    _allTrain.SetActive(true);
    MenuTweenPlayForward();
  }
  public void ExitMoreAppsButton() {
  }
  public void ExitGame1Link() {
  }
  public void ExitGame2Link() {
  }
  public void InfoPrivacyPolicy() {
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    Application.OpenURL("http://studio.example/privacy-policy.html");
  }
  public void InfoPanelTouchClose() {
    infoBlack.SetActive(false);
    ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    _MainMenuPanel.SetActive(true);
    // Plays the info tween backward to close it, and clears AboutInfo so Escape works on the menu
    // again.
    _infoPanelTween.PlayReverse();
    AboutInfo = false;
  }
  public void MenuTweenReset() {
    _soundTween.ResetToBeginning();
    _moreTween.ResetToBeginning();
    _achievementTween.ResetToBeginning();
    _storeTween.ResetToBeginning();
    _garageTween.ResetToBeginning();
    _playTween.ResetToBeginning();
  }
  public void MenuTweenPlayForward() {
    _soundTween.PlayForward();
    _moreTween.PlayForward();
    _achievementTween.PlayForward();
    _storeTween.PlayForward();
    _garageTween.PlayForward();
    _playTween.PlayForward();
  }
  public void InfoPanelTweenReset() {
    _infoPanelTween.ResetToBeginning();
  }
  public void InfoPanelTweenPlayFwd() {
    _infoPanelTween.PlayForward();
  }
  public void LevelRightMoveTweenReset() {
    _levelRightmoveButtonTween.ResetToBeginning();
  }
  public void LevelRightMoveTweenfwd() {
    _levelRightmoveButtonTween.PlayForward();
  }
  bool AboutInfo;
  bool DelayCall_MenuGarageButton, DelayCall_MenuExitButton;
  float garageTimer, exitTimer;
  /// <summary>
  /// Jumps the garage to the saved train by setting the slot one step past it and calling
  /// GarageLeftMoveButton, which subtracts 30. For example, SELECTED_TRAIN 3 gives 90 - 30 = 60,
  /// which is train 3's slot. Train 6 uses 180 so that the step back lands on 150. Any other value
  /// leaves the garage as it is.
  /// </summary>
  public void SelectedTrainShow() {
    switch (PlayerPrefs.GetInt("SELECTED_TRAIN")) {
    case 1:
      _moveValueGarageCamera = 30;
      GarageLeftMoveButton();
      break;
    case 2:
      _moveValueGarageCamera = 60;
      GarageLeftMoveButton();
      break;
    case 3:
      _moveValueGarageCamera = 90;
      GarageLeftMoveButton();
      break;
    case 4:
      _moveValueGarageCamera = 120;
      GarageLeftMoveButton();
      break;
    case 5:
      _moveValueGarageCamera = 150;
      GarageLeftMoveButton();
      break;
    case 6:
      _moveValueGarageCamera = 180;
      GarageLeftMoveButton();
      break;
    }
  }
  public void StoreTweenReset() {
    for (int j = 0; _storeButtonTweenList.Count > j; j++) {
      _storeButtonTweenList[j].ResetToBeginning();
    }
  }
  public void StoreTweenPlayForward() {
    for (int j = 0; _storeButtonTweenList.Count > j; j++) {
      _storeButtonTweenList[j].PlayForward();
    }
  }
  public void GarageTweenPlayForward() {
    for (int j = 0; _garageDetailsTweenList.Count > j; j++) {
      _garageDetailsTweenList[j].PlayForward();
    }
  }
  public void GarageTweenReset() {
    for (int j = 0; _garageDetailsTweenList.Count > j; j++) {
      _garageDetailsTweenList[j].ResetToBeginning();
    }
  }
  public void AdCall() {
    adMobManager.myAdmobInstance.ShowInterAdPlay();
  }
  /// <summary>
  /// int.Parse throws a FormatException on text that is not a number, so trainid must hold digits
  /// only.
  /// </summary>
  public void UnlockTrain(string trainid) {
    int idx = (int.Parse(trainid));
    _trainShopScript.UnlockTrainCallback(idx);
  }
  /// <summary>
  /// Caches for the objects that Update looks up by name and hides. ext_9 is never used.
  /// </summary>
  public GameObject ext_infoButton, ext_1, ext_2, ext_3, ext_4, ext_5, ext_6, ext_7, ext_8, ext_9;
  public Text versiontext;
}
