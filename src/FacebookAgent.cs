/*
 * A singleton component that holds a pending share request. ShareText and ShareImage record the
 * content and set the state to INVITE or SHARE. OnLoggedIn acts on that state later, requesting
 * friends for INVITE or replaying the image share for SHARE. FileContent reads a file into bytes,
 * and InviteIds turns a friend list into ID strings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using CalneTia;
using CalneTia.MiniJSON;

public class FacebookAgent : MonoBehaviour
{
	private enum EState
	{
		UNKNOWN,
		INVITE,
		SHARE
	}

	private static FacebookAgent sInstance;
	
	private List<object> mFriends;
	private string[] mFriendIds;
	private List<object> mFriendsWhoNotInstalledApp;
	
	private string meQueryString = "me/friends?limit=50&installed=false";
	
	string mSharedText;
	string mSharedImagePath;
	byte[] mSharedImageDatas;
	bool mIsOperating;

	IShareResult mFBShareResult;
	
	/// <summary>
	/// While the state is UNKNOWN, OnLoggedIn does nothing.
	/// </summary>
	EState mState = EState.UNKNOWN;

	public static  FacebookAgent Instance
	{
		get { return FacebookAgent.sInstance; }
	}
	
	void Awake()
	{
		sInstance = this;
		mFBShareResult = new FBShareResult();
		FBInit();
	}

	void FBInit() {

	}

	public void Login()
	{
	}
	
	public void Logout()
	{
	}
	
	public void ShareText(string text)
	{
		mState = EState.INVITE;
		mSharedText = text;
	}
	
	public void ShareImage(string imagePath, string text)
	{
		mState = EState.SHARE;
		mSharedImagePath = imagePath;
		mSharedText = text;
	}

	public void ShareImage(byte[] datas, string text)
	{
		mState = EState.SHARE;
	}

	private byte[] FileContent(string fileName)
	{
		// The file is opened before the try, so a missing file throws to the caller. Only read
		// errors are logged and turned into null.
		FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
		try
		{
			byte[] content = new byte[stream.Length];
			stream.Read(content, 0, (int)stream.Length);
			return content;
		}
		catch(System.Exception e)
		{
			Debuger.LogError("Facebook Share Photo Occur Error:" + e.Message);
			return null;
		}
		finally
		{
			if(stream != null)
				stream.Close();
		}
	}
	
	
	//=======================[ Event handling]========================

	void OnLoggedIn()
	{
		switch(mState)
		{
		case EState.INVITE:
		{
			RequestAllFriendsInfo();
			break;
		}
		case EState.SHARE:
		{
			// A stored path takes precedence. Bytes are used only when no path is set and the
			// array is not empty.
			if(!string.IsNullOrEmpty(mSharedImagePath))
			{
				ShareImage(mSharedImagePath, mSharedText);
			}
			else if(mSharedImageDatas != null && mSharedImageDatas.Length > 0)
			{
				ShareImage(mSharedImageDatas, mSharedText);
			}
			break;
		}
		}
	}
	
	void RequestAllFriendsInfo()
	{
	}

	void InitCallback ()
	{
		Debuger.Log("InitCallback");
		enabled = true; // "enabled" is a property inherited from MonoBehaviour
	}
	
	void OnHideUnity (bool isGameShown)
	{
		Debuger.Log("OnHideUnity");
		// Showing the game always sets timeScale back to 1, which replaces any other speed set
		// elsewhere.
		if (!isGameShown) {
			// pause the game - we will need to hide
			Time.timeScale = 0;
		} 
		else {
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}
	
	void Invite()
	{
		Debuger.Log("Invite");
	}

	string[] InviteIds(List<object> friends)
	{
		var ids = new List<string>();
		
		foreach(object eachFriend in friends)
		{
			// Each element must be a dictionary with a string "id", or the lookup throws. For
			// example, entries with ids "a" and "b" give ["a","b"] in list order.
			var eachDict = eachFriend as Dictionary<string, object>;
			var idStr = (string)eachDict["id"];
			
			ids.Add( idStr );
		}
		
		return ids.ToArray();
	}
	
}
