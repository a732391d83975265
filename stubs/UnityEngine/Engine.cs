// Stand-in for the Unity player loop, and the small stand-in-only API the host drives it with:
// Frame, Run, Prefab, Reset. A frame is 1/60 s: Start, FixedUpdate in 0.02 s steps with the
// physics step after them, Update, Invoke and coroutines, LateUpdate, OnRenderImage on the
// enabled cameras' objects (blank textures, nothing drawn), OnGUI, then destroys and scene loads
// at the end of the frame. Exceptions in the game's scripts are printed, as Unity
// logs them, and kept in Engine.errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
  public static class Engine {
    /// <summary>
    /// Every frame here lasts exactly 1/60 s, so Time.deltaTime is that amount times timeScale; in
    /// Unity the frame time follows the real rendering rate and varies from frame to frame.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    internal static List<Rigidbody> bodies = new List<Rigidbody>();
    internal static List<Object> destroyQueue = new List<Object>();
    internal static List<Invocation> invokes = new List<Invocation>();
    internal static List<Coroutine> coroutines = new List<Coroutine>();
    internal static List<AsyncOperation> loads = new List<AsyncOperation>();
    internal static List<MonoBehaviour> awakeQueue;
    internal static int pendingScene = -1;
    static float fixedTime;
    public static bool quit;
    public static readonly List<string> errors = new List<string>();

    internal class Invocation {
      public MonoBehaviour target; public string method; public double time; public float rate;
      public Invocation(MonoBehaviour target, string method, double time, float rate) {
        this.target = target; this.method = method; this.time = time; this.rate = rate;
      }
    }

    /// <summary>Forgets every object and setting, for a new run in the same process.</summary>
    public static void Reset() {
      foreach (var go in objects.ToList()) DestroyNow(go);
      objects.Clear(); scripts.Clear(); bodies.Clear(); destroyQueue.Clear(); invokes.Clear();
      coroutines.Clear(); loads.Clear(); errors.Clear();
      pendingScene = -1; fixedTime = 0; quit = false;
      Time.Reset(); PlayerPrefs.DeleteAll(); Input.Clear(); AudioListener.pause = false;
      SceneManager.Reset();
    }

    /// <summary>The objects of the loaded scenes, in the order they were made.</summary>
    public static IEnumerable<GameObject> Objects() { return objects.ToList(); }

    /// <summary>Loads a build-list scene now, as at the end of a frame.</summary>
    public static void Load(int index) { pendingScene = index; EndOfFrame(); }

    /// <summary>Makes an object a prefab: kept out of the scene, awakened only in its clones.</summary>
    public static GameObject Prefab(GameObject go) {
      go.asset = true;
      objects.Remove(go);
      foreach (var c in go.components) { scripts.Remove(c as MonoBehaviour); bodies.Remove(c as Rigidbody); }
      foreach (var child in go.transform.children) Prefab(child.gameObject);
      return go;
    }

    public static void Run(float seconds) {
      int frames = (int)Math.Round(seconds / FrameTime);
      for (int i = 0; i < frames && !quit; i++) Frame();
    }

    public static void Frame() {
      Time.unscaledDeltaTime = FrameTime;
      RunStarts();
      if (Time.timeScale > 0) {
        fixedTime += FrameTime * Time.timeScale;
        while (fixedTime >= Time.fixedDeltaTime - 1e-6f) {
          fixedTime -= Time.fixedDeltaTime;
          Time.deltaTime = Time.fixedDeltaTime;
          Broadcast("FixedUpdate");
          foreach (var body in bodies.ToList()) body.Step(Time.fixedDeltaTime);
        }
      }
      Time.deltaTime = FrameTime * Time.timeScale;
      Time.time += Time.deltaTime;
      Time.timeSinceLevelLoad += Time.deltaTime;
      Time.unscaledTime += FrameTime;
      RunStarts();
      Broadcast("Update");
      RunInvokes();
      foreach (var co in coroutines.ToList()) if (coroutines.Contains(co) && Ready(co)) Step(co);
      Broadcast("LateUpdate");
      Render();
      Broadcast("OnGUI");
      foreach (var op in loads.ToList()) {
        // An async load here gains 0.3 progress a frame whatever the scene, so it reaches 0.9 and
        // is done on its third frame, with the scene switching at that frame's end; in Unity,
        // progress follows the actual loading work.
        op.progress = Math.Min(0.9f, op.progress + 0.3f);
        if (op.progress >= 0.9f) { loads.Remove(op); pendingScene = op.sceneIndex; op.progress = 1; op.isDone = true; }
      }
      EndOfFrame();
      Input.Clear();
    }

    static void EndOfFrame() {
      while (destroyQueue.Count > 0 || pendingScene >= 0) {
        var queue = destroyQueue.ToList();
        destroyQueue.Clear();
        foreach (var o in queue) DestroyNow(o);
        if (pendingScene >= 0) {
          int index = pendingScene;
          pendingScene = -1;
          foreach (var go in objects.ToList()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
          Time.timeSinceLevelLoad = 0;
          awakeQueue = new List<MonoBehaviour>();
          SceneManager.Activate(index);
          var queued = awakeQueue;
          awakeQueue = null;
          foreach (var mb in queued) if (mb.gameObject.activeInHierarchy && !mb.gameObject.asset) Awake(mb);
        }
      }
    }

    static void RunStarts() {
      foreach (var mb in scripts.ToList())
        if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start", null); }
    }

    static void RunInvokes() {
      foreach (var inv in invokes.ToList()) {
        if (!invokes.Contains(inv) || inv.time > Time.time + 1e-6) continue;
        if (inv.target.destroyed) { invokes.Remove(inv); continue; }
        if (inv.rate > 0) inv.time += inv.rate; else invokes.Remove(inv);
        Call(inv.target, inv.method, null);
      }
    }

    static bool Ready(Coroutine co) {
      if (co.owner.destroyed) { coroutines.Remove(co); return false; }
      if (co.waitFor is WaitForSeconds w) return Time.time + 1e-6 >= w.until;
      if (co.waitFor is AsyncOperation op) return op.isDone;
      return true;
    }

    internal static void Step(Coroutine co) {
      bool more;
      try { more = co.routine.MoveNext(); }
      catch (Exception e) { Report(co.owner, e); more = false; }
      if (!more) { coroutines.Remove(co); return; }
      co.waitFor = co.routine.Current;
      if (co.waitFor is WaitForSeconds w) w.until = Time.time + w.seconds;
    }

    static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.gameObject.asset; }

    static void Broadcast(string message) {
      foreach (var mb in scripts.ToList()) if (mb.started && Live(mb)) Call(mb, message, null);
    }

    // Each enabled camera hands its image to the image effects on its object.
    static void Render() {
      foreach (var go in objects.ToList()) {
        var camera = go.GetComponent<Camera>();
        if (camera == null || !camera.enabled || !go.activeInHierarchy) continue;
        foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
          if (mb.started && Live(mb)) Send(mb, "OnRenderImage", new RenderTexture(), new RenderTexture());
      }
    }

    static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
    static MethodInfo Find(Type type, string name, int arguments) {
      if (methods.TryGetValue((type, name, arguments), out var found)) return found;
      for (var t = type; t != null && found == null; t = t.BaseType)
        found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
          .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= arguments);
      return methods[(type, name, arguments)] = found;
    }

    /// <summary>Calls a method by name, as Unity's messages, Invoke and SendMessage do.</summary>
    internal static object Call(MonoBehaviour mb, string name, object arg) { return Send(mb, name, arg); }
    static object Send(MonoBehaviour mb, string name, params object[] args) {
      var m = Find(mb.GetType(), name, args.Length);
      if (m == null) return null;
      try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
      catch (TargetInvocationException e) { Report(mb, e.InnerException); return null; }
    }

    static void Report(MonoBehaviour mb, Exception e) {
      string line = e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + ")";
      errors.Add(line + "\n" + e.StackTrace);
      Console.WriteLine(line);
    }

    static void Awake(MonoBehaviour mb) {
      if (mb.awoken || mb.destroyed) return;
      mb.awoken = true;
      Call(mb, "Awake", null);
      if (!mb.destroyed && mb.enabled) Call(mb, "OnEnable", null);
    }

    internal static void Added(Component c) {
      SerializedDefaults(c);
      if (c is Rigidbody body && !c.gameObject.asset) bodies.Add(body);
      if (!(c is MonoBehaviour mb) || c.gameObject.asset) return;
      scripts.Add(mb);
      if (awakeQueue != null) awakeQueue.Add(mb);
      else if (c.gameObject.activeInHierarchy) Awake(mb);
    }

    // Unity's loading gives serialized lists, strings and [Serializable] classes a value.
    static void SerializedDefaults(Component c) {
      foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
        if (f.GetValue(c) != null) continue;
        var t = f.FieldType;
        if (t == typeof(string)) f.SetValue(c, "");
        else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
        else if (t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
          f.SetValue(c, Activator.CreateInstance(t));
      }
    }

    internal static void Activated(GameObject go) {
      foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) {
        if (!mb.awoken) Awake(mb);
        else if (mb.enabled) Call(mb, "OnEnable", null);
      }
      foreach (var child in go.transform.children.ToList()) if (child.gameObject.activeSelf) Activated(child.gameObject);
    }

    internal static void Deactivated(GameObject go) {
      foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) if (mb.enabled && mb.awoken) Call(mb, "OnDisable", null);
      foreach (var child in go.transform.children.ToList()) if (child.gameObject.activeSelf) Deactivated(child.gameObject);
    }

    /// <summary>
    /// Destroying here calls OnDisable on enabled scripts of an active object but never OnDestroy;
    /// Unity also calls OnDestroy on each destroyed script that has been awoken.
    /// </summary>
    internal static void DestroyNow(Object obj) {
      if (ReferenceEquals(obj, null) || obj.destroyed) return;
      if (obj is GameObject go) {
        if (go.activeInHierarchy) Deactivated(go);
        foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
        go.transform.parent = null;
        foreach (var c in go.components) Forget(c);
        objects.Remove(go);
      }
      else if (obj is Component c) {
        if (c is MonoBehaviour mb && mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
        c.gameObject.components.Remove(c);
        Forget(c);
      }
      obj.destroyed = true;
    }

    static void Forget(Component c) {
      c.destroyed = true;
      if (c is MonoBehaviour mb) {
        scripts.Remove(mb);
        invokes.RemoveAll(i => i.target == mb);
        coroutines.RemoveAll(co => co.owner == mb);
      }
      if (c is Rigidbody body) bodies.Remove(body);
    }

    internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
      var map = new Dictionary<Object, Object>();
      var copies = new List<Component>();
      var root = CloneTree(original, null, map, copies);
      root.name = original.name + "(Clone)";
      root.transform.localPosition = position;
      root.transform.localRotation = rotation;
      foreach (var c in copies) {
        for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
          foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
            var value = f.GetValue(c);
            if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            else if (value is IList list && f.FieldType.IsGenericType) {
              var copy = (IList)Activator.CreateInstance(f.FieldType);
              foreach (var item in list) copy.Add(item is Object io && map.TryGetValue(io, out var m) ? m : item);
              f.SetValue(c, copy);
            }
          }
      }
      foreach (var c in copies) {
        if (c is Rigidbody body) bodies.Add(body);
        if (c is MonoBehaviour mb) { scripts.Add(mb); if (awakeQueue != null) awakeQueue.Add(mb); }
      }
      if (awakeQueue == null)
        foreach (var mb in copies.OfType<MonoBehaviour>()) if (mb.gameObject.activeInHierarchy) Awake(mb);
      return root;
    }

    static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> copies) {
      var go = new GameObject(src.name) { tag = src.tag, active = src.active };
      go.transform.parent = parent;
      go.transform.localPosition = src.transform.localPosition;
      go.transform.localRotation = src.transform.localRotation;
      go.transform.localScale = src.transform.localScale;
      map[src] = go;
      map[src.transform] = go.transform;
      foreach (var c in src.components.Where(c => !(c is Transform))) {
        var copy = (Component)c.ShallowCopy();
        copy.gameObject = go;
        if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
        go.components.Add(copy);
        map[c] = copy;
        copies.Add(copy);
      }
      foreach (var child in src.transform.children) CloneTree(child.gameObject, go.transform, map, copies);
      return go;
    }
  }
}
