/*
 * Loads an XML list of channels that give free stamina, once per run, into a static ArrayList of
 * ChannelInfo. Each "Data" child of the root supplies the ID, type and icon attributes. The name
 * and description come from DogsGameDefines according to the type. GetChannelEnumWithString
 * converts a type name to EChannelType, with UnKnow as the fallback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;

/// <summary>
/// 免费体力派发类型.
/// </summary>
public enum EChannelType
{
	/// <summary>
	/// 错误类型
	/// </summary>
	UnKnow = 0,
	/// <summary>
	/// Tapjoy免费体力派发类型
	/// </summary>
	Tapjoy = 1,
	
	/// <summary>
	/// 社区邮箱
	/// </summary>
	CommunityApp = 2,
	/// <summary>
	/// 看视频获得体力
	/// </summary>
	Unity = 3,
}

public  static class FreeStrengthInfoConfig
{
	/// <summary>
	/// Items are ChannelInfo objects stored as object, so readers must cast them.
	/// </summary>
	public static ArrayList FreeStrengthInfoList = new ArrayList();
	
	static  bool isload= false;
	public static void LoadConfig(string configFile)
	{
        if(isload == true){
			return;
		}
		// The flag is set before parsing, so if the XML throws, later calls return at once and the
		// list stays partial or empty.
		isload = true;
		
		string mapXml = HelperTool.LoadTextAsset(configFile);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(mapXml);
        XmlNode root = xmlDoc.DocumentElement;

        foreach (XmlNode node in root.ChildNodes)
        {
            if (node.Name != "Data" || node.NodeType == XmlNodeType.Comment)
            {
                continue;
            }

            ChannelInfo channelInfo = new ChannelInfo();
            // A missing attribute makes GetNamedItem return null, and the Value access then
            // throws. A non-numeric ID throws in Convert.ToInt32.
            channelInfo.ChannelID = Convert.ToInt32(node.Attributes.GetNamedItem("ChannelID").Value);
            // Enum.Parse accepts a name such as "Tapjoy" or a number such as "1". An undefined
            // number like "9" still parses but matches no case, which leaves the name and
            // description null.
            channelInfo.ChannelType = (EChannelType)Enum.Parse(typeof(EChannelType), node.Attributes.GetNamedItem("ChannelType").Value);
            switch(channelInfo.ChannelType)
            {
                case EChannelType.Tapjoy:
                {
                    channelInfo.ChannelName = DogsGameDefines.ChannelName2;
                    channelInfo.ChannelDesc = DogsGameDefines.ChannelDesc2;
                }
                break;
                           
                case EChannelType.CommunityApp:
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        // This continue applies to the foreach, so on Android the CommunityApp
                        // entry is never added.
                        continue;//关闭官方的邮箱
                    }
                    channelInfo.ChannelName = DogsGameDefines.ChannelName3;
                    channelInfo.ChannelDesc = DogsGameDefines.ChannelDesc3;
                }
                break;
                
                case EChannelType.Unity:
                { 
                    channelInfo.ChannelName = DogsGameDefines.ChannelName4;
                    channelInfo.ChannelDesc = DogsGameDefines.ChannelDesc1;
                }
                break;
            }
            channelInfo.ChannelIcon = node.Attributes.GetNamedItem("ChannelIcon").Value;

            FreeStrengthInfoList.Add(channelInfo);
        }
		
	}
	
	
	
	/// <summary>
	/// 通过字符串获取枚举类型,ChannelType
	/// </summary>
	/// <param name="givefor"></param>
	/// <returns></returns>
	public static EChannelType GetChannelEnumWithString(string givefor){
		EChannelType channelType = EChannelType.UnKnow;
		try{
			// Any parse failure, null input included, is caught and logged. So "Unity" gives
			// Unity, while "abc" gives UnKnow.
			channelType = (EChannelType)Enum.Parse(typeof(EChannelType),givefor);
		}catch{
			Debug.LogError("the string \"givefor\" is incorrect");
		}
		return channelType;
	}

    /// <summary>
    /// 存储免费体力的信息
    /// </summary>
	public class ChannelInfo
	{
		public int ChannelID;
		public string ChannelName;
		public string ChannelDesc;
		public string ChannelIcon;
		public EChannelType ChannelType;
	}
	
}
