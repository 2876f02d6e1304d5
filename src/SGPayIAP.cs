/*
 * An Android payment back end. Orders go through IAPOrderRequest with this component as coroutine
 * host and callback, and a confirmed order is handed to the Java handler.
 */
using UnityEngine;
using CalneTia;


public class SGPayIAP : AndroidPayIAP
{
	static SGPayIAP sInstance;
	public static SGPayIAP Instance
	{
		get { return sInstance;}
	}
	
	void Awake()
	{
		// The most recently awakened instance becomes Instance.
		sInstance = this;
	}
	
	protected override void OnInit (string name, string info)
	{
	}
	
	protected override void RequestOrder (PurchaseInfo purchase)
	{
		Debuger.Log("SGPay RequestOrder");
		IAPOrderRequest curr = new IAPOrderRequest(purchase, this, this);
		curr.Request();
	}
	
	protected override void ConfirmPay (OrderInfo order)
	{
		Debuger.Log("SGPay ConfirmPay");
		AndroidJavaObject pay = PluginUtils.UnityActivity.Get<AndroidJavaObject>("sgHandler");
		// Totals are per-unit values times count: price 6, Num 60 and count 2 send 12 and 120.
		float realpaymentprice = order.Purchase.Product.ProductPrice * order.Purchase.Count;
        int realgoldnum = order.Purchase.Product.Num * order.Purchase.Count;
		pay.Call("Unity_Pay", order.Purchase.Product.ProductID, 
		         order.OrderID,
		         realpaymentprice,
                 realgoldnum,
                 order.Purchase.Count,
                 order.Purchase.Product.Payfor,
                 order.NotifyURL);
	}
}
