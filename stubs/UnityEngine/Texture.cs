// Stand-in for the Unity engine: textures, held by reference; a Texture2D keeps its pixels (nothing is drawn).
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public partial class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) { Resize(width, height); }

        public int width { get; private set; }
        public int height { get; private set; }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            return true;
        }
        public void Apply() { }

        // The colour at (u, v) in 0..1, mixed from the four nearest pixels.
        public Color GetPixelBilinear(float u, float v)
        {
            // Outside 0..1 this stub clamps u and v, while Unity samples according to the
            // texture's wrap mode, which repeats by default.
            float x = Mathf.Clamp(u, 0f, 1f) * (width - 1), y = Mathf.Clamp(v, 0f, 1f) * (height - 1);
            int x0 = (int)x, y0 = (int)y, x1 = Math.Min(x0 + 1, width - 1), y1 = Math.Min(y0 + 1, height - 1);
            float fx = x - x0, fy = y - y0;
            Color a = Mix(pixels[y0 * width + x0], pixels[y0 * width + x1], fx), b = Mix(pixels[y1 * width + x0], pixels[y1 * width + x1], fx);
            return Mix(a, b, fy);
        }
        static Color Mix(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }
}
