/*
 * Plain data for in-app purchases. A product, a purchase of a count of that product for one user
 * and game zone, and an order that wraps a purchase with a server order ID. OrderInfo.ToJsonString
 * flattens an order into one JSON object of strings.
 */
using UnityEngine;
using System.Collections.Generic;
using CalneTia.MiniJSON;


namespace CalneTia
{
	public class ProductInfo
	{
		public string ProductID;
		public string ProductName;
		public string ProductDesc;
		public float ProductPrice;
		public int Num;
		public int Payfor;
		
		public ProductInfo(){}
		public ProductInfo(string productId, float price, string name, string desc, int num,int payfor)
		{
			ProductID = productId;
			ProductPrice = price;
			ProductName = name;
			ProductDesc = desc;
			Num = num;
			Payfor = payfor;
		}
		
		public ProductInfo CopyData()
		{
			return new ProductInfo(){ProductID = ProductID, ProductName = ProductName, ProductDesc = ProductDesc, ProductPrice = ProductPrice,Num = Num,Payfor = Payfor};
		}
	}
	
	public class PurchaseInfo
	{
		public ProductInfo Product;
		public int Count;
		
		public string UserID;
		public string UserAccountName;
		public string GameID;
		public string ZoneID;
		public string PayURL;
		
		public PurchaseInfo(){}
		
		public PurchaseInfo(ProductInfo info, int count, string userId, string name, string gameId, string zoneId, string payURL)
		{
			Product = info;
			Count = count;
			UserID = userId;
			UserAccountName = name;
			GameID = gameId;
			ZoneID = zoneId;
			PayURL = payURL;
		}
		
		public PurchaseInfo CopyData()
		{
			// Product is copied through its own CopyData, so the copy shares no ProductInfo with
			// the original; Product must not be null.
			return new PurchaseInfo(){Product = Product.CopyData(), Count = Count, UserID = UserID, UserAccountName = UserAccountName, GameID = GameID, ZoneID = ZoneID, PayURL = PayURL};
		}
	}
	
	public class OrderInfo
	{
		public PurchaseInfo Purchase;
		public string OrderID;
		public string NotifyURL;
		
		public OrderInfo(){}
		public OrderInfo(PurchaseInfo info, string orderId, string notifyUrl)
		{
			Purchase = info;
			OrderID = orderId;
			NotifyURL = notifyUrl;
		}
		
		public string ToJsonString()
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			
			dict["ProductID"] = Purchase.Product.ProductID;
			// Invariant culture keeps a dot as the decimal mark whatever the device locale, so 6.5
			// is written "6.5", never "6,5".
			dict["ProductPrice"] = Purchase.Product.ProductPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
			dict["ProductName"] = Purchase.Product.ProductName;
			dict["ProductDesc"] = Purchase.Product.ProductDesc;
			// Every value is a string, the count included, so the JSON holds no numbers.
			dict["ProductCount"] = Purchase.Count.ToString();
			dict["UserId"] = Purchase.UserID;
			dict["GameAccount"] = Purchase.UserAccountName;
			dict["GameID"] = Purchase.GameID;
			dict["ZondID"] = Purchase.ZoneID;
			dict["PayURL"] = Purchase.PayURL;
			dict["OrderID"] = OrderID;
			// A missing notify URL is written as an empty string instead of JSON null.
			dict["NotifyUrl"] = NotifyURL == null ? string.Empty : NotifyURL;
			
			return Json.Serialize(dict);
		}
	}
}
