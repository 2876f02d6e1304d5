using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the players' photos from the web into avatar sprites, in batches: each batch has an id,
/// and ending a batch stops the loads still queued in it.
/// </summary>
public class LoadPhotoManager : MonoBehaviour
{
	private static LoadPhotoManager s_Instance;
	public static LoadPhotoManager instance
	{
		get
		{
			if (s_Instance == null)
			{
				GameObject manager = new GameObject("LoadPhotoManager");
				DontDestroyOnLoad(manager);
				s_Instance = manager.AddComponent<LoadPhotoManager>();
			}
			return s_Instance;
		}
	}

	private int mLastApplyID;
	private List<int> mRunning = new List<int>();

	public int GetApplyEnumeratorID()
	{
		mRunning.Add(++mLastApplyID);
		return mLastApplyID;
	}

	public void OverTheEnumerator(int applyID)
	{
		mRunning.Remove(applyID);
	}

	/// <summary>
	/// The photo at the icon address goes into each sprite at the given size; with no address, or
	/// when it fails, the boy (gender 1) or girl picture does.
	/// </summary>
	public void ApplyPhoto(int applyID, string icon, List<SimpleSprite> sprites, int width, int height, byte gender)
	{
		StartCoroutine(LoadPhoto(applyID, icon, sprites, width, height, gender));
	}

	private IEnumerator LoadPhoto(int applyID, string icon, List<SimpleSprite> sprites, int width, int height, byte gender)
	{
		Texture2D photo = null;
		if (!string.IsNullOrEmpty(icon))
		{
			WWW www = new WWW(icon);
			yield return www;
			if (www.error == null)
			{
				photo = new Texture2D(width, height);
				photo.name = icon;
			}
		}
		if (photo == null)
		{
			photo = (Texture2D)Resources.Load(gender == 1 ? "Image/Default_Boy" : "Image/Default_Girl", typeof(Texture2D));
		}
		if (!mRunning.Contains(applyID))
		{
			yield break;
		}
		foreach (SimpleSprite sprite in sprites)
		{
			if (sprite != null)
			{
				sprite.SetTexture(photo);
				sprite.SetSize(width, height);
			}
		}
	}

	public void ClearAllLoadPhoto()
	{
		mRunning.Clear();
	}

	public void DestorySelfForRestart()
	{
		s_Instance = null;
		Destroy(gameObject);
	}
}
