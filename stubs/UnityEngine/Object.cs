// Stand-in for UnityEngine.Object, GameObject, Component and Behaviour: names, Unity's null for
// destroyed objects, Destroy at the end of the frame, DontDestroyOnLoad, Instantiate as a deep clone
// whose root is named "<name>(Clone)".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  public class Object {
    string _name = "";
    internal bool destroyed;
    public virtual string name { get { return _name; } set { _name = value; } }

    static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
    public static implicit operator bool(Object o) { return !IsNull(o); }
    public static bool operator ==(Object a, Object b) {
      if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
      return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
    public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
    /// <summary>
    /// This stub returns the bare name. Unity's Object.ToString also appends the type in
    /// parentheses.
    /// </summary>
    public override string ToString() { return name; }
    internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

    public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.destroyQueue.Add(obj); }
    public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
    public static void DontDestroyOnLoad(Object target) {
      var go = target as GameObject ?? ((Component)target).gameObject;
      go.transform.root.gameObject.keep = true;
    }
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
      // The original is cast to GameObject, so passing a Component throws InvalidCastException.
      // Unity clones that component's GameObject and returns the matching component.
      return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
    }
    public static T FindObjectOfType<T>() where T : Object {
      return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }
  }

  public sealed class GameObject : Object {
    public string tag = "Untagged";
    internal bool active = true, keep, asset;
    internal List<Component> components = new List<Component>();
    public Transform transform { get; private set; }

    public GameObject() : this("New Game Object") { }
    public GameObject(string name, params Type[] components) {
      this.name = name;
      transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
      transform.gameObject = this;
      this.components.Add(transform);
      Engine.objects.Add(this);
      foreach (var type in components)
        if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
    }

    public bool activeSelf { get { return active; } }
    public bool activeInHierarchy {
      get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }
    public void SetActive(bool value) {
      if (active == value) return;
      bool was = activeInHierarchy;
      active = value;
      if (!was && activeInHierarchy) Engine.Activated(this);
      else if (was && !activeInHierarchy) Engine.Deactivated(this);
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public Component AddComponent(Type type) {
      var c = (Component)Activator.CreateInstance(type, true);
      c.gameObject = this;
      components.Add(c);
      Engine.Added(c);
      return c;
    }
    public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
    public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
    public T[] GetComponentsInChildren<T>() {
      var found = new List<T>();
      Collect(transform, found);
      return found.ToArray();
    }
    static void Collect<T>(Transform t, List<T> found) {
      if (!t.gameObject.activeInHierarchy) return;
      found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
      foreach (var child in t.children) Collect(child, found);
    }

    public static GameObject Find(string name) {
      // This stub compares whole names only, so a path such as "Parent/Child" finds nothing.
      // Unity's Find follows such paths.
      return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }
    public static GameObject FindWithTag(string tag) {
      // A tag that is not defined gives null in this stub, unlike Unity, which throws.
      return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }
    public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

    public void SendMessage(string methodName, object value) {
      if (!activeInHierarchy) return;
      foreach (var mb in components.OfType<MonoBehaviour>().ToList())
        Engine.Call(mb, methodName, value);
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
  }

  public class Behaviour : Component {
    bool _enabled = true;
    public bool enabled {
      get { return _enabled; }
      set {
        if (_enabled == value) return;
        _enabled = value;
        if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
          Engine.Call(mb, value ? "OnEnable" : "OnDisable", null);
      }
    }
  }

  [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
  [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
  [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
  [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
  /// <summary>
  /// AddComponent here never reads this attribute, so required components are not added. Unity adds
  /// them.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
