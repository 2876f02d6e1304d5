/*
 * The shared purchase flow for Android payment back ends. Pay starts one purchase at a time, and
 * subclasses request an order and then confirm payment. The result methods clear isPaying and
 * raise the static events that listeners subscribe to.
 */
using UnityEngine;

namespace CalneTia
{
	public abstract class AndroidPayIAP : MonoBehaviour, IAPInterface, IOrderRequestEvent
	{
		/// <summary>
		/// These events are static, so subscribers hear results from every subclass instance alike.
		/// </summary>
		public static event System.Action PaySuccessEvent;
		public static event System.Action PayCancelEvent;
		public static event System.Action<string> PayFailEvent;
		public static event System.Action StartPayEvent;
		public static event System.Action RequestOrderOKEvent;
		public static event System.Action<string> RequestOrderFailEvent;

		/// <summary>
		/// Stays true from Pay until a cancel, failure, success or order-request failure. RequestOK
		/// leaves it set, so Pay ignores new purchases in the meantime.
		/// </summary>
		protected bool isPaying = false;
		protected AndroidJavaObject pay = null;

		protected abstract void OnInit(string name, string info);
		protected abstract void RequestOrder(PurchaseInfo purchase);
		protected abstract void ConfirmPay(OrderInfo order);


		public void Init(string name, string info)
		{
			OnInit(name, info);
		}

		public void Pay(PurchaseInfo purchase)
		{
			Debuger.Log(string.Format("isPaying: {0}; purchase: {1}", isPaying, purchase == null));
			if(isPaying || purchase == null)
				return;
			
			isPaying = true;
			
			if(StartPayEvent != null)
				StartPayEvent();
			
			RequestOrder(purchase);
		}

		public void RequestOK(OrderInfo order)
		{
			ConfirmPay(order);
		}
		
		public void RequestFail(string msg)
		{
			isPaying = false;
			if(RequestOrderFailEvent != null)
				RequestOrderFailEvent(msg);
		}
		
		public void OnPayCancel(string msg)
		{
			Debuger.Log("OnPayCancel: " + msg);
			
			isPaying = false;
			
			if(PayCancelEvent != null)
				PayCancelEvent();

			// A cancel also closes the connecting indicator on whichever of these UI screens
			// exists.
			if (UIHouse.instance != null)
			{
				UIHouse.instance.OPCloseConectingWaiting();
			}
	        if (UIKennel.instance != null)
	        {
	            UIKennel.instance.OPCloseConectingWaiting();
	        }

	    }
		
		public void OnPayFail(string reason)
		{
			isPaying = false;
			
			if(PayFailEvent != null)
				PayFailEvent(reason);
		}
		
		public void OnPaySuccess(string msg)
		{
			isPaying = false;
			
			if(PaySuccessEvent != null)
				PaySuccessEvent();
		}
	}
}
