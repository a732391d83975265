// Stand-in for Unity's runtime services: Time, Input (set by the host for one frame), PlayerPrefs
// in memory, Debug and print to standard output, Application, Screen (1280x720), Handheld, and
// AndroidJavaClass for the game's Android plug-in, which is not here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  public static class Time {
    public static float deltaTime, unscaledDeltaTime, time, unscaledTime, timeSinceLevelLoad;
    public static float timeScale = 1, fixedDeltaTime = 0.02f;
    internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = timeSinceLevelLoad = 0; timeScale = 1; }
  }

  public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
  public struct Touch {
    public TouchPhase phase;
    public Vector2 position, deltaPosition;
  }

  public enum KeyCode { None, A, Escape }

  public static class Input {
    static readonly List<Touch> touches = new List<Touch>();
    static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>();
    public static Vector3 mousePosition;

    public static int touchCount { get { return touches.Count; } }
    public static Touch GetTouch(int index) { return touches[index]; }
    public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    public static bool GetMouseButton(int button) { return buttons.Contains(button); }
    public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }

    // Stand-in only: what the host sets for the next frame.
    public static void PressKey(KeyCode key) { keys.Add(key); }
    public static void AddTouch(Vector2 position, Vector2 delta) {
      touches.Add(new Touch { phase = TouchPhase.Moved, position = position, deltaPosition = delta });
    }
    public static void HoldMouse(int button, Vector3 position, bool down) {
      buttons.Add(button);
      if (down) buttonsDown.Add(button);
      mousePosition = position;
    }
    internal static void Clear() { touches.Clear(); keys.Clear(); buttons.Clear(); buttonsDown.Clear(); }
  }

  public static class PlayerPrefs {
    static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
    public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
    public static void SetInt(string key, int value) { prefs[key] = value; }
    public static string GetString(string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }
    public static void SetString(string key, string value) { prefs[key] = value; }
    public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    public static void DeleteAll() { prefs.Clear(); }
    // Stand-in only: every key and value, for the host's `prefs`.
    public static IEnumerable<string> Lines() { return prefs.Select(p => p.Key + "=" + p.Value); }
  }

  public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
  }

  public static class Application {
    public static string version = "1.0";
    public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    public static void Quit() { Engine.quit = true; }
  }

  public static class Screen {
    public static int width { get { return 1280; } }
    public static int height { get { return 720; } }
  }

  public static class Handheld {
    public static void Vibrate() { }
  }

  // The game's Android plug-in is not here: its login is refused and its pay never pays.
  public class AndroidJavaClass {
    public AndroidJavaClass(string className) { }
    public void CallStatic(string methodName, params object[] args) { }
  }
}
