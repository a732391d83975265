// Stand-in for UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.Events: Text, Image, Slider
// (value kept between minValue and maxValue, onValueChanged), RectTransform, EventSystem.current.
using System;
using System.Collections.Generic;

namespace UnityEngine {
  public class RectTransform : Transform { }
}

namespace UnityEngine.Events {
  public delegate void UnityAction<T0>(T0 arg0);
  public class UnityEvent<T0> {
    readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
    public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
    public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
  }
}

namespace UnityEngine.UI {
  public class Text : Behaviour { public string text = ""; }
  public class Image : Behaviour {
    public Sprite sprite;
    public float fillAmount = 1;
  }
  public class Slider : Behaviour {
    public class SliderEvent : Events.UnityEvent<float> { }
    public SliderEvent onValueChanged = new SliderEvent();
    float _min, _max = 1, _value;
    public float minValue { get { return _min; } set { _min = value; this.value = _value; } }
    public float maxValue { get { return _max; } set { _max = value; this.value = _value; } }
    public float value {
      get { return _value; }
      set {
        float v = Mathf.Clamp(value, _min, _max);
        if (v == _value) return;
        _value = v;
        onValueChanged.Invoke(v);
      }
    }
  }
}

namespace UnityEngine.EventSystems {
  public class EventSystem : MonoBehaviour {
    public static EventSystem current;
    public GameObject currentSelectedGameObject { get; private set; }
    /// <summary>
    /// Only stores the object, while Unity's SetSelectedGameObject also sends deselect and select
    /// events to the old and new objects.
    /// </summary>
    public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    void OnEnable() { current = this; }
  }
}
