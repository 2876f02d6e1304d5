using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// The iOS side: quitting and registering for local notifications.
/// </summary>
public static class VersionInterface
{
	[DllImport("__Internal")]
	private static extern void _exitGame();

	[DllImport("__Internal")]
	private static extern void _registerNotification();

	public static void Exit()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_exitGame();
		}
	}

	public static void RegisterNotification()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_registerNotification();
		}
	}
}

/// <summary>
/// The Android side: local notifications.
/// </summary>
public static class AndroidInterface
{
	/// <summary>
	/// Schedules the notification text under the key, the value seconds from now.
	/// </summary>
	public static void MakeNotification(string key, int value)
	{
		CalneTia.PluginUtils.SafeCall(CalneTia.PluginUtils.UnityActivity, "makeNotification", key, value);
	}
}

/// <summary>
/// The App Store purchase waiting for the game server: once the server has the product (or says it
/// already had it), the store transaction is finished.
/// </summary>
public class IosCharge : MonoBehaviour
{
	public static IosCharge instance;
	public string ProductID = string.Empty;
	public string Receipt = string.Empty;

	void Awake()
	{
		instance = this;
	}

	public void ProductRecvedAndUnloadedByServer()
	{
		CalneTia.IOSPay.Instance.ValidateOrderOK(ProductID, Receipt);
	}
}
