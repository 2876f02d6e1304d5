using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Dog breeds by dog item id, with the name of the breed's model under GameDefines.petResourcesFile.
/// </summary>
public static class PetListCofig
{
	public class PetInfo
	{
		public int ID;
		public string Name;
	}

	public static Dictionary<int, PetInfo> PetInfoList = new Dictionary<int, PetInfo>();

	public static void LoadConfig(string configFile)
	{
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			PetInfo info = new PetInfo();
			info.ID = int.Parse(ele.GetAttribute("ID"));
			info.Name = ele.GetAttribute("Name");
			PetInfoList[info.ID] = info;
		}
	}

	/// <summary>
	/// The breed of this dog item id, or null.
	/// </summary>
	public static PetInfo GetPetInfo(int dogItemId)
	{
		PetInfo info;
		PetInfoList.TryGetValue(dogItemId, out info);
		return info;
	}
}
