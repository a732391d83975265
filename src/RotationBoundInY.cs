using UnityEngine;

public class RotationBoundInY : MonoBehaviour {

	private Vector3 _rotation;

	public float minY;
	public float maxY;

	// Use this for initialization
	void Start () 
	{
		_rotation = transform.localEulerAngles;
	}
	
	void LateUpdate () 
	{
		// x and z keep their starting values as signed angles (350 is -10), clamped to ±8 degrees.
		// Only y follows the transform each frame.
		_rotation.x = Mathf.Clamp(Mathf.DeltaAngle(0, _rotation.x),-8,8);
		_rotation.y = transform.localEulerAngles.y;
		_rotation.z = Mathf.Clamp(Mathf.DeltaAngle(0, _rotation.z),-8,8);

		transform.localEulerAngles = _rotation;
	}
}
