// Stand-in for UnityEngine.MonoBehaviour: Invoke, InvokeRepeating, CancelInvoke and IsInvoking by
// method name, coroutines, print. The engine loop in Engine.cs calls the messages.
using System.Collections;
using System.Linq;

namespace UnityEngine {
  public class MonoBehaviour : Behaviour {
    internal bool awoken, started;

    public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, -1)); }
    public void InvokeRepeating(string methodName, float time, float repeatRate) {
      Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate));
    }
    public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
    public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
    public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.target == this && i.method == methodName); }

    public Coroutine StartCoroutine(IEnumerator routine) {
      var co = new Coroutine { owner = this, routine = routine };
      Engine.coroutines.Add(co);
      Engine.Step(co);
      return co;
    }
    public Coroutine StartCoroutine(string methodName) {
      return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
    }
    public static void print(object message) { Debug.Log(message); }
  }

  /// <summary>
  /// Unlike Unity's Coroutine, this class does not derive from YieldInstruction.
  /// </summary>
  public class Coroutine {
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal object waitFor;
  }

  public class YieldInstruction { }
  public sealed class WaitForSeconds : YieldInstruction {
    internal float seconds;
    internal double until;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  public class AsyncOperation : YieldInstruction {
    internal int sceneIndex;
    public bool isDone { get; internal set; }
    public float progress { get; internal set; }
  }
}
