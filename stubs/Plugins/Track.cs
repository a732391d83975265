// Working replacement for the ZenFulcrum Track plug-in: a Track's acceleration pushes the carts on
// it toward its target speed along its forward axis, its brakes slow them toward 0, and a cart
// moves on to the track's NextTrack once it has passed that track's start.
using UnityEngine;

namespace ZenFulcrum.Track {
  public class Track : MonoBehaviour {
    [System.Serializable]
    public class SpeedAndForce {
      public enum ActDirection { Backward, Forward }
      public float targetSpeed, maxForce;
      public ActDirection direction = ActDirection.Forward;
    }
    public SpeedAndForce acceleration = new SpeedAndForce();
    public SpeedAndForce brakes = new SpeedAndForce();
    public Track NextTrack;
  }

  public class TrackCart : MonoBehaviour {
    public Track CurrentTrack;

    // Each physics step: speed changes toward targetSpeed (only while it is above 0) by at most
    // maxForce/mass x dt, then the brakes take off at most brakes.maxForce/mass x dt, down to 0.
    void FixedUpdate() {
      var rb = GetComponent<Rigidbody>();
      if (rb == null || rb.isKinematic || CurrentTrack == null) return;
      var next = CurrentTrack.NextTrack;
      if (next != null && Vector3.Dot(transform.position - next.transform.position, next.transform.forward) >= 0) CurrentTrack = next;
      float dt = Time.fixedDeltaTime;
      var acc = CurrentTrack.acceleration;
      if (acc.targetSpeed > 0) {
        var axis = CurrentTrack.transform.forward * (acc.direction == Track.SpeedAndForce.ActDirection.Forward ? 1 : -1);
        float along = Vector3.Dot(rb.velocity, axis);
        float step = acc.maxForce / rb.mass * dt;
        rb.velocity = rb.velocity + axis * Mathf.Clamp(acc.targetSpeed - along, -step, step);
      }
      float slow = CurrentTrack.brakes.maxForce / rb.mass * dt;
      if (slow > 0) {
        float speed = rb.velocity.magnitude;
        rb.velocity = speed <= slow ? Vector3.zero : rb.velocity * ((speed - slow) / speed);
      }
    }
  }
}
