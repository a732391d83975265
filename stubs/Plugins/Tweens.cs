// Working replacement for NGUI's tweens: from, to and duration; PlayForward, PlayReverse and
// ResetToBeginning. They run on unscaled time and end exactly on `to` (or `from`).
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
  public float duration = 1f;
  float factor;
  int sign = 1;
  bool playing;

  public void PlayForward() { sign = 1; playing = true; }
  public void PlayReverse() { sign = -1; playing = true; }
  public void ResetToBeginning() { factor = sign < 0 ? 1 : 0; Sample(factor); }

  void Update() {
    if (!playing) return;
    factor = Mathf.Clamp01(factor + sign * Time.unscaledDeltaTime / duration);
    Sample(factor);
    if (factor == 0 || factor == 1) playing = false;
  }
  protected abstract void Sample(float f);
}

public class TweenPosition : UITweener {
  public Vector3 from, to;
  protected override void Sample(float f) { transform.localPosition = f <= 0 ? from : Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener {
  public Vector3 from, to;
  protected override void Sample(float f) { transform.localEulerAngles = f <= 0 ? from : Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener {
  public Vector3 from = Vector3.one, to = Vector3.one;
  protected override void Sample(float f) { transform.localScale = f <= 0 ? from : Vector3.Lerp(from, to, f); }
}
