using UnityEngine;

public class CompleteCameraController : MonoBehaviour {

	public GameObject player;
	private Vector3 offset;
	// Use this for initialization
	void Start () 
	{
		// The offset is fixed at start, so the camera follows the player's position but not its
		// rotation.
		offset = transform.position - player.transform.position;	
	}
	
	// Use LateUpdate for camera motion
	void LateUpdate () 
	{
		// LateUpdate runs after the player has moved this frame, which avoids a one-frame lag.
		transform.position = player.transform.position + offset;
	}
}
