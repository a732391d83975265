/*
 * A junction trigger. When the player engine enters, it gives the scene's TrainSwitch this
 * junction's current, left and right tracks, sets the static TrainSwitch._buttonOn, and starts a
 * turn signal blinking every 0.2 s. When the last coach leaves, the blinking stops and the signal
 * is left showing the off material.
 */
using UnityEngine;
using UnityEngine.UI;
namespace ZenFulcrum.Track
{
	public class DefinedSwitchTrack : MonoBehaviour {

			public Track _currentTrack;
			public Track _leftTrack;
			public Track _rightTrack;
			public TrainSwitch _TrainSwitch;
			public Text turningmsg;

			public GameObject _turningSignal;
			public Material _lightONTurnMat;
			public Material _lightOFFTurnMat;
			private int _blinkState;
	// Use this for initialization
		void Start () 
		{
			_blinkState = 0;
			_TrainSwitch = GameObject.Find("TrainSwitch").GetComponent<TrainSwitch>();
		}
		
		// Update is called once per frame
		void Update () 
		{
			
		}
	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			TrainSwitch._buttonOn = true;
			_TrainSwitch._track = _currentTrack;
			_TrainSwitch._leftTrack = _leftTrack;
			_TrainSwitch._rightTrack = _rightTrack;
						
			// The check stops a second entry from starting a second repeating blink.
			if(!IsInvoking("TurningSignalLightOn"))
			{
				InvokeRepeating("TurningSignalLightOn",0,0.2f);
			}
		}
		
   	}

	void OnTriggerExit(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
		}
		if(coll.gameObject.tag == "player_last_coach")
		{
			CancelChangeMaterial();
		}
	}
	public void TurningSignalLightOn()
	{
		// _blinkState alternates between 0 and 1, so each call swaps the on and off materials,
		// starting with on.
		if(_blinkState == 0)
		{
			_turningSignal.GetComponent<MeshRenderer>().material = _lightONTurnMat;
			_blinkState = 1;
		}
		else if(_blinkState == 1)
		{
			_turningSignal.GetComponent<MeshRenderer>().material = _lightOFFTurnMat;
			_blinkState = 0;
		}
	}

	public void CancelChangeMaterial()
	{
		CancelInvoke("TurningSignalLightOn");
	    _turningSignal.GetComponent<MeshRenderer>().material = _lightOFFTurnMat;
	}
	}
}
