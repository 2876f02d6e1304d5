/*
 * Default WeChat result handler. A successful share shows a success window and reports the photo
 * share to the server. A failed share shows either a not-installed message or a generic failure,
 * depending on the reason text. Invite results are logged, and only invite success and the
 * not-installed invite failure are shown to the player.
 */
using UnityEngine;

public class WeiXinShareResult : CalneTia.IShareResult
{
    public void OnShareSuccess()
    {
        Debuger.Log("WeiXin Share success");
        UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SHARE_PIC_SUCCESS, true);
        NetControl.instance.netbase.SharePhoto();
    }

    public void OnShareFail(string reason)
    {
        Debuger.Log("WeiXin Share Failed, Reason : " + reason);
        // A case-sensitive substring test on the plugin's reason text decides which message is
        // shown.
        if (reason.Contains("weixin app is not installed"))
        {
            UIHouse.instance.ExceptionWindowShow(DogsGameDefines.WEIXIN_APP_IS_NOT_INSTALLED, true);
        }
        else
        {
            UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SHARE_PIC_FAIL, true);
        }
    }

    public void OnShareCancel()
    {
        Debuger.Log("WeiXin Share cancel");
    }

    public void OnInviteSuccess()
    {
        Debuger.Log("WeiXin Invite Success");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SEND_NOTE_SUCCESS, true);
        }
    }

    public void OnInviteFail(string reason)
    {
        Debuger.Log("WeiXin Invite Failed, Reason : " + reason);
        if (reason.Contains("weixin app is not installed"))
        {
            UIHouse.instance.ExceptionWindowShow(DogsGameDefines.WEIXIN_APP_IS_NOT_INSTALLED, true);
        }
    }

    public void OnInviteCancel()
    {
        Debuger.Log("WeiXin invite cancel");
    }
}
