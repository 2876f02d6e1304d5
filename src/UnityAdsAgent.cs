/*
 * Wraps Unity Ads video display and reward handling. The calls must come in order: construct the
 * agent first to initialize the SDK, then call Inity_UnityAds to build the show options with
 * HandleShowResult as callback, then ShowAds. A finished view grants the reward through AdsManager
 * and clears CanClick_UnityAds, which stores the time of that change.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsAgent 
{
	public const int UNITYADS_TIME_LIMIT = 3;
	ShowOptions options;
	string unityAdsID;
	
	/// <summary>
	/// If Unity Ads is already initialized, the constructor returns early, after setting unityAdsID
	/// that ShowAds initializes again with.
	/// </summary>
	public UnityAdsAgent () {
		unityAdsID = string.Empty;
		unityAdsID = "YOUR_UNITY_ADS_GAME_ID";
		if (Advertisement.isInitialized == true) {
			return;
		}
		
		// Outside the editors an empty ID is only logged, and Initialize still runs.
		if (Application.platform != RuntimePlatform.OSXEditor && 
			Application.platform != RuntimePlatform.WindowsEditor &&
			string.IsNullOrEmpty (unityAdsID)) {
			UnityEngine.Debug.LogError ("the unityID can not be empty!");
		}
		Advertisement.Initialize (unityAdsID);
	}
	
	bool canClick_UnityAds = false;

	public bool CanClick_UnityAds {
		get {
			return canClick_UnityAds;
		}
		set {
			canClick_UnityAds = value;
			// Only clearing the flag records the current local time. Setting it to true leaves the
			// stored time unchanged.
			if (!value) {
				PrefsManager.Instance.SetPlayerPrefsInString (PrefsManager.EPrefs.UnityAdsClickTime,
						System.DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
			}
		}
	}
	
	public void Inity_UnityAds () {
		options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		CanClick_UnityAds = true;
	}
	
	public void ShowAds ()
	{
		if (Application.platform == RuntimePlatform.Android || 
			Application.platform == RuntimePlatform.IPhonePlayer) {
			
			if (Advertisement.IsReady ()) {
				Advertisement.Show (null, options);
				
			} else { 
				// When no ad is ready, AdsManager is told to fall back and Initialize runs again,
				// so a later ShowAds may find an ad.
				AdsManager.Instance.NOAds();//如果没广告就显示其他
				Advertisement.Initialize (unityAdsID);
			}
		}
	}

	//获得奖励的地方
	public void ShowOver () {
		AdsManager.Instance.WatchADOK (EChannelType.Unity.ToString());
		CanClick_UnityAds = false;
	}
	
	void HandleShowResult (ShowResult result) {
		switch (result) {
			
		case ShowResult.Failed:
			AdsManager.Instance.RequestFailure();
			break;
			
		case ShowResult.Finished:
			ShowOver();
			break;
			
		case ShowResult.Skipped:
			AdsManager.Instance.QuitMidWay();
			break;
		}
	}
	
}
