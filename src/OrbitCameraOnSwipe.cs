/*
 * Moves and turns this object through a physics body driven by mouse drags: the left button
 * rotates, the right pans and the middle moves along forward. Update records which buttons are
 * held and the screen point where each drag began. FixedUpdate turns the offset from that point
 * into torque or force on each physics step, so a longer drag pushes harder, while the drag
 * settings slow the body down again.
 */
using UnityEngine;

public class OrbitCameraOnSwipe : MonoBehaviour
{
    public float turnSpeed = 35.0f;
    public float panSpeed = 360.0f;
    public float zoomSpeed = 500.0f;
    public float turnDrag = 5.0f;
    public float panDrag = 3.5f;
    public float zoomDrag = 3.3f;

    private Vector3 mouseOrigin;
    private bool isPanning;
    private bool isRotating;
    private bool isZooming;
    private Rigidbody rigidbody;

    void Awake()
    {
        // A Rigidbody is added without gravity, so the object moves only from the forces applied
        // below.
        gameObject.AddComponent<Rigidbody>();
        rigidbody = gameObject.GetComponent<Rigidbody>();
        rigidbody.useGravity = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // All three buttons share mouseOrigin, so pressing another button moves the origin for
            // any drag still held.
            mouseOrigin = Input.mousePosition;
            isRotating = true;
        }
        if (Input.GetMouseButtonDown(1))
        {
            mouseOrigin = Input.mousePosition;
            isPanning = true;
        }
        if (Input.GetMouseButtonDown(2))
        {
            mouseOrigin = Input.mousePosition;
            isZooming = true;
        }
        if (!Input.GetMouseButton(0))
        {
            isRotating = false;
        }
        if (!Input.GetMouseButton(1))
        {
            isPanning = false;
        }
        if (!Input.GetMouseButton(2))
        {
            isZooming = false;
        }
    }

    void FixedUpdate()
    {
        if (isRotating)
        {
            // Viewport units keep strength independent of resolution: a drag of half the screen
            // width gives x 0.5, which at turnSpeed 35 adds 17.5 of angular velocity about the up
            // axis on each step.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);

            rigidbody.angularDrag = turnDrag;
            rigidbody.AddTorque(-pos.y * turnSpeed * transform.right, ForceMode.VelocityChange);
            rigidbody.AddTorque(pos.x * turnSpeed * transform.up, ForceMode.VelocityChange);
        }

        if (isPanning)
        {
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
            Vector3 move = new Vector3(pos.x * panSpeed, pos.y * panSpeed, 0);
            // This rotation is the object's own orientation, so the pan offset is applied along
            // its local right and up axes.
            Quaternion direction = Quaternion.LookRotation(transform.forward, transform.up);
            move = direction * move;

            rigidbody.drag = panDrag;
            rigidbody.AddForce(move, ForceMode.VelocityChange);
        }

        if (isZooming)
        {
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
            Vector3 move = pos.y * zoomSpeed * transform.forward;

            // Pan and zoom both write the same drag value, so when both buttons are held, the zoom
            // value is the one that stays for that step.
            rigidbody.drag = zoomDrag;
            rigidbody.AddForce(move, ForceMode.VelocityChange);
        }
    }
}
