/*
 * Renders the camera straight into a downsampled temporary texture, so no full-size copy is
 * needed, then blurs it after rendering. OnPreCull and OnPostRender must pair within a frame,
 * because rt is acquired in the first and released in the second.
 */
namespace SuperBlur
{
	using UnityEngine;

	[RequireComponent(typeof(Camera))]
	[AddComponentMenu("Effects/Super Blur Fast")]
	public class SuperBlurFast : SuperBlurBase
	{
		private Camera m_Camera;
		private RenderTexture rt;

		void OnEnable()
		{
			m_Camera = GetComponent<Camera>();
		}

		void OnPreCull()
		{
			if (blurMaterial == null || UIMaterial == null)
			{
				return;
			}

			int w = Screen.width >> downsample;
			int h = Screen.height >> downsample;

			rt = RenderTexture.GetTemporary(w, h, 24, RenderTextureFormat.Default);

			m_Camera.targetTexture = rt;
		}

		void OnPostRender()
		{
			if (blurMaterial == null || UIMaterial == null)
			{
				return;
			}

			// The target must be cleared before the null destinations below, so that those blits
			// reach the screen rather than rt.
			m_Camera.targetTexture = null;

			if (renderMode == RenderMode.Standalone)
			{
				Blur(rt, null);
			}
			else if (renderMode == RenderMode.UI)
			{
				Graphics.Blit(rt, null);

				Blur(rt, rt);

				UIMaterial.SetTexture(Uniforms._BackgroundTexture, rt);
			}
			else if (renderMode == RenderMode.OnlyUI)
			{
				Blur(rt, rt);

				UIMaterial.SetTexture(Uniforms._BackgroundTexture, rt);
			}

			RenderTexture.ReleaseTemporary(rt);
		}
	}
}
