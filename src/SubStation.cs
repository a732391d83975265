/*
 * Clears a stop point once the player engine rests inside its trigger for 2 seconds while the
 * level has not failed: the stopper and this object are then deactivated.
 */
using UnityEngine;

public class SubStation : MonoBehaviour
{
	public GameObject _subStation_stopper;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	//if train stop--destroy substation after 2 seconds...
	void OnTriggerStay(Collider coll)
	{
		if (coll.gameObject.tag == "player_engine")
		{
			if (coll.gameObject.GetComponent<Rigidbody> ().velocity == Vector3.zero&&LevelFailed._levelFail == false) 
			{
				// The IsInvoking check keeps the 2-second timer from restarting on every physics
				// step; any movement cancels it.
				if (!IsInvoking ("SubStationStoped")) 
				{
					Invoke ("SubStationStoped", 2.0f);
				}
			} 
			else if (coll.gameObject.GetComponent<Rigidbody> ().velocity != Vector3.zero && LevelFailed._levelFail == false) 
			{
					CancelInvoke ("SubStationStoped");
			}
		}

	}

	public void SubStationStoped()
	{
		print ("stop sub station");
		this.gameObject.GetComponent<Collider> ().enabled = false;
		_subStation_stopper.SetActive (false);
		this.gameObject.SetActive (false);
	}
}
