/*
 * Invite-reward screen: UIInvitePeng requests the invite list and the player's invite count,
 * stores both in static fields and feeds the list to UIInviteGiftShelf, whose rows are
 * UIInviteGiftItem. Each row sets its button layout from the static count, and a row click goes
 * back to UIInvitePeng.TakeInvite, which checks the row and queues the claim. After a claim the
 * whole list is requested again, so rows are rebuilt from the server reply instead of being
 * patched. The shelf's first entry holds a note, an invite button bound to InviteClick by name,
 * and the label that receives the count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIInviteGiftItem : BaseMyListDateItem<protocol.PtInviteValueInfo>
{
	public SpriteText LevelRequsestShowText;
    public SpriteText RewardShowText;

	public SpriteText NeedLevel;
	public SpriteText RewardText;

    public SpriteText RewardBtnShowText;

    public UIStateToggleBtn GiftBtn;
    public UIButton UICollectBtn;
    public UIButton UIunCollectBtn;


    public bool CanTake;
	public override void ShowInfo (protocol.PtInviteValueInfo info)
	{
		base.ShowInfo (info);
        // Award name followed by the amount; e.g. a goods number of 5 gives the name then X 5.
        RewardText.Text = DataAnalysis.GetAwardName(info.GoodsID) + " X " + info.GoodsNum;
	    RewardShowText.Text= DogsGameDefines.RewardContextValue;

        RewardBtnShowText.Text = DogsGameDefines.CollectShowText;


		LevelRequsestShowText.Text = DogsGameDefines.NeedInviteNum;
		NeedLevel.Text = info.InviteNum.ToString();
        // Value 0 means not yet collected; any other value is treated as collected.
        CanTake = info.Value == 0;
        if (CanTake)
        {
            RewardBtnShowText.Text = DogsGameDefines.CollectShowText;
            // Compares with the static count UIInvitePeng sets before rebuilding the list; e.g. a
            // row needing 3 invites with a count of 5 shows the collect button. Buttons are hidden
            // by moving them out to x 10000, not by disabling them.
            if (info.InviteNum <= UIInvitePeng.MyInviteNum)
            {

                UICollectBtn.gameObject.transform.localPosition = new Vector3(277, -1, -1);
                UIunCollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
            }

            else
            {

                UICollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
                UIunCollectBtn.gameObject.transform.localPosition = new Vector3(277, -1, -1);
            }
        }

        else
        {
            // Collected rows move both buttons out to x 10000, leaving only the CollectOk text.
            RewardBtnShowText.Text = DogsGameDefines.CollectOk;
            UICollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
            UIunCollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
        }
      
	}

	/// <summary>
	/// Does nothing while no InvitePeng object can be found.
	/// </summary>
	public void OnClick(UIButton btn)
	{
		if (UIInvitePeng.instance != null)
		{
			UIInvitePeng.instance.TakeInvite(this);
		}
	}
}

public class UIInviteGiftShelf : FisrtNoteShelf<UIInviteGiftItem,protocol.PtInviteValueInfo>
{
	public SpriteText InviteNumInfo;
	/// <summary>
	/// Children of the first entry are found by name, so renaming NoteText, InviteBtn or InviteText
	/// breaks this; InviteNumInfo stays null until this has run.
	/// </summary>
	protected override void AddFirstExtraAction ()
	{
		base.AddFirstExtraAction ();
	    FirstObj.transform.FindChild("NoteText").GetComponent<SpriteText>().Text = DogsGameDefines.InviteGiftNote;
        UIButton btn = FirstObj.transform.FindChild("InviteBtn").GetComponent<UIButton>();
        InviteNumInfo = FirstObj.transform.FindChild("InviteText").GetComponent<SpriteText>();
	    // The button calls InviteClick on UIInvitePeng.instance by method name, so renaming that
	    // method breaks the click.
	    btn.scriptWithMethodToInvoke = UIInvitePeng.instance ;
        btn.methodToInvoke = "InviteClick";
        btn.Text = DogsGameDefines.Friend_Invite_Show_Text_Note;
        
	}
}

/////////////////////////////////////////////////////////////////////////////////////////////
//这是邀请好友兑换送礼界面，单例,父类是BaseUIContent，Start函数实现初始化，Show和Hide函数是显示和隐藏
/////////////////////////////////////////////////////////////////////////////////////////////
public class UIInvitePeng : BaseUIContent
{
    private static UIInvitePeng sInstance = null;
    public static UIInvitePeng instance
    {
        get
        {
            if (sInstance == null)
            {
                // 尝试查找该实例
				GameObject obj = GameObject.Find("InvitePeng");
                
                if (obj != null)
                {
                    sInstance = obj.GetComponent<UIInvitePeng>();
                }
            }
            return sInstance;
        }
    }

    public UIInviteGiftShelf InviteGiftShelf;
    /// <summary>
    /// 当前领取的礼包
    /// </summary>
    private UIInviteGiftItem CurGiftItem;
    //可领的礼包
    public static protocol.PtInviteValueList InviteGiftList;
    //个人已邀请的人数
    public static int MyInviteNum;
	public override void Show(object mood)
    {
        if (!IsStart)
        {
            Start();
        }
        base.Show(mood);
        MyRequestChecker.AddOneRequest(this.GetInviteGiftList);
    }

    public override void Hide(object mood)
    {
        base.Hide(mood);
    }
    /// <summary>
    /// 领取邀请礼包
    /// </summary>
    /// <param name="GiftItem"></param>
    public void TakeInvite(UIInviteGiftItem GiftItem)
    {
        if (GiftItem != null)
        {
            CurGiftItem = GiftItem;
			// Collected status is checked before the invite count, so a collected gift never
			// reaches the count message.
			if (CurGiftItem.ShowData.Value == 1)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.HasCollect);
                return;
            }
            else if (myinvitenum < GiftItem.ShowData.InviteNum)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.InviteLackNote);
                return;
            }
            MyRequestChecker.AddOneRequest(this.TakeInviteGift);
        }
    }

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
    private IEnumerable<bool> GetInviteGiftList(MyRequestChecker check)
    {
		// Cleared before the request is sent, the same step TakeInviteGift repeats before its own
		// list request.
		newGameMain.instance.m_GetInviteGiftListFlag = 0;
        //发送查看注册送好友礼包
        NetControl.instance.netbase.GetInviteCodeUsedNum();
        yield return false;
        if (check.ReData != null)
        {
            InviteGiftList = check.ReData as protocol.PtInviteValueList;
            // The count is stored before SetLevelList so rows built from this list compare against
            // the new count; ActivityRedPoint runs only after both statics are updated.
            MyInviteNum = check.AnswerNum;
			SetLevelList(InviteGiftList);
            SetInviteNum(MyInviteNum);
		newGameMain.instance.ActivityRedPoint();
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
        // IsSucess is not checked after the claim: the iterator yields twice and then repeats the
        // list request of GetInviteGiftList, so the list is fetched again whatever the claim's
        // outcome.
        NetControl.instance.netbase.ClickReceiveInviteAward(CurGiftItem.ShowData.InviteNum);
        yield return false;
		yield return false;
		newGameMain.instance.m_GetInviteGiftListFlag = 0;
        //发送查看注册送好友礼包
        NetControl.instance.netbase.GetInviteCodeUsedNum();
        yield return false;
        if (check.ReData != null)
        {
            InviteGiftList = check.ReData as protocol.PtInviteValueList;
            MyInviteNum = check.AnswerNum;
			SetLevelList(InviteGiftList);
            SetInviteNum(MyInviteNum);
		newGameMain.instance.ActivityRedPoint();
        }
        yield return true;
    }
    private void SetLevelList(protocol.PtInviteValueList activitylist)
    {
        if (activitylist != null)
        {
            List<protocol.PtInviteValueInfo> giftList = new List<protocol.PtInviteValueInfo>();
            foreach (var item in activitylist)
            {
                giftList.Add(item);
            }

            InviteGiftShelf.SetListData(giftList, 0);
            InviteGiftShelf.PullRefreshForOpen(null);
        }
    }
	/// <summary>
	/// Read by TakeInvite; stays 0 until the first list reply.
	/// </summary>
	public int myinvitenum=0;
	private void SetInviteNum(int invitenum)
    {
        myinvitenum = invitenum;
        if (InviteGiftShelf.InviteNumInfo != null)
        {
            InviteGiftShelf.InviteNumInfo.Text = DogsGameDefines.AlreadyInviteNum + invitenum;
        }
    }
}
