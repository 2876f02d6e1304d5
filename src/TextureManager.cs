using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The icon materials the shop and task lists show, loaded by name on demand and let go together.
/// </summary>
public class TextureManager : MonoBehaviour
{
	public static TextureManager instance;
	public Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

	void Awake()
	{
		instance = this;
	}

	public void LoadTexture(string materialName)
	{
		if (!Loaded.ContainsKey(materialName))
		{
			Loaded[materialName] = Resources.Load("Materials/" + materialName);
		}
	}

	public void UnLoadTexture()
	{
		Loaded.Clear();
	}
}
