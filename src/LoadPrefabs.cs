/*
 * Spawns one level prefab at the world origin, keeps it in _temp, and destroys the previous one
 * before each spawn, so only the latest instance is tracked. Two saved keys drive the choice.
 * LEVEL_NO is a 0-based index that LoadLevel and LoadLevel1 advance and wrap. SELECTED_LEVEL is a
 * 1-based number that LoadAllLevel and LoadAllMyLevel map to a prefab plus global fog and skybox
 * settings. Awake sets the wrap limit first, then spawns the selected level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
using ZenFulcrum.Track;

public class LoadPrefabs : MonoBehaviour
{

    public List<GameObject> _level;//store all levels prefabs
    public GameObject _temp;//use to switch current level to new level
    public int _totalLevel;// used to check weather all levels are completed or not
    /// <summary>
    /// Skybox materials shared by the selected-level cases, each assigned to RenderSettings.skybox
    /// for one or more levels.
    /// </summary>
    public Material _12370, _46, _58, _9;
    void Awake()
    {

        print(string.Empty + _level.Count);
        // With 10 prefabs this is 9, the last valid index; it must be set before LoadAllMyLevel
        // runs and before any LEVEL_NO comparison.
        _totalLevel = _level.Count - 1; //(total level - 1) because we match this with PlayerPrefs LEVEL_NO and PlayerPrefs start from '0'
        LoadAllMyLevel();//Load the current level

 
    }


	// Use this for initialization
	void Start ()
    {
	
	}
	//Load Levels From main Scene
    public void LoadLevel()
    {
		//destroy previous level
		if (_temp != null)
		{
				
			// Destroy is deferred to the end of the frame, so the old level and the new one
			// briefly coexist.
			Destroy(_temp);
		}
        
		//increase level count
        if (PlayerPrefs.GetInt("LEVEL_NO") != _totalLevel)
        {
            // Example with _totalLevel 9: LEVEL_NO 3 is saved as 4 before indexing, so the read on
            // the next line spawns _level[4].
            PlayerPrefs.SetInt("LEVEL_NO", PlayerPrefs.GetInt("LEVEL_NO") + 1);
			_temp = Instantiate(_level[PlayerPrefs.GetInt("LEVEL_NO")], Vector3.zero, Quaternion.identity);
        }
        //set level count to favrorite if all level are completed
        else if (PlayerPrefs.GetInt("LEVEL_NO") == _totalLevel)
        {

            // Reached when LEVEL_NO equals _totalLevel, so from 9 the counter wraps to 0 and
            // _level[0] is spawned again.
            PlayerPrefs.SetInt("LEVEL_NO", 0);
			_temp = Instantiate(_level[PlayerPrefs.GetInt("LEVEL_NO")], Vector3.zero, Quaternion.identity);

        }
    }
	//Load level from result scene
	public void LoadLevel1()
	{
		//destroy previous level
		if (_temp != null)
		{
			Destroy(_temp);

		}


		// Same counter stepping as LoadLevel, but instead of spawning a prefab it reloads the
		// active scene by build index, so the scene's objects are recreated and run Awake again.
		Scene currentScene = SceneManager.GetActiveScene();
		//increase level count
		if (PlayerPrefs.GetInt("LEVEL_NO") != _totalLevel)
		{
			PlayerPrefs.SetInt("LEVEL_NO", PlayerPrefs.GetInt("LEVEL_NO") + 1);
			SceneManager.LoadScene(currentScene.buildIndex);
		}
		//set level count to favrorite if all level are completed
		else if(PlayerPrefs.GetInt("LEVEL_NO") == _totalLevel)
		{
			PlayerPrefs.SetInt("LEVEL_NO", 0);
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
	}

	//Load all levels from levelSelectionScene
	public void LoadAllLevel()
	{
		// Only proceeds when called from a UI event; the clicked object just gates the call and is
		// logged, while the level itself comes from SELECTED_LEVEL.
		GameObject _selectedLevel = EventSystem.current.currentSelectedGameObject;
		if(_selectedLevel != null)
		{
			Debug.Log("Clicked on : "+_selectedLevel.name);
			//destroy previous level
			if (_temp != null)
			{
				Destroy(_temp);

			}
			//load the current level using str
						switch (PlayerPrefs.GetInt("SELECTED_LEVEL").ToString())
                          {
						// SELECTED_LEVEL n selects _level[n-1]; values outside 1 to 10, including
						// 0 when the key was never saved, match no case and leave no level after
						// the destroy above.
						case "1":
							_temp = Instantiate(_level[0], Vector3.zero, Quaternion.identity);
							// Only level 1 uses fog, linear and peach-coloured from 100 to 3000
							// units; it sets no skybox, so the previous one stays.
							RenderSettings.fog = true;
							RenderSettings.fogColor = new Color(248.0f / 255.0f, 173.0f / 255.0f, 120.0f / 255.0f);
							RenderSettings.fogMode = FogMode.Linear;
							RenderSettings.fogStartDistance = 100;
							RenderSettings.fogEndDistance = 3000;
							
							break;
						case "2":
							_temp = Instantiate(_level[1], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _12370;
							// Fog is a global render setting that persists between levels, so
							// every other case turns it off explicitly.
							RenderSettings.fog = false;
							break;
						case "3":
							_temp = Instantiate(_level[2], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _12370;
							RenderSettings.fog = false;
							break;
						case "4":
							_temp = Instantiate(_level[3], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _46;
							RenderSettings.fog = false;
							break;
						case "5":
							_temp = Instantiate(_level[4], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _58;
						RenderSettings.fog = false;
						break;
						case "6":
							_temp = Instantiate(_level[5], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _46;
						RenderSettings.fog = false;
						break;
						case "7":
							_temp = Instantiate(_level[6], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _12370;
						RenderSettings.fog = false;
						break;
						case "8":
							_temp = Instantiate(_level[7], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _58;
						RenderSettings.fog = false;
						break;
						case "9":
							_temp = Instantiate(_level[8], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _9;
						RenderSettings.fog = false;
						break;
						case "10":
							_temp = Instantiate(_level[9], Vector3.zero, Quaternion.identity);
							RenderSettings.skybox = _12370;
						RenderSettings.fog = false;
						break;

                         }
                   }
        else
        {
            Debug.Log("currentSelectedGameObject is null");
        }
	}
	//Load the selected level
	public void LoadAllMyLevel()
	{
			//destroy previous level
			if (_temp != null)
			{
				Destroy(_temp);

			}
			// Same mapping as LoadAllLevel without the UI-selection check, which lets Awake call
			// it at scene start; both switches must stay in step when levels are added.
			switch (PlayerPrefs.GetInt("SELECTED_LEVEL").ToString())
			{
			case "1":
				_temp = Instantiate(_level[0], Vector3.zero, Quaternion.identity);
				RenderSettings.fog = true;
				RenderSettings.fogColor = new Color(248.0f / 255.0f, 173.0f / 255.0f, 120.0f / 255.0f);
				RenderSettings.fogMode = FogMode.Linear;
				RenderSettings.fogStartDistance = 100;
				RenderSettings.fogEndDistance = 3000;
				
				break;
			case "2":
				_temp = Instantiate(_level[1], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _12370;
				RenderSettings.fog = false;
				break;
			case "3":
				_temp = Instantiate(_level[2], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _12370;
				RenderSettings.fog = false;
				break;
			case "4":
				_temp = Instantiate(_level[3], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _46;
				RenderSettings.fog = false;
				break;
			case "5":
				_temp = Instantiate(_level[4], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _58;
				RenderSettings.fog = false;
				break;
			case "6":
				_temp = Instantiate(_level[5], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _46;
				RenderSettings.fog = false;
				break;
			case "7":
				_temp = Instantiate(_level[6], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _12370;
				RenderSettings.fog = false;
				break;
			case "8":
				_temp = Instantiate(_level[7], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _58;
				RenderSettings.fog = false;
				break;
			case "9":
				_temp = Instantiate(_level[8], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _9;
				RenderSettings.fog = false;
				break;
			case "10":
				_temp = Instantiate(_level[9], Vector3.zero, Quaternion.identity);
				RenderSettings.skybox = _12370;
				RenderSettings.fog = false;
				break;

			}
		
	}

	
}
