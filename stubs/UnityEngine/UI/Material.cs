// Stand-in for UnityEngine.Material and Graphics (engine not available here): a material only
// keeps the colour and shader properties it is given; Blit copies nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Color m_Color = Color.white;
        [NonSerialized] private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        [NonSerialized] private Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [NonSerialized] private Dictionary<int, Texture> m_Textures = new Dictionary<int, Texture>();

        /// <summary>
        /// Unity's color is the main colour property ("_Color" by default); here it is a separate
        /// field that SetColor never changes.
        /// </summary>
        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public void SetTexture(int nameID, Texture value)
        {
            m_Textures[nameID] = value;
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
        }
    }
}
