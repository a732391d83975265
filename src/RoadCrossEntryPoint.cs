using UnityEngine;

public class RoadCrossEntryPoint : MonoBehaviour
{

	public static bool _roadEntryPoint;
	// Use this for initialization
	void Start ()
	{
		_roadEntryPoint = false;
	}
	//when player cross the road entry point
	void OnTriggerEnter(Collider coll)
	{
			if (coll.gameObject.tag == "player_engine" && _roadEntryPoint==false)
		{
			_roadEntryPoint = true;
			gameObject.GetComponent<Collider> ().enabled = false;
		}
	}
}
