/*
 * Default Weibo result handler. Share success shows a window and reports the photo share to the
 * server, share failure shows a generic failure window, and invite success shows a window. The
 * remaining results are only logged, and failure reasons are never inspected.
 */
using UnityEngine;

public class WeiboShareResult : CalneTia.IShareResult
{
    public void OnShareSuccess()
    {
        Debuger.Log("Weibo Share success");
        UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SHARE_PIC_SUCCESS, true);
        NetControl.instance.netbase.SharePhoto();
    }

    public void OnShareFail(string reason)
    {
        Debuger.Log("Weibo Share Failed, Reason : " + reason);
        UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SHARE_PIC_FAIL, true);
    }

    public void OnShareCancel()
    {
        Debuger.Log("Weibo Share Cancel");
    }

    public void OnInviteSuccess()
    {
        Debuger.Log("Weibo Invite success");
        UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SEND_NOTE_SUCCESS, true);
    }

    public void OnInviteFail(string reason)
    {
        Debuger.Log("Weibo Invite Failed, Reason: " + reason);
    }

    public void OnInviteCancel()
    {
        Debuger.Log("Weibo Invite Cancel");
    }
}
