using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers over the engine: prefab instances, child lookups, components, text resources.
/// </summary>
public class HelperTool
{
	/// <summary>
	/// An instance of the prefab at this Resources path.
	/// </summary>
	public static GameObject NewGameObject(string resPath)
	{
		return GameObject.Instantiate(Resources.Load(resPath)) as GameObject;
	}

	/// <summary>
	/// An instance of the prefab put under the parent at its origin, on the parent's layer.
	/// </summary>
	public static GameObject AddPrefabToParent(GameObject parent, string resPath)
	{
		GameObject go = NewGameObject(resPath);
		if (go != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// The first descendant with this name, depth first; else what Transform.Find gives (null, or a
	/// child grown under a placeholder).
	/// </summary>
	public static Transform FindChildTransform(GameObject parent, string name)
	{
		foreach (Transform child in parent.GetComponentsInChildren<Transform>())
		{
			if (child.name == name && child != parent.transform)
			{
				return child;
			}
		}
		return parent.transform.Find(name);
	}

	public static Transform FindChildTransform(Transform[] transforms, string name)
	{
		foreach (Transform t in transforms)
		{
			if (t.name == name)
			{
				return t;
			}
		}
		return transforms.Length == 0 ? null : transforms[0].Find(name);
	}

	public static GameObject FindChildGameObject(GameObject parent, string name)
	{
		Transform t = FindChildTransform(parent, name);
		return t == null ? null : t.gameObject;
	}

	public static T GetOrAddComponent<T>(GameObject go) where T : Component
	{
		T component = go.GetComponent<T>();
		return component != null ? component : go.AddComponent<T>();
	}

	public static void EnableGameObjWithChild(GameObject go, bool enable)
	{
		go.SetActiveRecursively(enable);
	}

	public static string LoadTextAsset(string resPath)
	{
		return ((TextAsset)Resources.Load(resPath)).text;
	}

	/// <summary>
	/// "k1=v1;k2=v2" with ';' and '=' as the two separators gives {k1: v1, k2: v2}.
	/// </summary>
	public static Dictionary<string, string> StringSplitReturnDic(string text, char itemSeparator, char keySeparator)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		if (!string.IsNullOrEmpty(text))
		{
			foreach (string item in text.Split(new char[] { itemSeparator }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pair = item.Split(keySeparator);
				dic[pair[0]] = pair.Length > 1 ? pair[1] : string.Empty;
			}
		}
		return dic;
	}
	/// <summary>
	/// The entries of a config file: the elements under its root, comments skipped.
	/// </summary>
	public static List<System.Xml.XmlElement> LoadConfigData(string resPath)
	{
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(LoadTextAsset(resPath));
		List<System.Xml.XmlElement> list = new List<System.Xml.XmlElement>();
		foreach (System.Xml.XmlNode node in doc.DocumentElement.ChildNodes)
		{
			if (node is System.Xml.XmlElement)
			{
				list.Add((System.Xml.XmlElement)node);
			}
		}
		return list;
	}

	/// <summary>
	/// "x,y,z" gives that Vector3.
	/// </summary>
	public static Vector3 StringToVector3(string text)
	{
		string[] v = text.Split(',');
		return new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
	}
	/// <summary>
	/// Everything the ray from the main camera through the mouse meets, nearest first.
	/// </summary>
	public static RaycastHit[] GetHitObjectsByRaycastAll()
	{
		return Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition));
	}

	/// <summary>
	/// The nearest thing the ray from the main camera through the mouse meets.
	/// </summary>
	public static bool GetHitObjectByRaycast(out RaycastHit hit)
	{
		return Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
	}

	/// <summary>
	/// A dog's rarity as stars, one a level.
	/// </summary>
	public static string GetDogRareLevel(int rareLevel)
	{
		return new string('★', System.Math.Max(0, rareLevel));
	}

	public static Texture CreateTexture2DRes(string resPath)
	{
		return (Texture)Resources.Load(resPath, typeof(Texture2D));
	}

	/// <summary>
	/// The path of the bone below the dog model ("Null/.../bone"), or empty when it has none.
	/// </summary>
	public static string FillSkeletonPart(string boneName)
	{
		GameObject model = NewGameObject(GameDefines.petResourcesFile + "/golden");
		Transform bone = FindChildTransform(model, boneName);
		string path = string.Empty;
		for (Transform t = bone; t != null && t != model.transform; t = t.parent)
		{
			path = path.Length == 0 ? t.name : t.name + "/" + path;
		}
		Object.DestroyImmediate(model);
		return path;
	}
}
