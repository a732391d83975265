// Stand-in for UnityEngine.Transform: parent and children, local and world position and rotation.
// A root object's position is its localPosition exactly.
using System.Collections.Generic;

namespace UnityEngine {
  public class Transform : Component {
    Transform _parent;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    /// <summary>
    /// Setting parent here keeps the local values, so the world pose moves, unlike Unity, which
    /// keeps the world pose; the position below also ignores parent scale, which Unity applies.
    /// </summary>
    public Transform parent {
      get { return _parent; }
      set {
        if (_parent != null) _parent.children.Remove(this);
        _parent = value;
        if (value != null) value.children.Add(this);
      }
    }
    public Transform root { get { return parent == null ? this : parent.root; } }
    public Transform GetChild(int index) { return children[index]; }

    public Vector3 position {
      get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
      set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
    }
    public Quaternion rotation {
      get { return parent == null ? localRotation : parent.rotation * localRotation; }
      set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }
    public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
    public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
    public Vector3 forward { get { return rotation * Vector3.forward; } }
    public Vector3 right { get { return rotation * Vector3.right; } }
    public Vector3 up { get { return rotation * Vector3.up; } }
  }
}
