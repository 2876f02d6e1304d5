using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The gold the shop sells for diamonds: an amount of gold and its price in diamonds.
/// </summary>
public static class MallGoldInfoConfig
{
	public class MallGoldInfo
	{
		public int GoldNum;
		public int GoldPrice;
	}

	public static List<MallGoldInfo> MallGoldInfoList = new List<MallGoldInfo>();

	public static void LoadConfig(string configFile)
	{
		MallGoldInfoList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			MallGoldInfo info = new MallGoldInfo();
			info.GoldNum = int.Parse(ele.GetAttribute("GoldNum"));
			info.GoldPrice = int.Parse(ele.GetAttribute("GoldPrice"));
			MallGoldInfoList.Add(info);
		}
	}
}
