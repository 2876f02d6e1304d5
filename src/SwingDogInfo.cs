using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The dog chests of the chest activity, one a group: the text of what it may give and the hours
/// before a group can be obtained again. The server's HasFreshCowryTimeSet holds the last time
/// each group was obtained, as "groupId=time;groupId=time".
/// </summary>
public class SwingDogInfo
{
	public int GroupID;
	public string MayGetText;
	public int RefreshHours;

	public static List<SwingDogInfo> SwingDogInfoList = new List<SwingDogInfo>();

	public static void LoadConfig(string configFile)
	{
		SwingDogInfoList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			SwingDogInfo info = new SwingDogInfo();
			info.GroupID = int.Parse(ele.GetAttribute("GroupID"));
			info.MayGetText = ele.GetAttribute("MayGetText");
			info.RefreshHours = int.Parse(ele.GetAttribute("RefreshHours"));
			SwingDogInfoList.Add(info);
		}
	}

	/// <summary>
	/// The chests to show, in the order of the file.
	/// </summary>
	public static List<SwingDogInfo> GetDogChestList(string hasFreshCowryTimeSet)
	{
		return new List<SwingDogInfo>(SwingDogInfoList);
	}

	/// <summary>
	/// When the group can be obtained again: its last time plus its hours, or at once
	/// (DateTime.MinValue) when it was never obtained.
	/// </summary>
	public static DateTime GetUpdateTime(string hasFreshCowryTimeSet, int groupId)
	{
		string lastTime;
		if (!HelperTool.StringSplitReturnDic(hasFreshCowryTimeSet, ';', '=').TryGetValue(groupId.ToString(), out lastTime))
		{
			return DateTime.MinValue;
		}
		return DateTime.Parse(lastTime).AddHours(SwingDogInfoList.Find(info => info.GroupID == groupId).RefreshHours);
	}
}
