// Stand-in for Unity's renderer, sound card and web requests, plain: nothing is drawn or heard.
// Camera.main is the enabled camera tagged MainCamera. An AudioSource plays its clip for the clip's
// length (unscaled time), or until paused when it loops; with no clip it plays nothing.
using System.Linq;

namespace UnityEngine {
  public class Camera : Behaviour {
    public static Camera main {
      get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
    }
    /// <summary>
    /// This stub divides by the whole screen and ignores the camera's viewport rect. In Unity that
    /// rect offsets and scales the result, so the two agree only for a full-screen camera.
    /// </summary>
    public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
  }

  public class Shader : Object { public bool isSupported = true; }
  public class Material : Object {
    public Color color;
    public Shader shader;
    public Material() { }
    public Material(Shader shader) { this.shader = shader; }
    public void SetColor(string name, Color value) { if (name == "_Color") color = value; }
  }
  public class Texture : Object { public int width = 1, height = 1; }
  public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
  public class RenderTexture : Texture { }
  public class Sprite : Object {
    /// <summary>
    /// The texture, rect and pivot are ignored, so the returned Sprite carries none of them.
    /// Unity's Sprite keeps them.
    /// </summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
  }

  public class Renderer : Component {
    Material _material;
    public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
  }
  public class MeshRenderer : Renderer { }
  public class TextMesh : Component { public string text = ""; }
  public class Animator : Behaviour { }

  public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
  public static class RenderSettings {
    public static bool fog;
    public static Color fogColor;
    public static FogMode fogMode;
    public static float fogStartDistance, fogEndDistance;
    public static Material skybox;
  }

  public static class Graphics {
    public static void Blit(Texture source, RenderTexture dest) { }
    public static void Blit(Texture source, RenderTexture dest, Material mat) { }
  }
  public class GUIStyle { }
  public static class GUI {
    public static void Label(Rect position, string text, GUIStyle style) { }
  }

  public class AudioClip : Object {
    int samples, frequency;
    public float length { get { return frequency == 0 ? 0 : (float)samples / frequency; } }
    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
      return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
    }
  }
  public class AudioSource : Behaviour {
    public AudioClip clip;
    public float volume = 1;
    public bool loop;
    bool playing;
    float started;
    public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime - started < clip.length); } }
    public void Play() { playing = clip != null; started = Time.unscaledTime; }
    public void Pause() { playing = false; }
  }
  public static class AudioListener { public static bool pause; }

  // No network here: a download finishes at once with nothing in it.
  public class WWW {
    public WWW(string url) { }
    public void LoadImageIntoTexture(Texture2D tex) { }
  }
}
