// Stand-in for Unity Standard Assets' PostEffectsBase (image effects): the shader check and the
// material it creates for the effect. Nothing is drawn.
namespace UnityStandardAssets.ImageEffects {
  public class PostEffectsBase : UnityEngine.MonoBehaviour {
    protected bool isSupported = true;
    public virtual bool CheckResources() { return isSupported; }
    protected bool CheckSupport(bool needDepth) { isSupported = true; return true; }
    protected void ReportAutoDisable() { }
    protected UnityEngine.Material CheckShaderAndCreateMaterial(UnityEngine.Shader shader, UnityEngine.Material material) {
      if (shader == null) { enabled = false; return null; }
      if (shader.isSupported && material && material.shader == shader) return material;
      if (!shader.isSupported) { isSupported = false; return null; }
      return new UnityEngine.Material(shader) { name = "portal material" };
    }
  }
}
