using UnityEngine;

public class SubStationStopperDestroy : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	//if player train collider with trigger destroy substation parent 
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "player_engine"||coll.gameObject.tag == "player_coach" ||coll.gameObject.tag == "player_last_coach")
		{
			this.gameObject.SetActive (false);
		}
	}


}
