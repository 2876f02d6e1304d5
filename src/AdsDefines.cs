using UnityEngine;

public enum AdsViewType
{
#if UNITY_EDITOR || !UNITY_IPHONE
	BANNER_ADS = 1,
	INTERSTITIAL_ADS = 3,
#else
	BANNER_ADS = 1,
	INTERSTITIAL_ADS = 3
#endif
}

public enum AdsResultCode
{
	kAdsReceived = 0,
	kAdsShown = 1,
	kAdsDismissed = 2,

	kPointsSpendSucceed = 3,
	kPointsSpendFailed = 4,

	kNetworkError = 5,
	kUnknownError = 6,
}

public enum AdsMode
{
	AdsAdmob = 0,
	AdsTapjoy = 1,
	AdsUnity = 2,
}

public struct AdsInfo  //广告信息
{
	public string AdsType;
	public string AdsSize;
}
