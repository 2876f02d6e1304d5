/*
 * Loads dog motion records from an XML config into a shared static dictionary keyed by ID, which
 * GetMotionDescribe then reads, so LoadConfig must run before any lookup.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Dog motions (tricks) by id; ids run from 1 with no gaps.
/// </summary>
public static class PtDogMotionInfoConfig
{
	public class MotionInfo
	{
		public int ID;
		public string Name;
		public string Describe;
		public int PreMotionID;
		public int strengthNeedDogSoul;
		public int AddAttackPreStrengthLevel;
	}

	public static Dictionary<int, MotionInfo> motionInfoDict = new Dictionary<int, MotionInfo>();

	public static void LoadConfig(string configFile)
	{
		// Entries are added without clearing the dictionary, so a second load merges into the
		// first and a repeated ID keeps the last record read.
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			MotionInfo info = new MotionInfo();
			info.ID = int.Parse(ele.GetAttribute("ID"));
			info.Name = ele.GetAttribute("Name");
			info.Describe = ele.GetAttribute("Describe");
			info.PreMotionID = int.Parse(ele.GetAttribute("PreMotionID"));
			info.strengthNeedDogSoul = int.Parse(ele.GetAttribute("strengthNeedDogSoul"));
			info.AddAttackPreStrengthLevel = int.Parse(ele.GetAttribute("AddAttackPreStrengthLevel"));
			motionInfoDict[info.ID] = info;
		}
	}

	public static string GetMotionDescribe(int motionId)
	{
		// An id that was never loaded throws KeyNotFoundException.
		return motionInfoDict[motionId].Describe;
	}
}
