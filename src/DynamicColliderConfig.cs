using System.Collections;
using System.Xml;
using UnityEngine;

/// <summary>
/// Colliders put on each dog model: the collider prefab under GameDefines.logicObject, the bone
/// path below the model it sits beside, and its local position and rotation. At most 20 entries.
/// </summary>
public static class DynamicColliderConfig
{
	public class ColliderData
	{
		public string colliderName;
		public string skeletonName;
		public Vector3 adjustPos;
		public Vector3 adjustRot;
	}

	public static ArrayList colliderList = new ArrayList();

	public static void LoadConfig(string configFile)
	{
		colliderList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			ColliderData data = new ColliderData();
			data.colliderName = ele.GetAttribute("colliderName");
			data.skeletonName = ele.GetAttribute("skeletonName");
			data.adjustPos = HelperTool.StringToVector3(ele.GetAttribute("adjustPos"));
			data.adjustRot = HelperTool.StringToVector3(ele.GetAttribute("adjustRot"));
			colliderList.Add(data);
		}
	}
}
