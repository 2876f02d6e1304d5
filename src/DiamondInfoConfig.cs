/*
 * Fills DiamondInfoList from a config file, one DiamondInfo per element, keyed by its ID
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// What the shop sells for real money, by id: diamond packs and goods packs, each with its store
/// product id.
/// </summary>
public static class DiamondInfoConfig
{
	public enum DiamondType
	{
		Diamond,
		Goods,
	}

	public class DiamondInfo
	{
		public int ID;
		public string ItemName;
		public DiamondType Type;
		public string GoodsDesc;
		public int Num;
		public float Price;
		public string ProductID;
	}

	public static Dictionary<int, DiamondInfo> DiamondInfoList = new Dictionary<int, DiamondInfo>();

	public static void LoadConfig(string configFile)
	{
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			DiamondInfo info = new DiamondInfo();
			info.ID = int.Parse(ele.GetAttribute("ID"));
			info.ItemName = ele.GetAttribute("ItemName");
			// Enum.Parse throws unless Type names a member exactly, such as "Goods".
			info.Type = (DiamondType)Enum.Parse(typeof(DiamondType), ele.GetAttribute("Type"));
			info.GoodsDesc = ele.GetAttribute("GoodsDesc");
			info.Num = int.Parse(ele.GetAttribute("Num"));
			// Invariant culture reads "6.99" as 6.99 whatever the device's locale.
			info.Price = float.Parse(ele.GetAttribute("Price"), System.Globalization.CultureInfo.InvariantCulture);
			info.ProductID = ele.GetAttribute("ProductID");
			// A repeated ID keeps the later entry; the map is never cleared, so reloading keeps
			// IDs the new file lacks.
			DiamondInfoList[info.ID] = info;
		}
	}
}
