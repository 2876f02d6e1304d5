/*
 * Bridges the Weibo share plugin and the game scripts in the same way as the WeChat bridge. Awake
 * registers Instance, and Start builds a JSON config holding the app key and redirect URL, passes
 * it to the plugin's Init and installs WeiboShareResult. Share requests are forwarded only once
 * the plugin exists. ShareLink takes the link type as a plain integer.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeiboBehavior : MonoBehaviour
{
    private CalneTia.IShare mShare;
    private CalneTia.IShareResult mShareResult;
    private static WeiboBehavior sInstance;
    public static WeiboBehavior Instance
    {
        get { return sInstance; }
    }

    void Awake()
    { 
        sInstance = this;
    }

	void Start () 
    {
        
        // The config keys are collected in a dictionary, which PluginUtils turns into the JSON
        // string passed as Init's second argument.
        Dictionary<string, string> tWeiboConfigDict = new Dictionary<string, string>();
        tWeiboConfigDict["WeiboAppKey"] = "YOUR_WEIBO_APP_KEY";
        tWeiboConfigDict["WeiboRedirectUrl"] = "http://redirect.example/weibo";
        string tConfigJson = CalneTia.PluginUtils.DictToJson(tWeiboConfigDict);

        mShare = new CalneTia.WeiboAndroidShare();
        // This object's name is given to the plugin as the target for the callbacks in the sdk
        // region.
        mShare.Init(this.name, tConfigJson, CalneTia.PluginUtils.UnityActivity);
        mShareResult = new WeiboShareResult();
	}

    /// <summary>
    /// 分享文字
    /// </summary>
    /// <param name="text">Text.</param>
    public void ShareText(string text)
    {
        // Nothing is sent until Start has assigned mShare.
        if (mShare != null)
        {
            mShare.ShareText(text);
        }
    }

    public void ShareImage(string imagePath, string text)
    {
        if (mShare != null)
        {
            mShare.ShareImage(imagePath, text);
        }
    }
    /// <summary>
    /// 分享链接
    /// </summary>
    /// <param name="url"></param>
    /// <param name="title"></param>
    /// <param name="desc"></param>
    /// <param name="type"></param>
    public void ShareLink(string url, string title, string desc, int type)
    {
        if (mShare != null)
        {
            mShare.ShareLink(url, title, desc, type);
        }
    }

    /// <summary>
    /// 设置结果接口
    /// </summary>
    /// <param name="result">Result接口.</param>
    public void SetShareResult(CalneTia.IShareResult result)
    {
        // A null handler makes every callback below do nothing.
        mShareResult = result;
    }

    #region used by sdk
    public void OnShareSuccess(string msg)
    {
        // Only failure reasons reach the handler; the other message arguments are dropped.
        if (mShareResult != null)
        {
            mShareResult.OnShareSuccess();
        }
    }

    public void OnShareFail(string reason)
    {
        if (mShareResult != null)
        {
            mShareResult.OnShareFail(reason);
        }
    }

    public void OnShareCancel(string msg)
    {
        if (mShareResult != null)
        {
            mShareResult.OnShareCancel();
        }
    }

    public void OnInviteSuccess(string msg)
    {
        if (mShareResult != null)
        {
            mShareResult.OnInviteSuccess();
        }
    }

    public void OnInviteFail(string reason)
    {
        if (mShareResult != null)
        {
            mShareResult.OnInviteFail(reason);
        }
    }

    public void OnInviteCancel(string msg)
    {
        if(mShareResult != null)
        {
            mShareResult.OnInviteCancel();
        }
    }
    #endregion
}
