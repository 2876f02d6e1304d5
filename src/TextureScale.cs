/*
 * Samples every new pixel bilinearly from the old contents before Resize, then writes and uploads
 * them.
 */
using UnityEngine;

/// <summary>
/// Resizes a texture in place.
/// </summary>
public static class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] pixels = new Color[newWidth * newHeight];
		for (int y = 0; y < newHeight; y++)
		{
			for (int x = 0; x < newWidth; x++)
			{
				// Corners map to 0 and 1, so width 3 samples u = 0, 0.5 and 1.
				pixels[y * newWidth + x] = tex.GetPixelBilinear(newWidth > 1 ? (float)x / (newWidth - 1) : 0f, newHeight > 1 ? (float)y / (newHeight - 1) : 0f);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(pixels);
		tex.Apply();
	}
}
