using UnityEngine;

/// <summary>
/// Keeps the UI sound resource loaded at start.
/// </summary>
public static class MusicManager
{
	public static Object SoundResource;

	public static void LoadSound(string resPath)
	{
		SoundResource = Resources.Load(resPath);
	}
}
