/*
 * Once player_engine enters this trigger, the camera's local x and y drift toward _ChangePosition
 * every frame. There is no exit handler, so the drift lasts until the exit trigger clears the
 * static Entrychange.
 */
using UnityEngine;

public class CameraPositionChangeForTunnelEntry : MonoBehaviour {

	public Camera backCamera;
	private Vector3 _pos;
	public static bool Entrychange;
	public Vector3 _ChangePosition;

	// Use this for initialization
	void Start () {
		_pos = backCamera.transform.localPosition;

		Entrychange = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Entrychange)
		{
			_pos.y = Mathf.Lerp(backCamera.transform.localPosition.y,_ChangePosition.y,Time.deltaTime);
			_pos.x = Mathf.Lerp(backCamera.transform.localPosition.x,_ChangePosition.x,Time.deltaTime);
			backCamera.transform.localPosition = _pos;
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			Entrychange = true;
		}
	}
}
