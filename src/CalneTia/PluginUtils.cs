using System.Collections.Generic;
using UnityEngine;

namespace CalneTia
{
	/// <summary>
	/// The way to the Android side: the player activity, safe calls on plugin objects, JSON for
	/// their settings and the analytics events.
	/// </summary>
	public static class PluginUtils
	{
		private static AndroidJavaObject mActivity;

		/// <summary>
		/// The player's current activity (it carries the "sgHandler" field).
		/// </summary>
		public static AndroidJavaObject UnityActivity
		{
			get
			{
				if (mActivity == null)
				{
					using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
						mActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
					}
				}
				return mActivity;
			}
		}

		/// <summary>
		/// Calls the method when there is an object (there is none off Android); a failure is logged.
		/// </summary>
		public static void SafeCall(AndroidJavaObject obj, string method, params object[] args)
		{
			if (obj == null)
			{
				return;
			}
			try
			{
				obj.Call(method, args);
			}
			catch (System.Exception e)
			{
				Debuger.LogError(method + ": " + e.Message);
			}
		}

		public static string DictToJson(Dictionary<string, string> dict)
		{
			return MiniJSON.Json.Serialize(dict);
		}

		/// <summary>
		/// Counts an analytics event on Android.
		/// </summary>
		public static void UMengCountEvent(string eventId)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				UnityActivity.Call("UMengCountEvent", eventId);
			}
		}
	}
}
