/*
 * When an object tagged player_engine enters this trigger, the camera's local x and y ease toward
 * _ChangePosition every frame, and the entry script's easing is switched off. Leaving the trigger
 * stops the easing, so the camera stays where it got to.
 */
using UnityEngine;

public class CameraPositionChangeExitTunnel : MonoBehaviour {

	public Camera backCamera;
	private Vector3 _pos;
	public static bool Exitchange;
	public Vector3 _ChangePosition;

	// Use this for initialization
	void Start () {
		_pos = backCamera.transform.localPosition;

		Exitchange = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Exitchange)
		{
			// Lerp with Time.deltaTime as the factor covers that fraction of the remaining gap
			// each frame, about 1/60 at 60 fps, so the camera slows as it nears the target. z
			// keeps its Start value.
			_pos.y = Mathf.Lerp(backCamera.transform.localPosition.y,_ChangePosition.y,Time.deltaTime);
			_pos.x = Mathf.Lerp(backCamera.transform.localPosition.x,_ChangePosition.x,Time.deltaTime);
			backCamera.transform.localPosition = _pos;
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			Exitchange = true;
			CameraPositionChangeForTunnelEntry.Entrychange = false;
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			Exitchange = false;
		}
	}
}
