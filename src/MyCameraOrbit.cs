using UnityEngine;

/// <summary>
/// Orbits the camera around target with a one-finger drag, and only while CameraSwitch._OrbitOn is
/// set.
/// </summary>
public class MyCameraOrbit : MonoBehaviour
{

    public Transform target;
    public float distance = 10.0f;

    public float xSpeed = 50.0f;
    public float ySpeed = 50.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float perspectiveZoomSpeed = 0.5f;

    [SerializeField]
    private float x;
    private float y;

    private Vector3 angles;


    // Use this for initialization
    void Start()
    {

        angles = transform.eulerAngles;
        x = angles.y;
        y = Mathf.DeltaAngle(0, angles.x);

    }


    void LateUpdate()
    {
        if (CameraSwitch._OrbitOn)
        {
            if (Input.touchCount == 0)
            {
                // With no touch, the angles are re-read from the transform so the next drag
                // resumes from the current view without a jump; a pitch that reads 350 is -10.
                angles = transform.eulerAngles;
                x = angles.y;
                y = Mathf.DeltaAngle(0, angles.x);
            }

            // If there is one touch on the device...
            else if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {

                    // The 0.02 factor scales pixels to degrees: a 10 px swipe with xSpeed 50 turns
                    // the camera 10 degrees.
                    x += Input.GetTouch(0).deltaPosition.x * xSpeed * 0.02f;
                    y -= Input.GetTouch(0).deltaPosition.y * ySpeed * 0.02f;

                    y = ClampAngle(y, yMinLimit, yMaxLimit);

                    Quaternion rotation = Quaternion.Euler(y, x, 0);
                    // The camera sits distance behind the target and 1 unit above it, along the
                    // rotated axes.
                    Vector3 position = rotation * new Vector3(0.0f, 1.0f, -distance) + target.position;


          
                    transform.rotation = rotation;
                    transform.position = position;
                }
            }
        }
    }

    /// <summary>
    /// Wraps the angle by at most one full turn, then clamps it, so 370 becomes 10 before clamping.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }


}
