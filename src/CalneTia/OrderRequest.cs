/*
 * Sends an order request to the payment server. IAPOrderRequest posts a purchase as a form to its
 * PayURL on a coroutine hosted by the given MonoBehaviour. It then reports to an
 * IOrderRequestEvent: RequestOK with a new OrderInfo, or RequestFail with a message.
 */
using UnityEngine;
using System.Collections;
using CalneTia.MiniJSON;
using System.Collections.Generic;


namespace CalneTia
{
	public interface IOrderRequestEvent
	{
		void RequestOK(OrderInfo order);
		void RequestFail(string msg);
	}

	public class IAPOrderRequest
	{
		IOrderRequestEvent mCallback;
		MonoBehaviour mBehaviour;
		PurchaseInfo mPurchase;
		private string mVersionFlag;
		
		public IAPOrderRequest(PurchaseInfo purchase, MonoBehaviour behaviour, IOrderRequestEvent callback,string versionFlag = null)
		{
			mPurchase = purchase;
			mBehaviour = behaviour;
			mCallback = callback;
			mVersionFlag = versionFlag;
		}
		
		public void Request()
		{
			mBehaviour.StartCoroutine(RequestOrder());
		}
		
		IEnumerator RequestOrder()
		{
			// With no purchase there is no request and no callback at all.
			if(mPurchase == null)
				yield break;
			
			WWWForm param = new WWWForm();
			param.AddField("GameID", mPurchase.GameID);
			param.AddField("ZoneID", mPurchase.ZoneID);
			param.AddField("GameAccount", mPurchase.UserAccountName);
			param.AddField("GoodsID", mPurchase.Product.ProductID);
			param.AddField("BuyerIdForFinance", string.Empty);
			param.AddField("BuyNum", mPurchase.Count.ToString());
			param.AddField("Price", mPurchase.Product.ProductPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// The total is price times count, so 6 and 3 give "18"; both price fields use
			// invariant culture.
			param.AddField("TotalFee", (mPurchase.Product.ProductPrice * mPurchase.Count).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if(!string.IsNullOrEmpty(mVersionFlag))
				param.AddField ("VerFlag",mVersionFlag);
			WWW requestOrder = new WWW(mPurchase.PayURL, param);
			
			float timeout = 5;//订单请求超过5秒就断开连接
			// Checked once per frame, with the five seconds counted down by frame deltaTime.
			while(!requestOrder.isDone)
			{
				timeout -= Time.deltaTime;
				if(timeout <= 0)
				{
					if(mCallback != null)
						mCallback.RequestFail("交易请求超时");
					yield break;
				}
				yield return null;
			}
			if(requestOrder.error != null)
			{
				if(mCallback != null)
					mCallback.RequestFail(requestOrder.error);
				yield break;
			}
			
			string response = WWW.UnEscapeURL(requestOrder.text);
			Debuger.Log("response : " + response);
			
			ResolveResult(response);
		}
		
		void ResolveResult(string response)
		{
			// An empty body ends the request with neither callback called.
			if(string.IsNullOrEmpty(response))
				return;
			
			try 
			{ 
				// A body that is not a JSON object, a missing key or a non-string value throws,
				// and the catch below turns it into RequestFail.
				Dictionary<string, object> orderResult = Json.Deserialize(response) as Dictionary<string, object>; 
				string result = (string)orderResult["Result"];
				// Only the string "1" counts as success; any other Result is a failure carrying
				// the server's ErrMsg.
				if(result.Equals("1"))
				{
					OrderInfo order = new OrderInfo();
					// The order holds a copy of the purchase, so later changes to the caller's
					// PurchaseInfo do not alter it.
					order.Purchase = mPurchase.CopyData();
					order.OrderID = (string)orderResult["OrderID"];
					if(orderResult.ContainsKey("NotifyUrl"))
						order.NotifyURL = (string)orderResult["NotifyUrl"];
					if(mCallback != null)
						mCallback.RequestOK(order);

				}
				else
				{
					Debuger.Log("request order failed : " + orderResult["ErrMsg"]);
					if(mCallback != null)
						mCallback.RequestFail((string)orderResult["ErrMsg"]);
				}
			} 
			catch (System.Exception ex) 
			{ 
				Debuger.Log("ResolveResult Exception : " + ex.Message);
				if(mCallback != null)
					mCallback.RequestFail("resolve order response info occur error : " + ex.Message);
			}
		}
		
	}
}
