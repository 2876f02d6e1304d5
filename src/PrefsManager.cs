using UnityEngine;

/// <summary>
/// The game's saved settings, by key, over PlayerPrefs.
/// </summary>
public class PrefsManager
{
	public enum EPrefs
	{
		UnityAdsClickTime
	}

	public static readonly PrefsManager Instance = new PrefsManager();

	public void SetPlayerPrefsInString(EPrefs key, string value)
	{
		PlayerPrefs.SetString(key.ToString(), value);
	}
}
