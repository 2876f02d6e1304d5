/*
 * Bridges the WeChat share plugin and the game scripts. Awake registers the scene object as
 * Instance, and Start creates the Android share plugin with this object's name and installs
 * WeiXinShareResult as the default handler. Share requests are forwarded to the plugin. The
 * callbacks in the sdk region receive the plugin's outcomes and relay them to whichever
 * IShareResult is current.
 */
using UnityEngine;

/// <summary>
/// IShare与old scripts的桥梁
/// 
/// 告知微信SDK的某一畦要执行的动作后，
/// SDK再回调这里，这里再回调指定的回调接口
/// </summary>
public class WeiXinBehavior : MonoBehaviour
{ 
    private CalneTia.IShare mShare;
    private CalneTia.IShareResult mShareResult;
    private static WeiXinBehavior sInstance;
    public static WeiXinBehavior Instance
    {
        get { return sInstance; }
    }

    void Awake()
    {
        sInstance = this;
    }

	// Use this for initialization
	void Start () 
    {
        mShare = new CalneTia.WeiXinAndroidShare();
        // This object's name is handed to the plugin as the target for its result callbacks, and
        // the config string is left empty.
        mShare.Init(this.name, string.Empty, CalneTia.PluginUtils.UnityActivity);
        mShareResult = new WeiXinShareResult();
	}

    /// <summary>
    /// 分享文字
    /// </summary>
    /// <param name="text">Text.</param>
    public void ShareText(string text)
    {
        // Calls made before Start has created the plugin do nothing.
        if (mShare != null)
        {
            mShare.ShareText(text);
        }
    }

    /// <summary>
    /// 分享图片
    /// </summary>
    /// <param name="imagePath">Image path</param>
    /// <param name="text">Text</param>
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
    /// <param name="url">URL</param>
    /// <param name="title">Title</param>
    /// <param name="desc">Desc</param>
    /// <param name="type">WXSceneType.WXSceneSession好友列表 WXSceneType.WXSceneTimeline微信朋友圈</param>
    public void ShareLink(string url, string title, string desc, WXSceneType type)
    {
        if (mShare != null)
        {
            // The scene enum is passed to the plugin as its integer value.
            mShare.ShareLink(url, title, desc, (int)type);
        }
    }

    /// <summary>
    /// 设置结果接口
    /// </summary>
    /// <param name="result">Result接口.</param>
    public void SetShareResult(CalneTia.IShareResult result)
    {
        // Replaces the default handler; a null handler turns every callback below into a no-op.
        mShareResult = result;
    }

    #region used by sdk
    public void OnShareSuccess(string msg)
    {
        // The plugin's message argument is dropped on success and cancel; only failure reasons are
        // forwarded.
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
