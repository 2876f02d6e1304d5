using UnityEngine;

namespace CalneTia
{
	/// <summary>
	/// A share SDK on the native side; it answers the named GameObject with OnShareSuccess,
	/// OnShareFail, OnShareCancel, OnInviteSuccess, OnInviteFail or OnInviteCancel.
	/// </summary>
	public interface IShare
	{
		void Init(string callbackGameObjectName, string configJson, AndroidJavaObject activity);
		void ShareText(string text);
		void ShareImage(string imagePath, string text);
		void ShareLink(string url, string title, string desc, int sceneType);
	}

	/// <summary>
	/// What a share or an invite came to.
	/// </summary>
	public interface IShareResult
	{
		void OnShareSuccess();
		void OnShareFail(string reason);
		void OnShareCancel();
		void OnInviteSuccess();
		void OnInviteFail(string reason);
		void OnInviteCancel();
	}

	/// <summary>
	/// A share SDK reached through a Java plugin object, on Android only.
	/// </summary>
	public abstract class AndroidShare : IShare
	{
		protected AndroidJavaObject share;

		protected abstract string JavaClass { get; }

		public void Init(string callbackGameObjectName, string configJson, AndroidJavaObject activity)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				share = new AndroidJavaObject(JavaClass, activity);
				PluginUtils.SafeCall(share, "init", callbackGameObjectName, configJson);
			}
		}

		public void ShareText(string text)
		{
			PluginUtils.SafeCall(share, "shareText", text);
		}

		public void ShareImage(string imagePath, string text)
		{
			PluginUtils.SafeCall(share, "shareImage", imagePath, text);
		}

		public void ShareLink(string url, string title, string desc, int sceneType)
		{
			PluginUtils.SafeCall(share, "shareLink", url, title, desc, sceneType);
		}
	}

	public class WeiXinAndroidShare : AndroidShare
	{
		protected override string JavaClass { get { return "com.solrotor.plugin.WeiXinShare"; } }
	}

	public class WeiboAndroidShare : AndroidShare
	{
		protected override string JavaClass { get { return "com.solrotor.plugin.WeiboShare"; } }
	}

	/// <summary>
	/// A payment channel: set up with the GameObject that hears its answers, then asked to pay.
	/// </summary>
	public interface IAPInterface
	{
		void Init(string name, string info);
		void Pay(PurchaseInfo purchase);
	}
}

/// <summary>
/// Where a WeChat link goes: a chat, or the Moments timeline.
/// </summary>
public enum WXSceneType
{
	WXSceneSession = 0,
	WXSceneTimeline = 1
}
