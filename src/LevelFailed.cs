using UnityEngine;
using UnityEngine.SceneManagement;
using ZenFulcrum.Track;

public class LevelFailed : MonoBehaviour 
{
	public static bool _levelFail;
	public UIManagerGamePlay _UiManagergamePlay;
	private GameObject _crashedPart;
	private int _aiTrainCrashed;
	private FailPointSound _failPointSound;
	
	// Use this for initialization
	void Start () 
	{
		_aiTrainCrashed = 0;
		_levelFail = false;
		_UiManagergamePlay = GameObject.Find("UI Manager GamePlay").GetComponent<UIManagerGamePlay>();
		_failPointSound = GameObject.Find("FailSoundPoint").GetComponent<FailPointSound>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider coll)
	{

		// Any player part entering fails the level, only once and never after completion.
		if( (coll.gameObject.tag == "player_engine" || coll.gameObject.tag == "player_coach" || coll.gameObject.tag == "player_last_coach") )
		{	
			if(LevelComplete._levelCompleted == false && _levelFail == false)
			{
				// Zeroing the slider and freezing the engine removes driving force before the
				// crash screen shows.
				_UiManagergamePlay._speedSlider.value = 0;
              coll.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
			  GameObject.FindWithTag("player_engine").GetComponent<Rigidbody>().isKinematic = true;
				// A zero-delay Invoke still defers the call, so _levelFail is set here for the
				// parts that enter before it runs.
				_levelFail = true;
				Invoke("InvokeCallingCrashFail",0);		
			
			  	  _UiManagergamePlay.GetCrashObject(this.gameObject);
			  _crashedPart = coll.gameObject;
			  Handheld.Vibrate();
			  _failPointSound.FailedSound();

			  // For an AI train, this freezes it with full brakes, turns off its box colliders so
			  // no further hits register, and sets _aiTrainCrashed so it can be respawned.
			  if(gameObject.transform.root.tag == "ai_train")
			  {
				// Expects the root's first child to carry the rigidbody and TrackCart.
				gameObject.transform.root.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
				gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.brakes.maxForce = 100;
			  	_aiTrainCrashed = 1;
			  	foreach(BoxCollider c in gameObject.transform.root.GetComponentsInChildren<BoxCollider>())
			  	{
			  		c.enabled = false;
			  	}
			  }
			} 
		}
	}
	
	public void InvokeCallingCrashFail()
	{
		_levelFail = true;
	    _UiManagergamePlay.LevelCrashedSecondScreen();
	}

	public void BreakForceZero()
	{
		// Brake force is set on the cart's current track, so it applies to that track rather than
		// only the cart.
		gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.brakes.maxForce = 0;	
	}

	 public void ConstraintNone()
	{
      // _crashedPart holds the last player part that crashed here and is null until a crash is
      // registered.
      _crashedPart.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None ;
	}

	/// <summary>
	/// Acts only for an AI train that crashed at this trigger. It releases the brakes, reverses its
	/// track's direction and sends it off at target speed 20.
	/// </summary>
	public void RespawnBackAIandPlayerTrain()
	{
		if((gameObject.transform.root.tag == "ai_train" && _aiTrainCrashed == 1))
		{		
			gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.brakes.maxForce = 0;	
			gameObject.transform.root.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
			if(gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.acceleration.direction == Track.SpeedAndForce.ActDirection.Backward)
			{	
				gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
			}
			else
			if(gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.acceleration.direction == Track.SpeedAndForce.ActDirection.Forward)
			{	
				gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;	
			}


			gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.acceleration.targetSpeed = 20f;
			gameObject.transform.root.GetChild(0).GetComponent<TrackCart>().CurrentTrack.acceleration.maxForce =  10f;

			OwnTrainGoBakFast();  
		}
	}
	public void OwnTrainGoBakFast()
	{
		// Changes the player's current track, not the cart, to target speed 6 with up to 50 force.
		GameObject.FindWithTag("player_engine").GetComponent<TrackCart>().CurrentTrack.acceleration.targetSpeed = 6f;
		GameObject.FindWithTag("player_engine").GetComponent<TrackCart>().CurrentTrack.acceleration.maxForce = 50f;
	}

	public void ResetValueFastTrack()
	{
	}
}
