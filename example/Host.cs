// The host's typed commands: what a player does (clicks, slides, keys, touches, mouse, waits) and
// the physics contacts Unity would deliver.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
  static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

  public static void Run(string line) {
    var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    // Splits on spaces and drops empty words, so runs of spaces are harmless; a blank line or one
    // whose first word starts with '#' does nothing and takes no frame.
    if (w.Length == 0 || w[0].StartsWith("#")) return;
    try {
      switch (w[0]) {
        // Runs round(seconds × 60) frames, for example "wait 0.5" gives 30, and stops early once
        // the game quits; it returns so that no extra frame follows.
        case "wait": Engine.Run(Number(w[1])); return;
        case "click": Click(w[1], w.Length > 2 ? w[2] : null); break;
        case "slide": Slide(w[1], Number(w[2])); break;
        // The second word names the phase with its first letter raised, so "trigger Gate enter
        // Player" sends OnTriggerEnter to Gate with the collider of the object tagged Player.
        case "trigger": Contact(w[1], "OnTrigger" + char.ToUpper(w[2][0]) + w[2].Substring(1), w[3]); break;
        case "hit": Contact(w[1], "OnCollisionEnter", w[2]); break;
        // The key name is matched without regard to case ("space" gives KeyCode.Space); Input is
        // cleared at the end of the frame that follows, so the press is seen for one frame only.
        case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
        case "touch": Touch(w.Skip(1).Select(Number).ToArray()); break;
        case "mouse": Mouse(int.Parse(w[1]), Number(w[2]), Number(w[3])); return;
        case "add": Add(w[1], w[2]); break;
        // Joins the remaining words so names with spaces such as "Main Menu" work; with the common
        // frame below, this command advances two frames in all.
        case "load": SceneManager.LoadScene(string.Join(" ", w.Skip(1))); Engine.Frame(); break;
        case "prefs": Prefs(w.Skip(1)); return;
        case "show": Show(); return;
        default: Console.WriteLine("unknown command: " + w[0]); return;
      }
      // Each command that breaks out of the switch gets one frame here, so the scripts react to it
      // before the next line is read.
      Engine.Frame();
    }
    catch (Exception e) when (!(e is TargetInvocationException)) {
      Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
    }
  }

  /// <summary>
  /// Invariant culture, so "0.5" parses with a dot whatever the machine's locale.
  /// </summary>
  static float Number(string s) { return float.Parse(s, Invariant); }

  public static GameObject Find(string nameOrTag) {
    return GameObject.Find(nameOrTag) ?? GameObject.FindWithTag(nameOrTag) ?? throw new ArgumentException("no active object " + nameOrTag);
  }

  /// <summary>The first active component of the game's type named `typeName`.</summary>
  public static Component Script(string typeName) {
    var type = Scenes.Type(typeName);
    // Objects come in creation order, so when several objects carry the type, the earliest-made
    // active one is used.
    return Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
      ?? throw new ArgumentException("no active " + typeName);
  }

  // A pressed button becomes the selected object, then its method runs.
  static void Click(string target, string arg) {
    // The target is "TypeName.MethodName"; only the first parameter gets a value, converted from
    // the optional third word, so "2" becomes 2 for an int parameter.
    var parts = target.Split('.');
    var script = Script(parts[0]);
    EventSystem.current.SetSelectedGameObject(script.gameObject);
    var method = script.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public);
    var p = method.GetParameters();
    var args = p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, Invariant) };
    // An exception thrown inside the game method is unwrapped, printed by type and message and
    // added to Engine.errors, as player-loop errors are; the command still gets its frame.
    try { method.Invoke(script, args); }
    catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); Engine.errors.Add(e.InnerException.ToString()); }
  }

  static void Slide(string target, float value) {
    var parts = target.Split('.');
    var script = Script(parts[0]);
    // The slider is read from a public instance field named after the dot and is cast to Slider,
    // so a field of another type throws and the command is reported as failed.
    var slider = (Slider)script.GetType().GetField(parts[1]).GetValue(script);
    slider.value = value;
  }

  // A contact of the first active object tagged `tag`; an object whose collider is off gets none.
  static void Contact(string target, string message, string tag) {
    var receiver = Find(target);
    var collider = receiver.GetComponent<Collider>();
    // An object with no collider still receives the message; only a collider that is present and
    // disabled blocks it.
    if (collider != null && !collider.enabled) return;
    var other = GameObject.FindWithTag(tag).GetComponent<Collider>();
    // Collision messages get a Collision wrapping the other collider, while trigger messages get
    // the Collider itself; if no object has the tag, the lookup throws and Run prints the failure.
    receiver.SendMessage(message, message == "OnCollisionEnter" ? (object)new Collision(other) : other);
  }

  static void Touch(float[] d) {
    var center = new Vector2(Screen.width / 2f, Screen.height / 2f);
    // Numbers are read in (dx, dy) pairs and touch n is pushed out by its offset times (i + 1):
    // "touch 5 0 -5 0" puts the first at centre + (5, 0) and the second at centre + (-15, 0), each
    // with deltaPosition equal to its pair; a trailing odd number is ignored.
    for (int i = 0; i + 1 < d.Length; i += 2)
      Input.AddTouch(new Vector2(center.x + d[i] * (i + 1), center.y + d[i + 1] * (i + 1)), new Vector2(d[i], d[i + 1]));
  }

  // Press at the centre, drag by (dx, dy) for a frame, release.
  static void Mouse(int button, float dx, float dy) {
    var center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    Input.HoldMouse(button, center, true);
    Engine.Frame();
    Input.HoldMouse(button, center + new Vector3(dx, dy, 0), false);
    Engine.Frame();
    // Three frames in all, and Run returns, so no fourth frame follows.
    Engine.Frame();
  }

  // On the active object of that name or tag, as a scene would hold it, else on a new object.
  static void Add(string objectName, string typeName) {
    // Reuses an existing object by name, then by tag, before making a new one; Wire then sets the
    // references a scene would have given the script.
    var go = GameObject.Find(objectName) ?? GameObject.FindWithTag(objectName) ?? new GameObject(objectName);
    var script = go.AddComponent(Scenes.Type(typeName));
    Scenes.Wire(script);
  }

  static void Prefs(System.Collections.Generic.IEnumerable<string> pairs) {
    // With no pairs, lists the stored preferences instead of changing them.
    if (!pairs.Any()) { foreach (var l in PlayerPrefs.Lines()) Console.WriteLine(l); return; }
    foreach (var pair in pairs) {
      var kv = pair.Split(new[] { '=' }, 2);
      // Splits at the first '=' only, so a value may itself contain '='; whole numbers are stored
      // as ints ("TOTAL_COIN=500") and everything else as strings. A pair without '=' throws after
      // the earlier pairs are already stored.
      if (int.TryParse(kv[1], out int i)) PlayerPrefs.SetInt(kv[0], i); else PlayerPrefs.SetString(kv[0], kv[1]);
    }
  }

  /// <summary>
  /// Prints the scene name, then for active objects only, any whose name contains "Panel" and any
  /// enabled, non-empty Text, with line breaks flattened to spaces.
  /// </summary>
  static void Show() {
    Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
    foreach (var go in Engine.Objects().Where(g => g.activeInHierarchy)) {
      if (go.name.Contains("Panel")) Console.WriteLine("panel: " + go.name);
      var text = go.GetComponent<Text>();
      if (text != null && text.enabled && text.text != "") Console.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " "));
    }
  }
}
