/*
 * Downsamples the camera image after it renders and passes the copy to Blur. Depending on
 * renderMode, the result goes to the screen, or it becomes the UI material's background texture.
 */
namespace SuperBlur
{
	using UnityEngine;

	[RequireComponent(typeof(Camera))]
	[AddComponentMenu("Effects/Super Blur")]
	public class SuperBlur : SuperBlurBase
	{
		void OnRenderImage(RenderTexture source, RenderTexture destination)
		{
			if (blurMaterial == null || UIMaterial == null)
			{
				return;
			}

			// Each downsample step halves the size, so a 1920-wide source with downsample 2 gives
			// 480.
			int rtW = source.width >> downsample;
			int rtH = source.height >> downsample;

			RenderTexture sourceClone = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
			Graphics.Blit(source, sourceClone);

			if (renderMode == RenderMode.Standalone)
			{
				Blur(sourceClone, destination);
			}
			else if (renderMode == RenderMode.UI)
			{
				Blur(sourceClone, sourceClone);

				UIMaterial.SetTexture(Uniforms._BackgroundTexture, sourceClone);
				// UI mode keeps the screen sharp by writing the unblurred source out, while only
				// the UI material sees the blurred copy.
				Graphics.Blit(source, destination);
			}
			else if (renderMode == RenderMode.OnlyUI)
			{
				Blur(sourceClone, sourceClone);

				UIMaterial.SetTexture(Uniforms._BackgroundTexture, sourceClone);
			}

			RenderTexture.ReleaseTemporary(sourceClone);
		}
	}
}
