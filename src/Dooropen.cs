/*
 * Runs the train-boarding scene. Every frame it shows only the train whose number (1–6) is saved
 * under SELECTED_TRAIN. OpenTheDoor plays that train's door tween and raises one walk flag. Update
 * then plays the matching passenger's walk tween each frame until the passenger's x reaches a
 * fixed value, swaps in the seated copy and reveals the close button. DoorClosed reverses the door
 * tween and raises levelmove, whose four-second countdown in Update ends in levelLoad. The
 * remaining public methods drive the pause panel, time scale, global audio pause and sound
 * preference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Dooropen : MonoBehaviour {
	public TweenPosition tweenManwalk;
	public TweenPosition tweenwomenwalk;
	public TweenPosition tweenwomenwalk2;
	public TweenPosition tweenwomenwalk3;
	public TweenPosition tweenwomenwalk5;
	public TweenPosition tweenwomenwalk6;

	public TweenRotation tweenOpenDoor;
	public TweenRotation tweenOpenDoor2;
	public TweenRotation tweenOpenDoor3_1;
	public TweenRotation tweenOpenDoor3_2;
	public TweenPosition tweenOpenDoor4;
	public TweenPosition tweenOpenDoor22;
	public TweenPosition tweenOpenDoor5;
	public TweenPosition tweenOpenDoor6_1;
	public TweenPosition tweenOpenDoor6_2;

	/// <summary>
	/// Walk flags: OpenTheDoor raises one of these for each train, and Update clears it once that
	/// train's passenger is seated. Train 1 uses Manwalk5, train 2 Manwalk2, train 3 Manwalk3,
	/// train 4 Manwalk4, train 5 Manwalk and train 6 Manwalk6.
	/// </summary>
	bool Manwalk;
	bool Manwalk2;
	bool Manwalk3;
	bool Manwalk4;
	bool Manwalk5;
	bool Manwalk6;
	/// <summary>
	/// Raised by DoorClosed; while it is set, Update adds elapsed time to countdown.
	/// </summary>
	bool levelmove;
	public GameObject manwalk;
	public GameObject manwalk_sitting;
	public GameObject womenwalk4;
	public GameObject womenwalk4_sitting;
	public GameObject womenwalk5;
	public GameObject womenwalk5_sitting;
	public GameObject womenwalk6;
	public GameObject womenwalk6_sitting;
	public GameObject CameraMyown;
	public GameObject womenwalk2;
	public GameObject womenwalk2_sitting;
	public GameObject womenwalk3;
	public GameObject womenwalk3_sitting;
	public GameObject DowntownTrain_1;
	public GameObject VictoriaTrain_2;
	public GameObject IronWheelTrain_3;
	public GameObject GreenHillsTrain_4;
	public GameObject Offroadtrain_5;
	public GameObject DoubleDecker_6;
	public GameObject Open_DoorButton;
	public GameObject Close_DoorButton;
	public GameObject PassangerBoard;
	public GameObject DoorClosing;


	public GameObject PausePanel;
	public GameObject _pauseSoundButton;
	public GameObject sound_on;
	public GameObject sound_off;
	/// <summary>
	/// Seconds since the door was closed; it is set back to zero after levelLoad is called.
	/// </summary>
	float countdown;

	/// <summary>
	/// Cleared every time this scene starts; being static, its value outlives the scene, and
	/// nothing in this class reads it.
	/// </summary>
	public static bool sceneload;
	// Use this for initialization
	void Start () {
		sceneload = false;
		manwalk.SetActive (true);
		levelmove = false;
		Manwalk = false;
		Manwalk2 = false;
		Manwalk3 = false;
		Manwalk4 = false;
		Manwalk5 = false;
		// At first only the open button's image is visible; the close button's image appears once
		// a passenger sits.
		Open_DoorButton.GetComponent<Image> ().enabled = true;
		Close_DoorButton.GetComponent<Image> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved train none of these
		// branches runs and the trains keep whatever active state the scene gave them; the same
		// value also leaves OpenTheDoor and DoorClosed doing nothing.
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 1) {
			DowntownTrain_1.SetActive (true);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			Offroadtrain_5.SetActive (false);
			DoubleDecker_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 2) {
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (true);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			Offroadtrain_5.SetActive (false);
			DoubleDecker_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 3) {
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (true);
			GreenHillsTrain_4.SetActive (false);
			Offroadtrain_5.SetActive (false);
			DoubleDecker_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 4) {
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (true);
			Offroadtrain_5.SetActive (false);
			DoubleDecker_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 5) {
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			Offroadtrain_5.SetActive (true);
			DoubleDecker_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 6) {
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			Offroadtrain_5.SetActive (false);
			DoubleDecker_6.SetActive (true);
		}
		// Train 5's passenger. PlayForward is called again on every frame while the flag is up.
		// The swap needs the object's world x to land on -10.47 within Mathf.Approximately's float
		// tolerance; otherwise the flag stays raised and the seated copy never shows.
		if (Manwalk) {
			tweenManwalk.PlayForward ();
			Vector3 currentlocation = manwalk.transform.position;

			if (Mathf.Approximately(currentlocation.x, -10.47f)) {
				manwalk.SetActive (false);
				manwalk_sitting.SetActive (true);
				Close_DoorButton.GetComponent<Image> ().enabled = true;
				PassangerBoard.SetActive (false);
				Manwalk = false;
			}
		}
		if (levelmove) {
			// Counts seconds scaled by Time.timeScale. At 60 fps each frame adds about 0.0167, so
			// the load comes after roughly 240 frames, and while paused (timeScale 0) the
			// countdown stands still.
			countdown = countdown + 1f * Time.deltaTime;

			if (countdown > 4f) {
				DoorClosing.SetActive (false);
				// levelLoad is called before countdown and levelmove are reset; a non-additive
				// LoadScene completes on a later frame, so the reset below still runs.
				levelLoad ();
				countdown = 0f;	
				levelmove = false;
			}
		}
		// Train 6's passenger; the Animator is switched on so the walk animation plays alongside
		// the position tween. The same exact-x rule applies, here with -10.4.
		if (Manwalk6) {
			womenwalk6.GetComponent<Animator> ().enabled = true;
			tweenwomenwalk6.PlayForward ();
			Vector3 currentlocation = womenwalk6.transform.position;

			if (Mathf.Approximately(currentlocation.x, -10.4f)) {
				womenwalk6.SetActive (false);
				womenwalk6_sitting.SetActive (true);
				Close_DoorButton.GetComponent<Image> ().enabled = true;
				PassangerBoard.SetActive (false);
				Manwalk6 = false;
			}
		}
		// Train 1's passenger, with target x -9.94.
		if (Manwalk5) {
			womenwalk5.GetComponent<Animator> ().enabled = true;
			tweenwomenwalk5.PlayForward ();
			Vector3 currentlocation = womenwalk5.transform.position;

			if (Mathf.Approximately(currentlocation.x, -9.94f)) {
				womenwalk5.SetActive (false);
				womenwalk5_sitting.SetActive (true);
				Close_DoorButton.GetComponent<Image> ().enabled = true;
				PassangerBoard.SetActive (false);
				Manwalk5 = false;
			}
		}
		// Train 4's passenger moves with tweenwomenwalk, not with a tween numbered 4.
		if (Manwalk4) {
			womenwalk4.GetComponent<Animator> ().enabled = true;
			tweenwomenwalk.PlayForward ();
			Vector3 currentlocation = womenwalk4.transform.position;

			if (Mathf.Approximately(currentlocation.x, -10.81f)) {
				womenwalk4.SetActive (false);
				womenwalk4_sitting.SetActive (true);
				Close_DoorButton.GetComponent<Image> ().enabled = true;
				PassangerBoard.SetActive (false);
				Manwalk4 = false;
			}
		}
		if (Manwalk2) {
			womenwalk2.GetComponent<Animator> ().enabled = true;
			tweenwomenwalk2.PlayForward ();
			Vector3 currentlocation = womenwalk2.transform.position;

			if (Mathf.Approximately(currentlocation.x, -10.63f)) {
				womenwalk2.SetActive (false);
				womenwalk2_sitting.SetActive (true);
				Close_DoorButton.GetComponent<Image> ().enabled = true;
				PassangerBoard.SetActive (false);
				Manwalk2 = false;
			}
		}
		if (Manwalk3) {
			womenwalk3.GetComponent<Animator> ().enabled = true;
			tweenwomenwalk3.PlayForward ();
			// Train 3's passenger; the position is read inline against a three-decimal target.
			if (Mathf.Approximately(womenwalk3.transform.position.x, -10.488f)) {
				womenwalk3.SetActive (false);
				womenwalk3_sitting.SetActive (true);
				Close_DoorButton.GetComponent<Image> ().enabled = true;
				PassangerBoard.SetActive (false);
				Manwalk3 = false;
			}
		}


	}
	/// <summary>
	/// Called from the open button. Each train branch plays its door tween (two for trains 3, 5 and
	/// 6), hides the open button's image, shows the boarding UI and raises that train's walk flag.
	/// Trains 1, 2, 4 and 6 move their doors with position tweens, trains 3 and 5 with rotation
	/// tweens.
	/// </summary>
	public void OpenTheDoor()
	{
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 1) {
			tweenOpenDoor5.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			PassangerBoard.SetActive (true);
			Manwalk5 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 2) {
			tweenOpenDoor22.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			PassangerBoard.SetActive (true);
			Manwalk2 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 3) {
			tweenOpenDoor3_1.PlayForward ();
			tweenOpenDoor3_2.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			PassangerBoard.SetActive (true);
			Manwalk3 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 4) {
			tweenOpenDoor4.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			PassangerBoard.SetActive (true);
			Manwalk4 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 5) {
			tweenOpenDoor.PlayForward ();
			tweenOpenDoor2.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			PassangerBoard.SetActive (true);
			Manwalk = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 6) {
			tweenOpenDoor6_1.PlayForward ();
			tweenOpenDoor6_2.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			PassangerBoard.SetActive (true);
			Manwalk6 = true;
		}
	}
	/// <summary>
	/// Mirror of OpenTheDoor: PlayReverse on the same tweens returns the doors to their start, the
	/// close button's image hides, and DoorClosing stays visible until the countdown in Update
	/// finishes.
	/// </summary>
	public void DoorClosed()
	{
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 1) {
			tweenOpenDoor5.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorClosing.SetActive (true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 2) {
			tweenOpenDoor22.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorClosing.SetActive (true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 3) {
			tweenOpenDoor3_1.PlayReverse ();
			tweenOpenDoor3_2.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorClosing.SetActive (true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 4) {
			tweenOpenDoor4.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorClosing.SetActive (true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 5) {
			tweenOpenDoor.PlayReverse ();
			tweenOpenDoor2.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorClosing.SetActive (true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 6) {
			tweenOpenDoor6_1.PlayReverse ();
			tweenOpenDoor6_2.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorClosing.SetActive (true);
			levelmove = true;
		}
	}
	/// <summary>
	/// Maps the saved loadlevel value 1–10 to the scenes _Level1 to _Level10 and also saves it as
	/// SELECTED_LEVEL. Any other value, including 0 for a missing key, loads nothing and leaves
	/// this scene running.
	/// </summary>
	public void levelLoad()
	{
		if (PlayerPrefs.GetInt ("loadlevel") == 1) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL",1);
			SceneManager.LoadScene ("_Level1");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 2) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 2);
			SceneManager.LoadScene ("_Level2");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 3) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 3);
			SceneManager.LoadScene ("_Level3");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 4) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 4);
			SceneManager.LoadScene ("_Level4");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 5) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 5);
			SceneManager.LoadScene ("_Level5");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 6) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 6);
			SceneManager.LoadScene ("_Level6");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 7) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 7);
			SceneManager.LoadScene ("_Level7");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 8) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 8);
			SceneManager.LoadScene ("_Level8");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 9) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 9);
			SceneManager.LoadScene ("_Level9");
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 10) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 10);
			SceneManager.LoadScene ("_Level10");
		}
	}
	/// <summary>
	/// The panel is always shown, but time and audio are only stopped when timeScale is exactly 1,
	/// so a repeated call while paused changes nothing further.
	/// </summary>
	public void PauseGame()
	{
		PausePanel.SetActive (true);
		if (Time.timeScale == 1) {
			AudioListener.pause = true;
			Time.timeScale = 0;
		}
	}
	/// <summary>
	/// Time.timeScale is global and survives scene loads, so it has to go back to 1 or the menu
	/// would start frozen.
	/// </summary>
	public void Home_Door() {
		SceneManager.LoadScene("Main Menu");
		Time.timeScale = 1;
	}
	public void Continue_Door()
	{
		PausePanel.SetActive(false);
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	public void Retry_Door()
	{
		// Reloads this door scene and restores the time and audio that PauseGame stopped.
		SceneManager.LoadScene("_Door");
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	/// <summary>
	/// Toggles the saved SOUND string between ON and OFF and moves the button to local x 200 when
	/// off or 140 when on. "ON" is tested first, and a value holding neither changes nothing. Only
	/// the preference and the icons change here; no audio is muted.
	/// </summary>
	public void PauseSoundButton(){
		if (PlayerPrefs.GetString ("SOUND").Contains ("ON")) {
			PlayerPrefs.SetString ("SOUND", "OFF");
			sound_on.SetActive (false);
			sound_off.SetActive (true);
			_pauseSoundButton.GetComponent<RectTransform> ().localPosition = new Vector3 (200, 16, 0);
		} else if (PlayerPrefs.GetString ("SOUND").Contains ("OFF")) {
			PlayerPrefs.SetString ("SOUND", "ON");
			sound_on.SetActive (true);
			sound_off.SetActive (false);
			_pauseSoundButton.GetComponent<RectTransform> ().localPosition = new Vector3 (140, 16, 0);
		}
	}
}
