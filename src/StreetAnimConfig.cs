using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The animation clips the street dogs need, copied from the golden model.
/// </summary>
public static class StreetAnimConfig
{
	public static List<string> AnimList = new List<string>();

	public static void LoadConfig(string configFile)
	{
		AnimList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			AnimList.Add(ele.GetAttribute("AnimName"));
		}
	}

	public static bool isNeedLoad(string clipName)
	{
		return AnimList.Contains(clipName);
	}
}
