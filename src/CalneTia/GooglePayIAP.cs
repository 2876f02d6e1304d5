/*
 * Configures an Android payment plugin with a public key and a verify URL, then drives purchases
 * through it. OnInit turns on the plugin's debug mode before init, and RequestOrder starts an
 * IAPOrderRequest. ConfirmPay sends game, zone, user, product, quantity and total fee as JSON, and
 * ProcessMissedOrder asks the plugin to handle earlier orders.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CalneTia;
using CalneTia.MiniJSON;

namespace CalneTia
{
public sealed class GooglePayIAP : AndroidPayIAP
{
	private static GooglePayIAP sInstance;
	
	public static  GooglePayIAP Instance
	{
		get { return GooglePayIAP.sInstance; }
	}
	
	void Awake()
	{
		sInstance = this;
	}

	void Start()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict["GooglePayPublicKey"] = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		dict["GooglePayVerifyUrl"] = DogsGameDefines.GOOGLE_PAY_VERIFY_URL();
		
		string json = Json.Serialize(dict);
		Init(this.name, json);
	}
	

	protected override void OnInit (string name, string json)
	{		
		if (Application.platform == RuntimePlatform.Android) {
			pay = new AndroidJavaObject ("com.solrotor.plugin.IAPGooglePay", new object[] {
				PluginUtils.UnityActivity
			});
			PluginUtils.SafeCall (pay, "setDebugMode", true); //调试模式
			PluginUtils.SafeCall (pay, "init", name, json);
		}
	}
	
	protected override void RequestOrder (PurchaseInfo purchase)
	{
		IAPOrderRequest request = new IAPOrderRequest (purchase, this, this, null);
		request.Request ();
	}

	public void ProcessMissedOrder()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// The verify URL is set again first, so the plugin has the current value from
			// DogsGameDefines before it processes missed orders.
			PluginUtils.SafeCall (pay, "setVerifyURL", DogsGameDefines.GOOGLE_PAY_VERIFY_URL());
			PluginUtils.SafeCall(pay, "processMissedOrder");
		}
	}

	protected override void ConfirmPay (OrderInfo order)
	{
		Dictionary<string, string> dict = new Dictionary<string, string> ();
		dict["GameID"] = order.Purchase.GameID;
		dict["ZoneID"] = order.Purchase.ZoneID;
		dict["GameAccount"] = order.Purchase.UserAccountName;
		dict["GameUserID"] = order.Purchase.UserID;
		dict["GoodsID"] = order.Purchase.Product.ProductID;
		dict["BuyerIdForFinance"] = string.Empty;
		dict["BuyNum"] = order.Purchase.Count.ToString();
		// The total is unit price times count, so 2.5 × 4 gives "10", formatted with invariant
		// culture.
		dict["TotalFee"] = (order.Purchase.Product.ProductPrice * order.Purchase.Count).ToString(System.Globalization.CultureInfo.InvariantCulture);
		dict["OrderID"] = order.OrderID;
		// A null or empty notify URL leaves the key out instead of sending it blank.
		if(!string.IsNullOrEmpty(order.NotifyURL))
		{
			dict["NotifyURL"] = order.NotifyURL;
		}
		
		string json = Json.Serialize (dict);
		PluginUtils.SafeCall (pay, "pay", json);
	}

}
}
