/*
 * Orbits this transform around target from touch input: a one-finger drag turns yaw x and pitch y,
 * and a two-finger gesture changes distance. Each LateUpdate clamps pitch, builds a rotation from
 * the two angles, places the camera distance units behind the target along that rotation, and
 * eases the position toward that point while setting the rotation at once. Start seeds the angles
 * from the transform once, and lastDist carries the finger gap from one pinch frame to the next.
 */
using UnityEngine;

public class NewOrbit : MonoBehaviour
{

    public Transform target;
    public float distance = 20.0f;
    public float wheelSpeed = 10.0f;

    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float minDistance = 5f;

    public float cameraSpeed = 1.0f;

    public float curDist;
    public float lastDist;
    public float pinchSpeed;

    float x = 0.0f;
    float y = 0.0f;


    // Use this for initialization
    void Start()
    {
        // Pitch comes back from eulerAngles in 0 to 360; DeltaAngle maps it to -180..180 so the
        // clamp range works, e.g. 350 becomes -10.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = Mathf.DeltaAngle(0, angles.x);

    }


    void LateUpdate()
    {
        // If there is one touch on the device...
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                // Speeds are scaled by 0.02, so with xSpeed 250 a 4-pixel horizontal drag adds 20
                // degrees of yaw; vertical movement is subtracted, so dragging up lowers pitch.
                x += touch.deltaPosition.x * xSpeed * 0.02f;
                y -= touch.deltaPosition.y * ySpeed * 0.02f;
            }
        }

        // If there are two touches on the device...
        if (Input.touchCount > 1)
        {
            // Store both touches.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);
                // lastDist keeps the gap from the previous pinch frame and is 0 unless set in the
                // Inspector, so the first pinch frame counts as spreading.
                curDist = Vector2.Distance(touchZero.position, touchOne.position);
                // Spreading the fingers adds the distance between their deltas times pinchSpeed /
                // 10: a gap of 20 with pinchSpeed 1 adds 2 units. Pinching removes the same
                // amount, down to minDistance.
                if (curDist > lastDist)
                {
                    distance += (Vector2.Distance(touchZero.deltaPosition, touchOne.deltaPosition) * pinchSpeed) / 10;
                }
                else
                {
                    distance = Mathf.Max(distance - (Vector2.Distance(touchZero.deltaPosition, touchOne.deltaPosition) * pinchSpeed) / 10, minDistance);
                }

                lastDist = curDist;
            }
        }


        // The clamp and placement run every frame, with or without touches, so the camera keeps
        // following a moving target.
        y = ClampAngle(y, yMinLimit, yMaxLimit);

        Quaternion rotation = Quaternion.Euler(y, x, 0);
        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
        Vector3 position = rotation * negDistance + target.position;

        // Lerp with cameraSpeed * deltaTime covers only a fraction of the gap per frame, about
        // 1/60 at speed 1 and 60 fps, so the position trails behind the rotation.
        transform.position = Vector3.Lerp(transform.position, position, cameraSpeed * Time.deltaTime);
        transform.rotation = rotation;
    }

    /// <summary>
    /// The angle is wrapped once by 360 when it lies beyond ±360, then clamped into [min, max].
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
