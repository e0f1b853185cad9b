// Stand-in for Unity's rendering (not Unity's code): renderers, materials, fonts, text meshes and textures keep their values; a read frame is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        internal Renderer ownedBy;

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();

        /// <summary>This renderer's own copy of its material, made on first use as Unity does.</summary>
        public Material material
        {
            get
            {
                // Unity appends " (Instance)" to the copied material's name; this copy keeps the
                // shared material's name unchanged.
                if (sharedMaterial.ownedBy != this) sharedMaterial = new Material(sharedMaterial) { ownedBy = this };
                return sharedMaterial;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color = Color.white;
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Texture2D : Object
    {
        readonly int channels;
        readonly byte[] pixels;

        public int width { get; }
        public int height { get; }

        /// <summary>
        /// The mipChain argument is ignored; Unity builds mip levels when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            channels = format == TextureFormat.RGBA32 ? 4 : 3;
            pixels = new byte[width * height * channels];
        }

        /// <summary>
        /// Copies the given part of the screen. Nothing is drawn here, so the frame is the main
        /// camera's background colour (black without a camera).
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Camera cam = Camera.main;
            Color c = cam != null ? cam.backgroundColor : Color.black;
            byte[] px = { ToByte(c.r), ToByte(c.g), ToByte(c.b), 255 };
            // Only the size of source is used, since every read pixel gets the same colour.
            for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
                for (int x = destX; x < Math.Min(width, destX + (int)source.width); x++)
                    Buffer.BlockCopy(px, 0, pixels, (y * width + x) * channels, channels);
        }

        static byte ToByte(float v) => (byte)Math.Round(Mathf.Clamp01(v) * 255);

        /// <summary>
        /// Unity uploads the pixel data to the GPU here; this stub does nothing.
        /// </summary>
        public void Apply() { }

        /// <summary>A PNG file of the texture: 8-bit RGB or RGBA, rows from the top.</summary>
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            WriteInt(header, 0, width);
            WriteInt(header, 4, height);
            header[8] = 8;
            header[9] = (byte)(channels == 4 ? 6 : 2);
            WriteChunk(png, "IHDR", header);
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Optimal, true))
            {
                int row = width * channels;
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    z.Write(pixels, y * row, row);
                }
            }
            WriteChunk(png, "IDAT", data.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            WriteInt(chunk, 0, data.Length);
            for (int i = 0; i < 4; i++) chunk[4 + i] = (byte)type[i];
            data.CopyTo(chunk, 8);
            WriteInt(chunk, chunk.Length - 4, (int)Crc32(chunk, 4, data.Length + 4));
            s.Write(chunk);
        }

        static uint Crc32(byte[] b, int start, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = start; i < start + count; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
