/////////////////////////////////////////////////////////////////////////////////////////////
//这是付费奖励礼包，单例,父类是BaseUIContent，Start函数实现初始化，Show和Hide函数是显示和隐藏
/////////////////////////////////////////////////////////////////////////////////////////////
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGiftPackage : BaseUIContent
{
    /// <summary>
    /// Filled lazily by the getter below from the object named GiftPackage; while no such object
    /// exists in the scene the getter keeps returning null and retries on the next call.
    /// </summary>
    private static UIGiftPackage sInstance = null;
    public static UIGiftPackage instance
    {
        get
        {
            if (sInstance == null)
            {
                // 尝试查找该实例
				GameObject obj = GameObject.Find("GiftPackage");
                
                if (obj != null)
                {
                    sInstance = obj.GetComponent<UIGiftPackage>();
                }
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Shelf that receives the converted activity list; its InviteNumInfo label is where
    /// SetInviteNum writes the count.
    /// </summary>
    public UIChargeGiftShelf InviteGiftShelf;
    /// <summary>
    /// 当前领取的礼包
    /// </summary>
    private UIInviteGiftItem CurGiftItem;
    /// <summary>
    /// Start is run first if the content has not started, and a fresh list request is queued on
    /// every show, so the list and invite count are reloaded each time the screen opens.
    /// </summary>
    public override void Show(object mood)
    {
        if (!IsStart)
        {
            Start();
        }

        base.Show(mood);
        MyRequestChecker.AddOneRequest(this.GetChargeGiftList);
    }

    public override void Hide(object mood)
    {
        base.Hide(mood);
    }
    /// <summary>
    /// 领取邀请礼包
    ///
    /// </summary>
    /// <param name="GiftItem"></param>
    public void TakeInvite(UIInviteGiftItem GiftItem)
    {
        if (GiftItem != null)
        {
            // Stored before the checks; TakeInviteGift later reads its InviteNum for the claim and
            // clears its CanTake flag on success.
            CurGiftItem = GiftItem;
            // Value 1 marks a collected gift; this check comes before the count check, so a
            // collected gift reports HasCollect even when the invite count is too low.
            if (CurGiftItem.ShowData.Value == 1)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.HasCollect);
                return;
            }

            // myinvitenum stays 0 until a list reply arrives, so before that any gift needing one
            // or more invites is refused; e.g. a gift needing 3 with a count of 2 shows
            // InviteLackNote.
            if (myinvitenum < GiftItem.ShowData.InviteNum)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.InviteLackNote);
                return;
            }
            MyRequestChecker.AddOneRequest(this.TakeInviteGift);
        }
    }

    /// <summary>
    /// The second-level window is closed even when no UIHouse is present; only then is the button
    /// passed to the house's invite action.
    /// </summary>
    public void InviteClick(UIButton btn)
    {
        UIL2TypeWindow.instance.L2WindowClose();
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OpInviteFun(btn);
        }
    }

    /// <summary>
    /// 取得可以充值就送 的好友邀请 礼包列表
    /// </summary>
    /// <param name="check"></param>
    /// <returns></returns>
    private IEnumerable<bool> GetChargeGiftList(MyRequestChecker check)
    {
        //发送查看注册送好友礼包
        NetControl.instance.netbase.GetActivityList(5);
        // Yielding false hands control back to the request checker until the server reply fills
        // check.ReData and AnswerNum.
        yield return false;
        if (check.ReData != null)
        {
            // The as cast gives null for a reply of another type, and SetLevelList then leaves the
            // shelf untouched, while the invite count is still applied.
            SetLevelList(check.ReData as protocol.PtCntActivityList);
            SetInviteNum(check.AnswerNum);
        }
        yield return true;
    }
    /// <summary>
    /// 领取可以充值就送 的好友邀请 礼包回应
    /// </summary>
    /// <param name="check"></param>
    /// <returns></returns>
    private IEnumerable<bool> TakeInviteGift(MyRequestChecker check)
    {
       // The claim is keyed by the gift's invite count, not by an id; on success only the local
       // CanTake flag changes, and no list request follows here.
       NetControl.instance.netbase.ClickReceiveInviteAward(CurGiftItem.ShowData.InviteNum);
       yield return false;
       if (check.IsSucess)
       {
           CurGiftItem.CanTake = false;
       }

       yield return true;
    }
    private void SetLevelList(protocol.PtCntActivityList activitylist)
    {
        if (activitylist != null)
        {
            List<protocol.PtCntActivityInfo> giftList = new List<protocol.PtCntActivityInfo>();
            foreach (var item in activitylist)
            {
                giftList.Add(item);
            }

            InviteGiftShelf.SetListData(giftList, 0);
            InviteGiftShelf.PullRefreshForOpen(null);
        }
    }
    private int myinvitenum = 0;
    private void SetInviteNum(int invitenum)
    {
        myinvitenum = invitenum;
        if (InviteGiftShelf.InviteNumInfo != null)
        {
            // The label is null until the shelf has built its first entry, so in that case the
            // count is only stored for TakeInvite.
            InviteGiftShelf.InviteNumInfo.Text = DogsGameDefines.AlreadyInviteGift + invitenum;
        }
    }
}
