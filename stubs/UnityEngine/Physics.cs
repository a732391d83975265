// Stand-in for Unity's physics: Rigidbody applies the forces added to it (ForceMode, mass, drag),
// its angular velocity (AddTorque, angularDrag) and moves its transform, after the FixedUpdates.
// No gravity and no contact detection: the host delivers trigger and collision messages.
namespace UnityEngine {
  public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
  public enum RigidbodyConstraints { None = 0 }

  public class Rigidbody : Component {
    public Vector3 velocity, angularVelocity;
    public float mass = 1, drag, angularDrag = 0.05f;
    public bool isKinematic, useGravity = true;
    public RigidbodyConstraints constraints;
    Vector3 dv, dw;

    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { dv += Change(force, mode); }
    public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { dw += Change(torque, mode); }
    Vector3 Change(Vector3 f, ForceMode mode) {
      float dt = Time.fixedDeltaTime;
      switch (mode) {
        case ForceMode.Force: return f * (dt / mass);
        case ForceMode.Acceleration: return f * dt;
        case ForceMode.Impulse: return f / mass;
        default: return f;
      }
    }

    internal void Step(float dt) {
      if (isKinematic || !gameObject.activeInHierarchy) { dv = dw = Vector3.zero; return; }
      velocity = (velocity + dv) * Mathf.Clamp01(1 - drag * dt);
      angularVelocity = (angularVelocity + dw) * Mathf.Clamp01(1 - angularDrag * dt);
      dv = dw = Vector3.zero;
      transform.position = transform.position + velocity * dt;
      if (angularVelocity.sqrMagnitude > 0)
        transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * transform.rotation;
    }
  }

  public class Collider : Component {
    public bool enabled = true;
  }
  public class BoxCollider : Collider { }

  public class Collision {
    readonly Collider collider;
    public Collision(Collider collider) { this.collider = collider; }
    public GameObject gameObject { get { return collider.gameObject; } }
    public Transform transform { get { return collider.transform; } }
  }
}
