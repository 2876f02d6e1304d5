using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Tattoo patterns: id, name (of its prefab and texture) and the charm it adds.
/// </summary>
public static class PtPatternInfoConfig
{
	public class PatternInfo
	{
		public int PatternID;
		public string PatternName;
		public int UpgradCharm;
	}

	public static List<PatternInfo> patternInfoList = new List<PatternInfo>();

	public static void LoadConfig(string configFile)
	{
		patternInfoList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			PatternInfo info = new PatternInfo();
			info.PatternID = int.Parse(ele.GetAttribute("PatternID"));
			info.PatternName = ele.GetAttribute("PatternName");
			info.UpgradCharm = int.Parse(ele.GetAttribute("UpgradCharm"));
			patternInfoList.Add(info);
		}
	}

	/// <summary>
	/// The pattern with this id, or null.
	/// </summary>
	public static PatternInfo GetPatternInfoByID(int patternId)
	{
		return patternInfoList.Find(info => info.PatternID == patternId);
	}

	/// <summary>
	/// The id of the pattern with this name; 0 (no tattoo) for any other name, such as "pattern_0".
	/// </summary>
	public static int GetPatternItemID(string patternName)
	{
		PatternInfo pattern = patternInfoList.Find(info => info.PatternName == patternName);
		return pattern == null ? 0 : pattern.PatternID;
	}
}
