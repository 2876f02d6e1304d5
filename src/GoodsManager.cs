using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Goods by goods id, in four tables by the element that lists them: Goods (care goods, in the
/// shop's care tabs by BagClass), Furni (furniture), Cloth (clothes, by body part in BagClass) and
/// Collect (gathered items).
/// </summary>
public class GoodsManager
{
	public static GoodsManager instance = new GoodsManager();

	public class GoodItem
	{
		public int GoodsID;
		public string GoodsName;
		public string BagClass;
		public string Describe;
		public string CNdescribe;
		public string Icon;
		public int CashPrice;
		public int GoldPrice;
	}

	public class ClothItem : GoodItem
	{
	}

	private Dictionary<int, GoodItem> GoodsList = new Dictionary<int, GoodItem>();
	private Dictionary<int, GoodItem> FurniList = new Dictionary<int, GoodItem>();
	private Dictionary<int, GoodItem> ClothList = new Dictionary<int, GoodItem>();
	private Dictionary<int, GoodItem> CollectList = new Dictionary<int, GoodItem>();

	/// <summary>
	/// The clothes ids in the order of the file.
	/// </summary>
	public List<int> Cloth_StortList = new List<int>();

	public void LoadFromXml(string configFile)
	{
		Cloth_StortList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			GoodItem item = ele.Name == "Cloth" ? new ClothItem() : new GoodItem();
			item.GoodsID = int.Parse(ele.GetAttribute("GoodsID"));
			item.GoodsName = ele.GetAttribute("GoodsName");
			item.BagClass = ele.GetAttribute("BagClass");
			item.Describe = ele.GetAttribute("Describe");
			item.CNdescribe = ele.GetAttribute("CNdescribe");
			item.Icon = ele.GetAttribute("Icon");
			item.CashPrice = int.Parse(ele.GetAttribute("CashPrice"));
			item.GoldPrice = int.Parse(ele.GetAttribute("GoldPrice"));
			switch (ele.Name)
			{
				case "Goods":
					GoodsList[item.GoodsID] = item;
					break;
				case "Furni":
					FurniList[item.GoodsID] = item;
					break;
				case "Cloth":
					ClothList[item.GoodsID] = item;
					Cloth_StortList.Add(item.GoodsID);
					break;
				case "Collect":
					CollectList[item.GoodsID] = item;
					break;
			}
		}
	}

	public bool Good_IsExistDictInfo(int goodsId)
	{
		return GoodsList.ContainsKey(goodsId);
	}

	public GoodItem Good_GetDictInfo(int goodsId)
	{
		return GoodsList[goodsId];
	}

	public bool Furni_IsExistDictInfo(int goodsId)
	{
		return FurniList.ContainsKey(goodsId);
	}

	public GoodItem Furni_GetDictInfo(int goodsId)
	{
		return FurniList[goodsId];
	}

	public bool Cloth_IsExistDictInfo(int goodsId)
	{
		return ClothList.ContainsKey(goodsId);
	}

	public ClothItem Cloth_GetDictInfo(int goodsId)
	{
		return (ClothItem)ClothList[goodsId];
	}

	public GoodItem Collect_GetDictInfo(int goodsId)
	{
		return CollectList[goodsId];
	}

	/// <summary>
	/// The name shown for a goods id of any table; empty for an unknown id.
	/// </summary>
	public string GetItemName(int goodsId)
	{
		GoodItem item;
		if (GoodsList.TryGetValue(goodsId, out item) || FurniList.TryGetValue(goodsId, out item)
			|| ClothList.TryGetValue(goodsId, out item) || CollectList.TryGetValue(goodsId, out item))
		{
			return item.Describe;
		}
		return string.Empty;
	}
}
