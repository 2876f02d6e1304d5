/*
 * Sets up an Android payment plugin from partner, seller and key settings. Start serializes them
 * for the inherited Init, and OnInit builds the Java plugin on Android only. RequestOrder starts
 * an IAPOrderRequest with "2" as its last argument, and ConfirmPay sends the order to the plugin
 * as JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using CalneTia;

namespace CalneTia
{
public class AliPayIAP : AndroidPayIAP
{
	private static AliPayIAP sInstance;
	
	public static  AliPayIAP Instance
	{
		get { return AliPayIAP.sInstance; }
	}
	
	void Awake()
	{
		sInstance = this;
	}

	void Start()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict["AlipayPartner"] = "YOUR_ALIPAY_PARTNER_ID";
		dict["AlipaySeller"] = "YOUR_ALIPAY_SELLER_ID";
		dict["AlipayRsaPrivate"] = "YOUR_ALIPAY_RSA_PRIVATE_KEY";
		dict["AlipayPublic"] = "YOUR_ALIPAY_PUBLIC_KEY";
		
		string json = MiniJSON.Json.Serialize(dict);
		Init(this.name, json);
	}

	protected override void OnInit (string name, string json)
	{		
		if (Application.platform == RuntimePlatform.Android) {
			pay = new AndroidJavaObject ("com.solrotor.plugin.IAPAliPay", new object[] {
				PluginUtils.UnityActivity
			});
			PluginUtils.SafeCall (pay, "init", name, json);
		}
	}

	protected override void RequestOrder (PurchaseInfo purchase)
	{
		IAPOrderRequest request = new IAPOrderRequest (purchase, this, this, "2");
		request.Request ();
	}

	protected override void ConfirmPay (OrderInfo order)
	{
		Dictionary<string, string> dict = new Dictionary<string, string> ();
		// Invariant culture keeps a dot as the decimal separator, so 6.5 is sent as "6.5" even on
		// locales that write "6,5".
		dict["productPrice"] = order.Purchase.Product.ProductPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
		dict["productID"] = order.Purchase.Product.ProductID;
		dict["orderID"] = order.OrderID;
		// No empty-string substitution is made here, so a null notify URL goes into the JSON as it
		// is.
		dict["notifyUrl"] = order.NotifyURL;

		string json = MiniJSON.Json.Serialize(dict);
		PluginUtils.SafeCall (pay, "pay", json);
	}

}
}
