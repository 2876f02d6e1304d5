// Stand-in for the Unity engine: the pixel formats, 32-bit colours, screen reads and JPG encoding of
// Texture2D. There is no screen, so a read leaves the texture as it was (blank); JPG goes through
// StbImageWriteSharp.
using System;
using System.IO;

namespace UnityEngine
{
    public enum TextureFormat { RGB24, RGBA32 }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
        public static implicit operator Color32(Color c) { return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a)); }
        static byte Byte(float v) { return (byte)Math.Round(Mathf.Clamp(v, 0f, 1f) * 255f); }
    }

    public partial class Texture2D
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }

        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        public void ReadPixels(Rect source, int destX, int destY) { }
        public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }
        public Color32[] GetPixels32() { return Array.ConvertAll(GetPixels(), c => (Color32)c); }
        public void SetPixels32(Color32[] colors) { SetPixels(Array.ConvertAll(colors, c => (Color)c)); }

        public byte[] EncodeToJPG()
        {
            Color32[] colors = GetPixels32();
            byte[] rgba = new byte[colors.Length * 4];
            // Unity's rows start at the bottom, an image's at the top.
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = colors[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 4;
                    rgba[i] = c.r; rgba[i + 1] = c.g; rgba[i + 2] = c.b; rgba[i + 3] = c.a;
                }
            using (MemoryStream stream = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WriteJpg(rgba, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
                return stream.ToArray();
            }
        }
    }
}
