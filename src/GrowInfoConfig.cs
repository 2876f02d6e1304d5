using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Growth stages of a dog by the days since it was got, in ascending order of days.
/// </summary>
public static class GrowInfoConfig
{
	public class GrowInfo
	{
		public int Days;
		public string Text;
	}

	public static List<GrowInfo> GrowInfoList = new List<GrowInfo>();

	public static void LoadConfig(string configFile)
	{
		GrowInfoList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			GrowInfo info = new GrowInfo();
			info.Days = int.Parse(ele.GetAttribute("Days"));
			info.Text = ele.GetAttribute("Text");
			GrowInfoList.Add(info);
		}
	}

	/// <summary>
	/// The text of the last stage reached after this many days.
	/// </summary>
	public static string GetGrowthProcessText(int days)
	{
		string text = string.Empty;
		foreach (GrowInfo info in GrowInfoList)
		{
			if (days >= info.Days)
			{
				text = info.Text;
			}
		}
		return text;
	}
}
