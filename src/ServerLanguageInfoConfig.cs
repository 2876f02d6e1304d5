using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Texts for the keys the game server and the web server answer with (error keys).
/// </summary>
public static class ServerLanguageInfoConfig
{
	public static Dictionary<string, string> LanguageList = new Dictionary<string, string>();

	public static void LoadFromXml(string configFile)
	{
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			LanguageList[ele.GetAttribute("Key")] = ele.GetAttribute("Text");
		}
	}

	/// <summary>
	/// The text of a server key; an unknown key is shown as it is.
	/// </summary>
	public static string ParseInfo(string key)
	{
		string text;
		return LanguageList.TryGetValue(key, out text) ? text : key;
	}

	public static string GetWebErrParseText(string key)
	{
		return ParseInfo(key);
	}
}
