// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, Sprite and Font (engine not
// available here): images have a size but no pixels; EncodeToPNG gives a valid, fully
// transparent PNG of the texture's size.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// The width and height setters are the stub's own: a script may set either at any time.
    /// </summary>
    public class Texture : Object
    {
        private int m_Width;
        private int m_Height;

        public int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
    }

    public sealed class Texture2D : Texture
    {
        private static uint[] s_CrcTable;

        // For the engine's own use (e.g. a blank asset made by Resources).
        private Texture2D()
        {
        }

        /// <summary>
        /// The format and mip-chain arguments are ignored and no pixel memory is made, unlike
        /// Unity, which allocates the texture in that format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Copies nothing in this stub, unlike Unity, which reads pixels from the active render
        /// target into this texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        // 8-bit RGBA, every pixel (0, 0, 0, 0).
        public byte[] EncodeToPNG()
        {
            int w = Math.Max(1, width);
            int h = Math.Max(1, height);
            byte[] raw = new byte[(w * 4 + 1) * h];
            byte[] packed;
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZLibStream z = new ZLibStream(ms, CompressionLevel.Optimal, true))
                {
                    z.Write(raw, 0, raw.Length);
                }
                packed = ms.ToArray();
            }

            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)w);
            WriteBigEndian(header, 4, (uint)h);
            header[8] = 8;
            header[9] = 6;

            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", packed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] buf = new byte[12 + data.Length];
            WriteBigEndian(buf, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++)
            {
                buf[4 + i] = (byte)type[i];
            }
            Array.Copy(data, 0, buf, 8, data.Length);
            WriteBigEndian(buf, 8 + data.Length, Crc(buf, 4, 4 + data.Length));
            s.Write(buf, 0, buf.Length);
        }

        private static void WriteBigEndian(byte[] buf, int at, uint value)
        {
            buf[at] = (byte)(value >> 24);
            buf[at + 1] = (byte)(value >> 16);
            buf[at + 2] = (byte)(value >> 8);
            buf[at + 3] = (byte)value;
        }

        private static uint Crc(byte[] buf, int start, int count)
        {
            if (s_CrcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = start; i < start + count; i++)
            {
                crc = s_CrcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }
    }

    public class RenderTexture : Texture
    {
        private static RenderTexture s_Active;

        private RenderTextureFormat m_Format;

        public static RenderTexture active
        {
            get { return s_Active; }
            set { s_Active = value; }
        }

        public RenderTextureFormat format
        {
            get { return m_Format; }
            set { m_Format = value; }
        }

        /// <summary>
        /// Each call makes a new texture and ignores depthBuffer, unlike Unity, which may hand back
        /// a pooled one.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            RenderTexture rt = new RenderTexture();
            rt.width = width;
            rt.height = height;
            rt.format = format;
            return rt;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which returns the texture to its temporary
        /// pool.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Bounds m_Bounds;

        public Bounds bounds
        {
            get { return m_Bounds; }
        }
    }

    public sealed class Font : Object
    {
        private Material m_Material;

        public Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }
    }
}
