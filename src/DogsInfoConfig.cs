/*
 * Keeps the dog breed records read from an XML config in a dictionary keyed by item id, on one
 * shared instance; LoadConfig fills it and the lookups read it.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Dog breeds by dog item id: the name shown and the rare level.
/// </summary>
public class DogsInfoConfig
{
	public static DogsInfoConfig instance = new DogsInfoConfig();

	public class DogInfo
	{
		public int DogItemID;
		public string Describe;
		public int RareLevel;
	}

	private Dictionary<int, DogInfo> DogInfoList = new Dictionary<int, DogInfo>();

	public void LoadConfig(string configFile)
	{
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			DogInfo info = new DogInfo();
			// int.Parse throws on a missing or non-numeric attribute, which stops the load; a
			// repeated id replaces the earlier entry.
			info.DogItemID = int.Parse(ele.GetAttribute("DogItemID"));
			info.Describe = ele.GetAttribute("Describe");
			info.RareLevel = int.Parse(ele.GetAttribute("RareLevel"));
			DogInfoList[info.DogItemID] = info;
		}
	}

	public bool Dog_IsExistDictInfo(int dogItemId)
	{
		return DogInfoList.ContainsKey(dogItemId);
	}

	public DogInfo GetDogInfo(int dogItemId)
	{
		// An unknown id throws KeyNotFoundException; Dog_IsExistDictInfo is the check to make
		// first.
		return DogInfoList[dogItemId];
	}
}
