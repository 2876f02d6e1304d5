using System.Collections.Generic;
using System.Xml;

// Config loaders that newGameMain.LoadResConfig calls and whose entries nothing in src reads yet:
// each reads its file's entries (the elements under the root) and keeps them.

/// <summary>
/// The characters config.
/// </summary>
public static class CharactorConfig
{
	public static List<XmlElement> CharactorList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		CharactorList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The pet infos config.
/// </summary>
public static class PetInfoConfig
{
	public static List<XmlElement> PetInfoList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		PetInfoList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The state AI entries config.
/// </summary>
public static class StateAIConfig
{
	public static List<XmlElement> StateAIList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		StateAIList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The avatar infos config.
/// </summary>
public static class AvatarInfomationConfig
{
	public static List<XmlElement> AvatarInfoList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		AvatarInfoList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The item data config.
/// </summary>
public static class ItemDataConfig
{
	public static List<XmlElement> ItemDataList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		ItemDataList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The language texts config.
/// </summary>
public static class LanguageInfo
{
	public static List<XmlElement> LanguageList = new List<XmlElement>();

	public static void LoadFromXml(string configFile)
	{
		LanguageList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The animations between states config.
/// </summary>
public static class StateBetweenConfig
{
	public static List<XmlElement> StateBetweenList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		StateBetweenList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The animation bones config.
/// </summary>
public static class AnimBoneConfig
{
	public static List<XmlElement> AnimBoneList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		AnimBoneList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The LBS addresses config.
/// </summary>
public static class PtLbsAddrInfoConfig
{
	public static List<XmlElement> LbsAddrInfoList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		LbsAddrInfoList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The friend dog actions config.
/// </summary>
public static class FriendDogActionConfig
{
	public static List<XmlElement> FriendDogActionList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		FriendDogActionList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The animation sounds config.
/// </summary>
public static class AnimationSoundConfig
{
	public static List<XmlElement> AnimationSoundList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		AnimationSoundList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The park regions config.
/// </summary>
public static class PtParkRegionInfoConfig
{
	public static List<XmlElement> ParkRegionInfoList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		ParkRegionInfoList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The gather items config.
/// </summary>
public static class PtGatherItemInfoConfig
{
	public static List<XmlElement> GatherItemInfoList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		GatherItemInfoList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The avatar adjustments config.
/// </summary>
public static class AvatarAdjustConfig
{
	public static List<XmlElement> AvatarAdjustList = new List<XmlElement>();

	public static void LoadingConfig(string configFile)
	{
		AvatarAdjustList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The continuous login awards config.
/// </summary>
public static class ContinuousLoginAwardInfoConfig
{
	public static List<XmlElement> ContinuousLoginAwardList = new List<XmlElement>();

	public static void LoadFromXml(string configFile)
	{
		ContinuousLoginAwardList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The furniture interactions config.
/// </summary>
public static class FurniInteractConfig
{
	public static List<XmlElement> FurniInteractList = new List<XmlElement>();

	public static void LoadFromXml(string configFile)
	{
		FurniInteractList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The experience per role level config.
/// </summary>
public static class RoleLevelNeedExpConfig
{
	public static List<XmlElement> RoleLevelNeedExpList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		RoleLevelNeedExpList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The goods exchanges config.
/// </summary>
public static class GoodsExchangeConfig
{
	public static List<XmlElement> GoodsExchangeList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		GoodsExchangeList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The avatar bones per cloth config.
/// </summary>
public static class AvatarBonesConfig
{
	public static List<XmlElement> AvatarBonesList = new List<XmlElement>();

	public static void LoadFromXml(string configFile)
	{
		AvatarBonesList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The dog titles config.
/// </summary>
public static class PlayerTitleInfo
{
	public static List<XmlElement> PlayerTitleList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		PlayerTitleList = HelperTool.LoadConfigData(configFile);
	}
}

/// <summary>
/// The dog character texts config.
/// </summary>
public static class DogsCharacterShowInfo
{
	public static List<XmlElement> DogsCharacterShowList = new List<XmlElement>();

	public static void LoadConfig(string configFile)
	{
		DogsCharacterShowList = HelperTool.LoadConfigData(configFile);
	}
}
