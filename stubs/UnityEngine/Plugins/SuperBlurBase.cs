// Stand-in for the base class of the bundled SuperBlur plug-in (SuperBlur.cs and SuperBlurFast.cs
// are in the game's folder, their base is not): keeps the settings the two effects read; Blur
// draws nothing.
using UnityEngine;

namespace SuperBlur
{
    public class SuperBlurBase : MonoBehaviour
    {
        public enum RenderMode
        {
            Standalone,
            UI,
            OnlyUI,
        }

        public static class Uniforms
        {
            public static readonly int _BackgroundTexture = 1;
        }

        public RenderMode renderMode = RenderMode.Standalone;
        public int downsample = 1;
        public Material blurMaterial;
        public Material UIMaterial;

        // destination may be null (the screen).
        protected void Blur(RenderTexture source, RenderTexture destination)
        {
        }
    }
}
