/*
 * Ends a level when the player engine comes to rest in this trigger. OnTriggerStay loads the
 * _Door1 scene. Whenever the static DoorOut.showingrest is set, Update or OnTriggerStay schedules
 * InvokeCalling 0.5 s later to show the completed panel and update saved progress. Moving inside
 * the trigger cancels a pending call, and CompleteInvokeCancel clears both the pending call and
 * the static _levelCompleted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour 
{
	public static bool _levelCompleted;
	public UIManagerGamePlay _UiManagergamePlay;
	private GameObject _stoppedEngine;
	public  LevelComplete()
	{
		
	}
	// Use this for initialization
	void Start () 
	{

		_levelCompleted = false;
		
		_UiManagergamePlay = GameObject.Find("UI Manager GamePlay").GetComponent<UIManagerGamePlay>();

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(DoorOut.showingrest)
		{
			Invoke("InvokeCalling",0.5f);
			print("level complete");
			DoorOut.showingrest = false;
		}
	}

	void OnTriggerStay(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			// Needs an exactly zero velocity with neither flag set; any residual motion goes to
			// the else branch and cancels a pending completion.
			if(coll.gameObject.GetComponent<Rigidbody>().velocity == Vector3.zero && LevelFailed._levelFail == false && _levelCompleted == false)
			{
				if(!IsInvoking("InvokeCalling"))
				{	
					SceneManager.LoadScene("_Door1");
					if(DoorOut.showingrest)
					{
					    Invoke("InvokeCalling",0.5f);
					    _stoppedEngine = coll.gameObject;

					    print("level complete");
				    }
				}
			}
			else
			if(coll.gameObject.GetComponent<Rigidbody>().velocity != Vector3.zero && LevelFailed._levelFail == false && _levelCompleted == false)
			{
				CancelInvoke("InvokeCalling");
				print("ni");
			}
		}
	}
	
	public void InvokeCalling()
	{
		// _levelCompleted lets the body run once until CompleteInvokeCancel clears it.
		if(_levelCompleted == false)
		{
			_levelCompleted = true;
			_UiManagergamePlay.LevelCompletedPanelON();	
			
			if(PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
			{
				// Counts completions made with train 4 selected, up to 3.
				if(PlayerPrefs.GetInt("MAX_SPEED_ACHIEVEMENT") < 3)
				{
					PlayerPrefs.SetInt("MAX_SPEED_ACHIEVEMENT",PlayerPrefs.GetInt("MAX_SPEED_ACHIEVEMENT")+1);
				}
			}
			
			// Progress moves on only when the level played is not below the saved one:
			// COMPLETED_LEVEL 3 with SELECTED_LEVEL 3 becomes 4, and a result of 11 is set back to
			// 10.
			if(PlayerPrefs.GetInt("COMPLETED_LEVEL") <= PlayerPrefs.GetInt("SELECTED_LEVEL"))
			{
				PlayerPrefs.SetInt("COMPLETED_LEVEL",PlayerPrefs.GetInt("COMPLETED_LEVEL")+1);

				if(PlayerPrefs.GetInt("COMPLETED_LEVEL") == 11)
				{
					PlayerPrefs.SetInt("COMPLETED_LEVEL",10);
				}
				print(string.Empty+PlayerPrefs.GetInt("COMPLETED_LEVEL"));	
			}

			PlayerPrefs.SetInt("loadlevel",PlayerPrefs.GetInt("loadlevel")+1);
		
		}
	}
	public void CompleteInvokeCancel()	
	{
		CancelInvoke("InvokeCalling");
		_levelCompleted = false;
	}
}
