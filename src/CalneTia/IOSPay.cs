/*
 * Bridges purchases to native iOS code linked into the app through DllImport("__Internal"). Pay
 * marks a purchase as in progress, raises StartPayEvent and calls the native pay function.
 * OnPaySuccess, OnPayFail and OnPayCancel take one string each; each clears that mark and raises
 * its matching static event. A new Pay is therefore accepted only after one of these three has
 * run.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using CalneTia;

namespace CalneTia
{
public class IOSPay : MonoBehaviour, IAPInterface 
{
	private static IOSPay mInstance;
	
	public static  IOSPay Instance
	{
		get
		{
			// A missing instance is only logged, and callers still get null.
			if (IOSPay.mInstance == null)
			{
				Debuger.LogError("The script IosPay is not init!");
			}
			return IOSPay.mInstance;
		}
	}
	
	void Awake()
	{
		mInstance = this;
	}

	void  Start()
	{
		Init(this.name, string.Empty);
	}
	
	[DllImport("__Internal")]
	private static extern void _iosPayInit(string gameObjectName, string info);
	
	[DllImport("__Internal")]
	private static extern void _payForProduct(string productId);

	[DllImport("__Internal")]
	private static extern void _processMissedOrder();
	
	[DllImport("__Internal")]
	private static extern void _validateOrderOK(string productId);
	
	
	public void Init(string name, string info)
	{		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_iosPayInit(name, info);
		}
	}
	
	/// <summary>
	/// This flag blocks a second Pay while one is pending. Only the three result callbacks reset
	/// it.
	/// </summary>
	protected bool isPaying = false;
	
	

	public void Pay(PurchaseInfo info)
	{
		// A null purchase is ignored without raising any event.
		if (isPaying || info == null)
		{
			return;
		}
		isPaying = true;
		
		if (StartPayEvent != null)
		{
			StartPayEvent();
		}
		
		_payForProduct(info.Product.ProductID);
	}

	public void ProcessMissedOrder()
	{
		_processMissedOrder();
	}
	
	public void OnPayCancel(string msg)
	{
		isPaying = false;
		
		if (PayCancelEvent != null)
		{
			PayCancelEvent();
		}
	}
 
	public void OnPayFail(string reason)
	{
		isPaying = false;
		
		if (PayFailEvent != null)
		{
			PayFailEvent(reason);
		}
	}
	
	public void OnPaySuccess(string msg)
	{
		isPaying = false;
		
		if (PaySuccessEvent != null)
		{
			PaySuccessEvent(msg);
		}
	}
	
	public void ValidateOrderOK(string productId, string receiptdata)
	{
		// The native side is told first, and only then does ValidateOrderOKEvent fire.
		_validateOrderOK(productId);
		
		if (ValidateOrderOKEvent != null)
		{
			ValidateOrderOKEvent();
		}
	}



	/// <summary>
	/// These events are static, so handlers stay attached across instances until subscribers remove
	/// them.
	/// </summary>
	public static event Action StartPayEvent;
	public static event Action<string> PaySuccessEvent;
	public static event Action PayCancelEvent;
	public static event Action<string> PayFailEvent;
	public static event Action ValidateOrderOKEvent;
}
}
