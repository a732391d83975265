/*
 * Handles level selection from a menu. It reads the level grid's scroll offset from the
 * UIController and checks it against the COMPLETED_LEVEL pref. It then starts an async scene load
 * whose progress fills a UI image. Both entry points share one coroutine. Start seeds the
 * first-run prefs that these unlock checks read.
 */
using System.Collections;

using System.Collections.Generic;
using UnityEngine.SceneManagement;

using UnityEngine;
using UnityEngine.UI;

public class LevelLockUnlock : MonoBehaviour
{



	#region Public Area
	public UIController _uiController;
	/// <summary>
	/// Holds the most recent load; each LoadAsynchronously call overwrites it.
	/// </summary>
	AsyncOperation ao;

	public Texture _loadingbg;
	public GameObject _loadingScreen;
	public GameObject loadingImg;
	public Image fillImage;
	#endregion
	#region Private Area




	#endregion

	#region Function Start
	void Start()
	{
		loadingImg.SetActive(false);
		// GetInt returns 0 for a missing key, so a fresh install unlocks level 1 and gets 200
		// coins here.
		if (PlayerPrefs.GetInt("COMPLETED_LEVEL") == 0)
		{
			PlayerPrefs.SetInt("COMPLETED_LEVEL", 1);
			PlayerPrefs.SetInt("TOTAL_COIN", 200);
		}
	}
	//plan to select level
	public void PlaySelectLevel()
	{
		// The grid offset is truncated to int and matched exactly, with levels 1300 apart. For
		// example, -5200 selects level 5 and needs COMPLETED_LEVEL of at least 5. An offset
		// matching no case, or a locked level, does nothing.
		switch ((int)_uiController._moveValueLevelGrid)
		{
			case -11700:

				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					// Every level loads the _Door scene, and the chosen level number is passed
					// only through the loadlevel pref written below.
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 10");
					PlayerPrefs.SetInt("loadlevel", 10);
				}
				break;
			case -10400:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 9)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 9");
					PlayerPrefs.SetInt("loadlevel", 9);
				}
				break;
			case -9100:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 8)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 8");
					PlayerPrefs.SetInt("loadlevel", 8);
				}
				break;
			case -7800:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 7)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 7");
					PlayerPrefs.SetInt("loadlevel", 7);
				}
				break;
			case -6500:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 6)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 6");
					PlayerPrefs.SetInt("loadlevel", 6);
				}
				break;
			case -5200:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 5)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 5");
					PlayerPrefs.SetInt("loadlevel", 5);
				}
				break;
			case -3900:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 4)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 4");
					PlayerPrefs.SetInt("loadlevel", 4);
				}
				break;
			case -2600:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 3)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 3");
					PlayerPrefs.SetInt("loadlevel", 3);
				}
				break;
			case -1300:
				if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 2)
				{
					loadingImg.SetActive(true);
					_loadingScreen.SetActive(true);
					StartCoroutine(LoadAsynchronously("_Door"));
					Debug.Log("play level 2");
					PlayerPrefs.SetInt("loadlevel", 2);
				}
				break;

			// Offset 0 is level 1, which loads with no unlock check.
			case 0:
				loadingImg.SetActive(true);
				_loadingScreen.SetActive(true);
				StartCoroutine(LoadAsynchronously("_Door"));
				Debug.Log("play level 1");
				PlayerPrefs.SetInt("loadlevel", 1);
				break;
		}


	}

	/// <summary>
	/// Loads the scene named _Level plus the number (for example, 3 gives _Level3), but only when
	/// COMPLETED_LEVEL is at least that number. It records SELECTED_LEVEL but does not show the
	/// loading screen objects.
	/// </summary>
	public void LoadSelectedLevel(int level)
	{
		if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= level)
		{
			PlayerPrefs.SetInt("SELECTED_LEVEL", level);
			StartCoroutine(LoadAsynchronously("_Level" + level));
		}


	}
	#endregion
	IEnumerator LoadAsynchronously(string levelName)
	{
		 ao = SceneManager.LoadSceneAsync(levelName);
		// Each frame copies progress into fillAmount until the load reports done; yield null waits
		// one frame.
		while (!ao.isDone)
		{
			fillImage.fillAmount = ao.progress;
			yield return null;
		}
	}

	void OnGUI()
	{
	}

}
