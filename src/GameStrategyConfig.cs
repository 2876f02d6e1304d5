/*
 * Loading tips come from XML, and each load clears the list first, so a reload replaces it.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Tips shown on the loading screen.
/// </summary>
public static class GameStrategyConfig
{
	public static List<string> StrategyList = new List<string>();

	public static void LoadFromXml(string configFile)
	{
		StrategyList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			StrategyList.Add(ele.GetAttribute("Context"));
		}
	}

	public static string GetRandomContext()
	{
		// Range's int upper bound is exclusive, so the index runs from 0 to Count-1; an empty list
		// throws ArgumentOutOfRangeException.
		return StrategyList[UnityEngine.Random.Range(0, StrategyList.Count)];
	}
}
