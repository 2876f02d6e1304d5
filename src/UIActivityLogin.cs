/*
 * Shows the continuous-login rewards and lets the player claim them. Show queues
 * GetContinuousLoginList, and its reply is kept in two statics: the reward list and the player's
 * login-day count, which UIContinunousLoginItem reads when it lays out its buttons. A click on an
 * item comes back through TakeInvite, which checks the item and then queues TakeInviteGift.
 * TakeInviteGift claims the reward and fetches the list again through the same refresh steps. The
 * list entries, the shelf and the red point in newGameMain are updated only when reply data is
 * present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class UIActivityLogin : BaseUIContent {
    public UIContinunousLoginShelf InviteGiftShelf ;
    public UIScrollList InviteGiftScroller ;
    UIContinunousLoginItem CurGiftItem ;
    public static PtLoginValueList ContinuousLoginList;
    public static int MyContinuousLoginNum;
    public int myinvitenum = 0;

    private static UIActivityLogin sInstance = null;
    /// <summary>
    /// Looked up by object name only while the cache is empty. It stays null while no object named
    /// "ActivityLogin" exists, so callers test for null.
    /// </summary>
    public static UIActivityLogin instance
    {
        get
        {
            if (sInstance == null)
            {
                GameObject obj = GameObject.Find("ActivityLogin");
                if (obj != null)
                {
                    sInstance = obj.GetComponent<UIActivityLogin>();
                }
            }
            return sInstance;
        }
    }

    public override void Show(object mood)
    {
        // Runs Start directly if it has not run yet, so the shelf is set up before the first Show.
        if (!IsStart)
        {
            Start();
        }
        base.Show(mood);

        MyRequestChecker.AddOneRequest(GetContinuousLoginList);
    }

    public override void Hide(object mood)
    {
        base.Hide(mood);
    }

    public void TakeInvite(UIContinunousLoginItem GiftItem)
    {
        if (GiftItem != null)
        {
            CurGiftItem = GiftItem;
            // Value 1 marks a reward already collected. Example: an item needing 5 days while
            // myinvitenum is 3 fails the next check and shows the login-days-lacking message.
            if (CurGiftItem.ShowData.Value == 1)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.HasCollect);
                return;
            }

            if (myinvitenum < GiftItem.ShowData.ContinuousLoginNum)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.LoginDayLack);
                return;
            }

            MyRequestChecker.AddOneRequest(TakeInviteGift);
        }
    }


    IEnumerable<bool> GetContinuousLoginList(MyRequestChecker check)
    {
        newGameMain.instance.m_GetContinuousLoginListFlag = 0;
        NetControl.instance.netbase.GetContinuousLoginNum();
        yield return false;
        if (check.ReData != null)
        {
            ContinuousLoginList = check.ReData as PtLoginValueList;
            MyContinuousLoginNum = check.AnswerNum;
            // The static count is assigned before SetLevelList fills the shelf, so each item
            // compares against the new value in ShowInfo.
            SetLevelList(ContinuousLoginList);
            SetContinuousLoginNum(MyContinuousLoginNum);
            newGameMain.instance.ActivityRedPoint();
        }

        yield return true;
    }

    IEnumerable<bool> TakeInviteGift(MyRequestChecker check)
    {
        NetControl.instance.netbase.GetContinuousLoginAward(CurGiftItem.ShowData.ContinuousLoginNum);
        // The claim request is followed by two suspending yields before the list is fetched again.
        yield return false;
		yield return false;
		
		newGameMain.instance.m_GetContinuousLoginListFlag = 0;
        NetControl.instance.netbase.GetContinuousLoginNum();
        yield return false;
        if (check.ReData != null)
        {
            ContinuousLoginList = check.ReData as PtLoginValueList;
            MyContinuousLoginNum = check.AnswerNum;
            SetLevelList(ContinuousLoginList);
            SetContinuousLoginNum(MyContinuousLoginNum);
            newGameMain.instance.ActivityRedPoint();

        }

        yield return true;
    }

    /// <summary>
    /// A null list leaves the shelf as it was. Otherwise the entries are copied into a List in
    /// order, handed to the shelf, and the scroller camera is refreshed.
    /// </summary>
    void SetLevelList(PtLoginValueList awardlist)
    {
        if (awardlist != null)
        {
            List<PtLoginValueInfo> LevelGiftlist = new List<PtLoginValueInfo>();
            foreach (PtLoginValueInfo info in awardlist)
            {
                LevelGiftlist.Add(info);
            }
            InviteGiftShelf.SetListData(LevelGiftlist, 0);
            InviteGiftShelf.PullRefreshForOpen(null);
            InviteGiftScroller.UpdateCamera();
        }
    }

    public void InviteClick(UIButton btn)
    {
        // The second-level window is closed before the button is passed on, and that happens even
        // when UIHouse is absent.
        UIL2TypeWindow.instance.L2WindowClose();
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OpInviteFun(btn);
        }
    }

    void SetContinuousLoginNum(int invitenum)
    {
        // myinvitenum is the count that TakeInvite checks against each item's required days. The
        // label is the prefix text followed by the number, for example the prefix then "7".
        myinvitenum = invitenum;
        if (InviteGiftShelf.InviteNumInfo != null)
        {
            InviteGiftShelf.InviteNumInfo.Text = DogsGameDefines.AlreadyLoginNum + invitenum;
        }
    }
}
