using CalneTia;
using protocol;
using UnityEngine;

/// <summary>
/// The platform's plug-ins in one kept object, whose name the native side answers: the payment
/// channel (StoreKit on iOS, the SG handler on Android) and the banner ads.
/// </summary>
public class PluginAgent : MonoBehaviour
{
	/// <summary>The game as the login and order servers know it (NetControl's CntType).</summary>
	private const string GameID = "SGDogTAPTAP";
	private static PluginAgent sInstance;
	private IAPInterface mPay;

	public static PluginAgent Instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject agent = new GameObject("PluginAgent");
				DontDestroyOnLoad(agent);
				sInstance = agent.AddComponent<PluginAgent>();
			}
			return sInstance;
		}
	}

	/// <summary>
	/// Adds the platform's payment channel once; an order the server refuses, or the store does not
	/// pay, is told to the player.
	/// </summary>
	public void Init()
	{
		if (mPay != null)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			mPay = gameObject.AddComponent<IOSPay>();
		}
		else
		{
			mPay = gameObject.AddComponent<SGPayIAP>();
			AndroidPayIAP.RequestOrderFailEvent += (msg) => newGameMain.instance.TransactionFailed("RequestOderFailed");
			AndroidPayIAP.PayFailEvent += (reason) => newGameMain.instance.TransactionFailed("RequestOderFailed");
		}
	}

	/// <summary>
	/// Hands one pack of the shop to the payment channel, with the order server of NetSettings.
	/// </summary>
	public void GoPay(DiamondInfoConfig.DiamondInfo info)
	{
		Init();
		ProductInfo product = new ProductInfo(info.ProductID, info.Price, info.ItemName, info.GoodsDesc, info.Num, (int)info.Type);
		PtCntUserInfo account = GameData.instance.AccountInfo;
		string zone = ChooseServerItem.CurChooseServerItem != null ? ChooseServerItem.CurChooseServerItem.Server : string.Empty;
		mPay.Pay(new PurchaseInfo(product, 1, account.UserID.ToString(), account.LoginName, GameID, zone, DogsGameDefines.GAME_ORDER_REQUEST_URL()));
	}

	public void ShowBannerAds()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			PluginUtils.SafeCall(PluginUtils.UnityActivity, "showAds", (int)AdsViewType.BANNER_ADS);
		}
	}

	public void HideBannerAds()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			PluginUtils.SafeCall(PluginUtils.UnityActivity, "hideAds", (int)AdsViewType.BANNER_ADS);
		}
	}
}
