/*
 * Runs the dog action panel and handles learning new motions and raising their level. Show builds
 * the list from the current dog's MotionList, and Hide clears it. A click on an item reaches
 * DogsLearnAction or DogsUpdateLevel, which check prerequisites, maturity, proficiency and items
 * in turn. When a check fails they show a message, offer a potion or offer a purchase. When every
 * check passes, both queue the same DogLearnNewAction request. On success UpdataActionInfo changes
 * the clicked item's DogsActionInfo in place and redraws that item.
 */
using System.Collections.Generic;

public class UIDogsActionContent : BaseUIContent
{
	public DogsActionShelfList DogsActionShelfList;
	public UIScrollList scrollList;

	#region 静态变量

	private static UIDogsActionContent sInstance = null;

	/// <summary>
	/// Finds the GameObject named "DogsAction" on first use and caches its component; it returns
	/// null while no such object exists and searches again on the next access.
	/// </summary>
	public static UIDogsActionContent instance
	{
		get
		{
			if (sInstance == null)
			{
				UnityEngine.GameObject obj = UnityEngine.GameObject.Find("DogsAction");
				if (obj != null)
				{
					sInstance = obj.GetComponent<UIDogsActionContent>();
				}
			}
			return sInstance;
		}
	}

	#endregion 静态变量

	#region 活跃度提示

	#region 响应式

	public override void Show(object mood)
	{
		base.Show(mood);
		OpenDogsAction();
	}

	/// <summary>
	/// Clearing the shelf on hide means the next Show rebuilds every item from fresh data.
	/// </summary>
	public override void Hide(object mood)
	{
		base.Hide(mood);
		CloseDogsAction();
	}

	#endregion 响应式

	#endregion 活跃度提示

	#region 快捷方式

	public DogsLShowInfo CurDogShowInfo
	{
		get { return InfoExChange.instance.CurDogShowInfo; }
	}

	#endregion 快捷方式

	#region 开关

	/// <summary>
	/// The list is rebuilt from CurDogShowInfo's MotionList on each open, so learn and level-up
	/// results already written into that list show up here.
	/// </summary>
	private void OpenDogsAction()
	{
		TextureManager.instance.LoadTexture("Icon_Train material");
		DogsActionShelfList.SetListData(DogsActionInfo.GetDogActionList(CurDogShowInfo.info.MotionList));
		DogsActionShelfList.PullRefreshForOpen();
		if (UIHouse.instance != null)
		{
			UIHouse.instance.MapbtnShowRed(TipBtn.Action);
		}
	}

	private void CloseDogsAction()
	{
		DogsActionShelfList.ClearShelf();
	}

	#endregion 开关

	#region 延长年龄

	/// <summary>
	/// On confirm it sends the item-use request and only then subscribes the result handler. That
	/// handler removes itself after one result, so each confirm handles exactly one response.
	/// </summary>
	public void UseGrowPotion(string noteInfo, int id)
	{
		UINoteWindow _note = new UINoteWindow();
		_note.note1 = noteInfo;
		_note.UINoteWindowComFirmDele = delegate
		{
			GameData.instance.BagUseDogGoods(GameData.instance.RoleInfo.UserID,
				newGameMain.instance.selectDogManager.dog_id, id, 1, 0, 0, 0);
			NetBehavior.UseDogRestoreGoodsResultEvent += HandleUseDogRestoreGoodsResult;
		};
		_note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
		UINoteWindow.instance.AddOneShowToNoteList(_note);
	}

	/// <summary>
	/// Unsubscribes whether or not the use succeeded, so a failed use does not leave the handler
	/// attached for later results.
	/// </summary>
	public void HandleUseDogRestoreGoodsResult(bool result)
	{
		if (result)
		{
			LearnAction();
		}
		NetBehavior.UseDogRestoreGoodsResultEvent -= HandleUseDogRestoreGoodsResult;
	}

	/// <summary>
	/// After a growth potion works, the learn request is queued only if maturity has now reached
	/// full. Otherwise the player is told more maturity is needed.
	/// </summary>
	private void LearnAction()
	{
		if (DogsShowInfo.IsManturityFull(CurDogShowInfo.info.Maturity, CurDogShowInfo.info.C_MaxMaturity))
		{
			MyRequestChecker.AddOneRequest(DogLearnNewAction);
		}
		else
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.NeedMaturityShowText);
		}
	}

	#endregion 延长年龄

	#region 动作学习

	/// <summary>
	/// Set on every learn or upgrade click and read again when the response arrives, so it always
	/// refers to the item clicked last.
	/// </summary>
	private UIDogsActionItem CurActionItem;

	public void DogsLearnAction(UIDogsActionItem actionitem)
	{
		CurActionItem = actionitem;
		//提示玩家需要先学习前置动作
		if (!(DogsActionInfo.CheckIsActionLearn(actionitem.ShowData.PreMotionID, CurDogShowInfo.info.MotionList)
			  || actionitem.ShowData.MotionID == 1))
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.LearnLastShowText);
			return;
		}
		// Gap to full maturity, e.g. max 100 and maturity 85 gives 15, which takes the first
		// branch below.
		int subMaturity = InfoExChange.instance.CurDogShowInfo.info.C_MaxMaturity - InfoExChange.instance.CurDogShowInfo.info.Maturity;

		// For a gap of 1 to 20 the small potion 1008 is preferred over 1010, and if neither is
		// owned a cash purchase of 1008 is offered with its price put in place of "XX".
		if (subMaturity <= 20 && subMaturity > 0)
		{
			foreach (protocol.PtCntUserGoodsInfo info in GameData.instance.RoleInfo.GoodsBag)
			{
				if (info.GoodsID == 1008)
				{
					UseGrowPotion(DogsGameDefines.MaturityNotEnough_UseGrowPotion, 1008);
					return;
				}
			}
			foreach (protocol.PtCntUserGoodsInfo info in GameData.instance.RoleInfo.GoodsBag)
			{
				if (info.GoodsID == 1010)
				{
					UseGrowPotion(DogsGameDefines.MaturityNotEnough_UseBigGrowPotion, 1010);
					return;
				}
			}
			string buyinfo = DogsGameDefines.MaturityNotEnough_BuyGrowPotion.Replace("XX",
			                                                                         UseORBuyGoodsByID.GetPriceByID(
				                                                                         1008));
			UseORBuyGoodsByID.BuyGoodsByID(1008, buyinfo, protocol.EnumMoneyType.EMT_Cash);
		}
		else if (subMaturity > 20)
		{
			foreach (protocol.PtCntUserGoodsInfo info in GameData.instance.RoleInfo.GoodsBag)
			{
				if (info.GoodsID == 1010)
				{
					UseGrowPotion(DogsGameDefines.MaturityNotEnough_UseBigGrowPotion, 1010);
					return;
				}
			}
			foreach (protocol.PtCntUserGoodsInfo info in GameData.instance.RoleInfo.GoodsBag)
			{
				if (info.GoodsID == 1008)
				{
					UseGrowPotion(DogsGameDefines.MaturityNotEnough_UseGrowPotion, 1008);
					return;
				}
			}
			string buyinfo = DogsGameDefines.MaturityNotEnough_BuyBigGrowPotion.Replace("XX",
			                                                                            UseORBuyGoodsByID.GetPriceByID(
				                                                                            1010));
			UseORBuyGoodsByID.BuyGoodsByID(1010, buyinfo, protocol.EnumMoneyType.EMT_Cash);
		}
		else if (!DogsShowInfo.IsManturityFull(CurDogShowInfo.info.Maturity,
		                                       CurDogShowInfo.info.C_MaxMaturity))
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.NeedMaturityShowText);
		}
		else
		{
			MyRequestChecker.AddOneRequest(DogLearnNewAction);
		}
	}

	/// <summary>
	/// Checks run in order: level cap, proficiency at 100, then a level-up card in the bag. With no
	/// card it offers a gold purchase of goods 99010 and shows a message.
	/// </summary>
	public void DogsUpdateLevel(UIDogsActionItem actionitem)
	{
		CurActionItem = actionitem;
		if (actionitem.ShowData.Level >= PtDogMotionLevelInfoConfig.GetMaxLevelNum(actionitem.ShowData.MotionID))
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.SkillLevelFull);
		}
		//提示玩家必须熟练度满才能升级动作
		else if (actionitem.ShowData.SkillPercentNum < 100)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.NeedSkillfulFullText);
		}
		else if (!MyExceptionManager.instance.HasToolInPackage(SpecialTool.SkillUpCard))
		{
			UseORBuyGoodsByID.BuyGoodsByID(99010, DogsGameDefines.UpdateLevel_NoActionCard, protocol.EnumMoneyType.EMT_Gold);
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.LackActionLevelUpCard);
		}
		else
		{
			MyRequestChecker.AddOneRequest(DogLearnNewAction);
		}
	}

	/// <summary>
	/// Driven by MyRequestChecker. It sends the level-up request for Level + 1, so an unlearned
	/// motion at level 0 asks for level 1, then yields false while the reply is pending. Once
	/// resumed it applies the result only if the check succeeded.
	/// </summary>
	private IEnumerable<bool> DogLearnNewAction(MyRequestChecker data)
	{
		NetControl.instance.netbase.DogMotionLevelUp(CurDogShowInfo.info.UserDogID, CurActionItem.ShowData.MotionID,
		                                             (byte)(CurActionItem.ShowData.Level + 1));
		yield return false;
		if (data.IsSucess)
		{
			UpdataActionInfo();
		}
		yield return true;
	}

	//升级或者学习动作成功后，客户端对玩家的动作列表进行更新
	private void UpdataActionInfo()
	{
		// Changes the same DogsActionInfo object the shelf holds, so no list rebuild is needed for
		// this item.
		DogsActionInfo newac = CurActionItem.ShowData;
		if (!newac.HasLearn)
		{
			DogLearnNewActionNote();
			newac.HasLearn = true;
			newac.Level = 1;
			CurActionItem.ShowData.showRedPoint = false;
			// The red point is hidden by moving it far off to the left rather than disabling it.
			CurActionItem.redPoint.transform.localPosition = new UnityEngine.Vector3(
				-10000,
				CurActionItem.redPoint.transform.localPosition.y,
				CurActionItem.redPoint.transform.localPosition.z);
		}
		else
		{
			DogActionLevelUp();
			// Proficiency starts at 0 on the new level, which is why the percent text is refreshed
			// straight after.
			newac.SkillPercentNum = 0;
			newac.Level += 1;
			CurActionItem.DogsSkillPercentText.Text =
				DogsActionInfo.GetSkillPercentText(newac.SkillPercentNum, newac.Level);
		}
		// Attack is reread from the level config for the new level before the item redraws.
		newac.DogsAttack = PtDogMotionLevelInfoConfig.GetScore(newac.MotionID, newac.Level);
		CurActionItem.SetRefresh(newac);
	}

	#endregion 动作学习

	#region windows

	public void DogLearnNewActionNote()
	{
		UINoteWindow _note = new UINoteWindow();
		_note.note1 = DogsGameDefines.DogsHasNewAction;
		_note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
		UINoteWindow.instance.AddOneShowToNoteList(_note);
	}

	public void DogActionLevelUp()
	{
		UINoteWindow _note = new UINoteWindow();
		_note.note1 = DogsGameDefines.DogsActionLevelUp;
		_note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
		UINoteWindow.instance.AddOneShowToNoteList(_note);
	}

	#endregion windows
}
