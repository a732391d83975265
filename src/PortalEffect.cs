/*
 * Camera image effect that copies each rendered frame through a material built from PortalShader,
 * falling back to a plain copy when the effect is unsupported.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class PortalEffect : UnityStandardAssets.ImageEffects.PostEffectsBase
{
	private Material portalMaterial;
	public Shader PortalShader;

	public override bool CheckResources()
	{
		CheckSupport (false);

		portalMaterial = CheckShaderAndCreateMaterial(PortalShader, portalMaterial);

		if (!isSupported)
			ReportAutoDisable ();
		return isSupported;
	}

	public void OnDisable ()
	{
		// The material is created on demand, so it is destroyed on disable and rebuilt by the next
		// CheckResources.
		if(portalMaterial)
		{
			DestroyImmediate(portalMaterial);
		}
	}

	public void OnRenderImage (RenderTexture source, RenderTexture destination)
	{

		if (CheckResources() == false ||portalMaterial == null)
		{
			Graphics.Blit(source, destination);
			return;
		}

		Graphics.Blit (source, destination, portalMaterial);
	}
}
