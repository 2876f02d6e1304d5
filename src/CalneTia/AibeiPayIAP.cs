/*
 * Sets up an Android payment plugin. Start sends credentials and orientation as JSON to the
 * inherited Init, and OnInit builds the Java plugin on Android only. RequestOrder passes each
 * purchase to an IAPOrderRequest, and ConfirmPay sends the resulting order to the plugin's pay
 * call.
 */
using UnityEngine;
using System.Collections.Generic;
using CalneTia;
using CalneTia.MiniJSON;

namespace CalneTia
{
public class AibeiPayIAP : AndroidPayIAP
{
	private static AibeiPayIAP sInstance;
	
	public static  AibeiPayIAP Instance
	{
		get { return AibeiPayIAP.sInstance; }
	}
	
	void Awake()
	{
		sInstance = this;
	}

	void Start()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict["AibeiAppID"] = "YOUR_AIBEI_APP_ID";
		dict["AibeiAppPrivateKey"] = "YOUR_AIBEI_APP_PRIVATE_KEY";
		dict["AibeiPublicKey"] = "YOUR_AIBEI_PUBLIC_KEY";

		dict["AibeiOrientation"] = "0"; //0, e横屏 1，竖屏 

		string json = Json.Serialize(dict);
		Init(this.name, json);
	}

	protected override void OnInit (string name, string json)
	{		
		if (Application.platform == RuntimePlatform.Android) {
			pay = new AndroidJavaObject ("com.solrotor.plugin.IAPAibeiPay", new object[] {
				PluginUtils.UnityActivity
			});
			PluginUtils.SafeCall (pay, "init", name, json);
		}
	}

	protected override void RequestOrder (PurchaseInfo purchase)
	{
		IAPOrderRequest request = new IAPOrderRequest (purchase, this, this, null);
		request.Request ();
	}

	protected override void ConfirmPay (OrderInfo order)
	{
		Dictionary<string, object> dict = new Dictionary<string, object> ();
		dict["appid"] = "YOUR_AIBEI_APP_ID";
		// int.Parse throws a FormatException unless the product ID is numeric.
		dict["waresid"] = int.Parse(order.Purchase.Product.ProductID);
		dict["cporderid"] = order.OrderID;
		// The cast drops any fraction, so a price of 6.9 is sent as 6.
		dict["price"] = (int)order.Purchase.Product.ProductPrice;
		dict["appuserid"] = order.Purchase.UserID;
		// A null notify URL becomes an empty string, so the notifyurl key is always present.
		dict["notifyurl"] = (order.NotifyURL == null) ? string.Empty : order.NotifyURL;		
		string json = Json.Serialize (dict);
		PluginUtils.SafeCall (pay, "pay", json);
	}

}
}
