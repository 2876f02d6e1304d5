/*
 * Level-up gift screen: UILevelUp requests the activity list, LevelGiftInfo.GetLevelGiftList turns
 * each entry into level, gold, diamonds, activity id and taken flag, and UILevelUpGiftShelf shows
 * these as UILevelGiftItem rows. A row click goes to UILevelUp.CollectLevelUpGift, which checks
 * the taken flag and the role level before queuing the claim. After the claim the list is fetched
 * again and the shelf rebuilt from it, and hiding the screen clears the shelf.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILevelGiftItem : BaseMyListDateItem<LevelGiftInfo>
{
	public SpriteText LevelRequsestShowText;
    public SpriteText RewardShowText;

	public SpriteText NeedLevel;
	public SpriteText RewardText;

    public SpriteText RewardBtnShowText;

    public UIButton UICollectBtn;
    public UIButton UIunCollectBtn;

	public override void ShowInfo (LevelGiftInfo info)
	{
		base.ShowInfo (info);

        // The template's X is replaced by the level, e.g. level 10 puts 10 where X stood.
        NeedLevel.Text = DogsGameDefines.LevelNumText.Replace("X",info.level.ToString());
		RewardText.Text = DogsGameDefines.RewardContextValue;

        // X takes the diamond count and Y the gold count, e.g. 50 diamonds and 1000 gold put 50
        // and 1000 into those places.
        string rewardNote = DogsGameDefines.RewardContext.Replace("X", info.DiamondNum.ToString());
        rewardNote = rewardNote.Replace("Y", info.GoldNum.ToString());

        RewardText.Text = rewardNote;


        if (info.IsTake)
        {
            RewardBtnShowText.Text = DogsGameDefines.CollectOk;
            UICollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
            UIunCollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
        }

        else
        {
            RewardBtnShowText.Text = DogsGameDefines.CollectShowText;
            // A reached level shows the collect button at its place; otherwise the uncollect
            // button takes that place, and the hidden one is moved out to x 10000.
            if (info.level <= GameData.instance.RoleInfo.Level)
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

	    RewardShowText.Text = DogsGameDefines.RewardContextValue;
	    LevelRequsestShowText.Text = DogsGameDefines.LevelRequsetValue ;
	}

	public void OnClick(UIButton btn)
	{
		UILevelUp.instance.CollectLevelUpGift (this);
	}
}

public class LevelGiftInfo
{
	public int level;
	public int DiamondNum;
	public int GoldNum;

	public int ActivityId;
	public bool IsTake;

	/// <summary>
	/// The list must not be null, since the foreach would throw; SetLevelList checks this before
	/// calling.
	/// </summary>
	public static List<LevelGiftInfo> GetLevelGiftList(protocol.PtCntActivityList activitylist)
	{
		List<LevelGiftInfo> giftList = new List<LevelGiftInfo> ();
		foreach (var item in activitylist) {
			LevelGiftInfo curgiftinfo=new LevelGiftInfo();
			curgiftinfo.ActivityId = item.ActivityID;
			// State 0 means not taken; any other state counts as taken.
			if(item.State == 0)
			{
				curgiftinfo.IsTake = false;
			}
			else
			{
				curgiftinfo.IsTake =  true;
			}
			// CondDescribe must hold a plain integer; int.Parse throws on anything else, which
			// aborts the whole conversion.
			curgiftinfo.level = int.Parse( item.CondDescribe );
			// Split on '|' with gold first and diamonds second, e.g. 1000|50 gives 1000 gold and
			// 50 diamonds; with fewer than two parts both stay 0, and parts past the second are
			// ignored.
			string[] getvalue = item.AwardDescribe.Split(new char[]{'|'});
			if(getvalue.Length>=2)
			{
				curgiftinfo.GoldNum = int.Parse(getvalue[0]);
				curgiftinfo.DiamondNum = int.Parse(getvalue[1]);
			}
			giftList.Add(curgiftinfo);
		}

		return giftList;
	}

    public static void GetStaticInfo()
    {
        
    }
}
public class UILevelUpGiftShelf : FisrtNoteShelf<UILevelGiftItem,LevelGiftInfo>
{
	protected override void AddFirstExtraAction ()
	{
		base.AddFirstExtraAction ();
		FirstObj.transform.FindChild("NoteText").GetComponent<SpriteText>().Text = DogsGameDefines.LevelUpGiftNote;
	}
}

/////////////////////////////////////////////////////////////////////////////////////////////
//这是升级礼包，单例,父类是BaseUIContent，Show和Hide函数是显示和隐藏
/////////////////////////////////////////////////////////////////////////////////////////////
public class UILevelUp : BaseUIContent
{
	private static UILevelUp sInstance = null;
	public static UILevelUp instance
	{
		get
		{
			if (sInstance == null)
			{
				// 尝试查找该实例
				GameObject obj = GameObject.Find("LevelUpGift");
				
				if (obj != null)
				{
					sInstance = obj.GetComponent<UILevelUp>();
				}
			}
			return sInstance;
		}
	}
	
	public UILevelUpGiftShelf LevelGiftShelf;
	/// <summary>
	/// 当前领取的礼包
	/// </summary>
	private UILevelGiftItem CurGiftItem;
    //升级列表
    public static protocol.PtCntActivityList LevelupList;
    /// <summary>
    /// A list request is queued on each show; this Show does not call Start itself.
    /// </summary>
    public override void Show(object mood)
	{
		base.Show(mood);
		OpenLevelUpGift ();
	}
	
	public override void Hide(object mood)
	{
		// Rows are cleared before the base hide, so a reopened screen stays empty until the new
		// reply arrives.
		CloseLevelUoGift ();
		base.Hide(mood);
	}
	
	/// <summary>
	/// 打开升级礼包时执行
	/// </summary>
	private void OpenLevelUpGift()
	{
		MyRequestChecker.AddOneRequest (GetLevelUpList);
	}
	/// <summary>
	/// 关闭升级礼包时执行
	/// </summary>
	private void CloseLevelUoGift()
	{
		LevelGiftShelf.ClearShelf ();
	}
	/// <summary>
	/// 领取升级礼包
	/// </summary>
	/// <param name="giftitem"></param>
	public void CollectLevelUpGift(UILevelGiftItem giftitem)
	{
		// Set before the checks, so it holds the last clicked row even when the claim is refused;
		// JoninActivity reads its ActivityId.
		CurGiftItem = giftitem;
		if (giftitem.ShowData.IsTake) {
			MyExceptionManager.instance.ShowOneMessageToScreen (DogsGameDefines.HasCollect );
			return;
		}
		// E.g. role level 8 against a gift for level 10 shows LevelRequestNotEnough.
		if (GameData.instance.RoleInfo.Level < giftitem.ShowData.level) {
			MyExceptionManager.instance.ShowOneMessageToScreen (DogsGameDefines.LevelRequestNotEnough);
			return;
		}
		MyRequestChecker.AddOneRequest (JoninActivity);
	}
	
	private IEnumerable<bool> GetLevelUpList(MyRequestChecker check)
	{
		//发送查看升级礼包
		newGameMain.instance.m_GetLevelUpListFlag = 0;
        NetControl.instance.netbase.GetActivityList(2);
		yield return false;
		if (check.ReData != null) {
            // Stored in the static LevelupList before the shelf is rebuilt and the red point
            // recomputed.
            LevelupList = check.ReData as protocol.PtCntActivityList;
			SetLevelList(LevelupList);
		newGameMain.instance.ActivityRedPoint();
		}
		yield return true;
	}
	private IEnumerable<bool> JoninActivity(MyRequestChecker check)
	{
		// The claim uses type 2, the same type GetLevelUpList queries, with the id of CurGiftItem;
		// its outcome is not checked, and after two yields the list is fetched again and the shelf
		// rebuilt.
		NetControl.instance.netbase.TakeActivityAward (2, CurGiftItem.ShowData.ActivityId);
		yield return false;
		//发送查看升级礼包
		yield return false;
		newGameMain.instance.m_GetLevelUpListFlag = 0;
        NetControl.instance.netbase.GetActivityList(2);
		yield return false;
		if (check.ReData != null) {
            LevelupList = check.ReData as protocol.PtCntActivityList;
			SetLevelList(LevelupList);
		newGameMain.instance.ActivityRedPoint();
		}
		yield return true;
	}
	
	private void SetLevelList(protocol.PtCntActivityList activitylist)
	{
		if (activitylist != null) {
            LevelGiftShelf.SetListData(LevelGiftInfo.GetLevelGiftList(activitylist), 0);
			LevelGiftShelf.PullRefreshForOpen(null);
		}
	}
}
