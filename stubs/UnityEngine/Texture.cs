// Stand-in for Unity's textures and sprites (UnityEngine): Texture, Texture2D and Sprite. A Texture2D
// keeps its pixels (SetPixel/SetPixels; Apply has no GPU to upload to) and EncodeToPNG
// writes a real PNG of them. Nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public class Texture : Object
    {
        [SerializeField] private int m_Width;
        [SerializeField] private int m_Height;
        [SerializeField] private TextureWrapMode m_WrapMode;

        protected Texture() { }

        public virtual int width { get { return m_Width; } protected set { m_Width = value; } }
        public virtual int height { get { return m_Height; } protected set { m_Height = value; } }
        public TextureWrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
    }

    public class Texture2D : Texture
    {
        private static Texture2D s_WhiteTexture;

        [SerializeField] private Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        // Unity's built-in 4x4 white texture.
        public static Texture2D whiteTexture
        {
            get
            {
                if (s_WhiteTexture == null)
                {
                    s_WhiteTexture = new Texture2D(4, 4);
                    s_WhiteTexture.name = "UnityWhite";
                    Color[] white = new Color[16];
                    for (int i = 0; i < white.Length; i++)
                        white[i] = Color.white;
                    s_WhiteTexture.SetPixels(white);
                }
                return s_WhiteTexture;
            }
        }

        // Pixels are stored row by row from the bottom row up, as in Unity.
        public void SetPixel(int x, int y, Color color)
        {
            // Coordinates outside the texture are dropped here, and wrapMode plays no part; Unity
            // instead clamps or repeats them according to the texture's wrap mode.
            if (x < 0 || y < 0 || x >= width || y >= height)
                return;
            m_Pixels[y * width + x] = color;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length)
                throw new ArgumentException("SetPixels: the array must hold width * height colours");
            Array.Copy(colors, m_Pixels, colors.Length);
        }

        public void Apply()
        {
        }

        // An RGBA PNG of the pixels, top row first.
        public byte[] EncodeToPNG()
        {
            byte[] raw = new byte[height * (1 + width * 4)];
            int offset = 0;
            for (int y = height - 1; y >= 0; y--)
            {
                raw[offset++] = 0; // filter: none
                for (int x = 0; x < width; x++)
                {
                    Color c = m_Pixels[y * width + x];
                    raw[offset++] = ToByte(c.r);
                    raw[offset++] = ToByte(c.g);
                    raw[offset++] = ToByte(c.b);
                    raw[offset++] = ToByte(c.a);
                }
            }

            byte[] compressed;
            using (MemoryStream deflated = new MemoryStream())
            {
                using (ZLibStream zlib = new ZLibStream(deflated, CompressionLevel.Optimal, true))
                    zlib.Write(raw, 0, raw.Length);
                compressed = deflated.ToArray();
            }

            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                byte[] header = new byte[13];
                WriteBigEndian(header, 0, (uint)width);
                WriteBigEndian(header, 4, (uint)height);
                header[8] = 8;  // bits per channel
                header[9] = 6;  // colour type: RGBA
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        // Reads the size of a PNG or JPEG image; the pixels are not decoded (nothing is drawn) and
        // start blank. Returns false, leaving the texture as it was, for data that is neither.
        internal bool LoadImageSize(byte[] data)
        {
            int w, h;
            if (!PngSize(data, out w, out h) && !JpegSize(data, out w, out h))
                return false;
            width = w;
            height = h;
            m_Pixels = new Color[w * h];
            return true;
        }

        private static bool PngSize(byte[] data, out int w, out int h)
        {
            w = h = 0;
            if (data == null || data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71)
                return false;
            w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return w > 0 && h > 0;
        }

        // Walks the JPEG segments up to a start-of-frame marker, which holds the size.
        private static bool JpegSize(byte[] data, out int w, out int h)
        {
            w = h = 0;
            if (data == null || data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                return false;
            int i = 2;
            while (i + 9 < data.Length && data[i] == 0xFF)
            {
                int marker = data[i + 1];
                int length = (data[i + 2] << 8) | data[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    h = (data[i + 5] << 8) | data[i + 6];
                    w = (data[i + 7] << 8) | data[i + 8];
                    return w > 0 && h > 0;
                }
                i += 2 + length;
            }
            return false;
        }

        private static byte ToByte(float channel)
        {
            return (byte)Mathf.Round(Mathf.Clamp01(channel) * 255f);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] length = new byte[4];
            WriteBigEndian(length, 0, (uint)data.Length);
            stream.Write(length, 0, 4);
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);
            uint crc = Crc32(Crc32(0xFFFFFFFFu, typeBytes), data) ^ 0xFFFFFFFFu;
            byte[] crcBytes = new byte[4];
            WriteBigEndian(crcBytes, 0, crc);
            stream.Write(crcBytes, 0, 4);
        }

        private static uint[] s_CrcTable;

        private static uint Crc32(uint crc, byte[] data)
        {
            if (s_CrcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            foreach (byte b in data)
                crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }

    public class Sprite : Object
    {
        private Sprite() { }

        [SerializeField] private Texture2D m_Texture;

        public Texture2D texture { get { return m_Texture; } }

        /// <summary>
        /// Only the texture is kept here: rect and pivot are ignored, whereas a Unity sprite takes
        /// its area of the texture and its pivot point from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            return sprite;
        }
    }
}
