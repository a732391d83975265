// Stand-in for Unity Standard Assets' PostEffectsBase (image effects): the shader check and the
// material it creates for the effect. Nothing is drawn.
namespace UnityStandardAssets.ImageEffects {
  public class PostEffectsBase : UnityEngine.MonoBehaviour {
    protected bool isSupported = true;
    public virtual bool CheckResources() { return isSupported; }
    protected bool CheckSupport(bool needDepth) { isSupported = true; return true; }
    protected void ReportAutoDisable() { }
    protected UnityEngine.Material CheckShaderAndCreateMaterial(UnityEngine.Shader s, UnityEngine.Material m2Create) {
      if (s == null) { enabled = false; return null; }
      if (s.isSupported && m2Create && m2Create.shader == s) return m2Create;
      if (!s.isSupported) { isSupported = false; return null; }
      return new UnityEngine.Material(s) { name = "portal material" };
    }
  }
}
