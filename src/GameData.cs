using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using protocol;

/// <summary>
/// Why a dog was given up (destroyed or fostered): the byte "forwhat" of those replies.
/// </summary>
public enum DatonionDogState : byte { None, Charm, Agile, Stamina }

/// <summary>
/// The player's data as the server last sent it: account, role, dogs, goods bag, gather list,
/// malls, tasks, and the login data kept for a re-login.
/// </summary>
public partial class GameData
{
	private static GameData sInstance;
	public static GameData instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new GameData();
			}
			return sInstance;
		}
	}

	public PtCntUserInfo AccountInfo = new PtCntUserInfo();
	public PtCntUserRoleInfo RoleInfo = new PtCntUserRoleInfo();
	public PtCntUserSelfInfo RoleSelfInfo = new PtCntUserSelfInfo();
	public PtCntUserRoleInfo VisitUserRoleInfo = new PtCntUserRoleInfo();
	public PtCntUserRoomInfo RoomInfo;
	public Dictionary<short, PtCntUserRoomSetInfo> RoomSetInfo = new Dictionary<short, PtCntUserRoomSetInfo>();

	public PtCntDogMallList DogMallList = new PtCntDogMallList();
	public Dictionary<int, PtCntGoodsMallInfo> MallInfoList = new Dictionary<int, PtCntGoodsMallInfo>();
	public Dictionary<int, PtCntPatternMallInfo> PatternMallList = new Dictionary<int, PtCntPatternMallInfo>();

	/// <summary>The tasks whose award is not taken yet: the tutorial's and the task hint's.</summary>
	public PtCntUserTaskList PlayerTaskList;
	/// <summary>The tasks whose award is taken, which the task list shows as done.</summary>
	public PtCntUserTaskList TakenTaskList;
	/// <summary>Tasks completed and waiting for their award.</summary>
	public int PlayerTaskNum;
	/// <summary>Boxed task ids finished while no house screen could show them.</summary>
	public ArrayList FinishTaskList = new ArrayList();

	/// <summary>Local notifications to schedule: key and delay in seconds.</summary>
	public Dictionary<string, int> Notification = new Dictionary<string, int>();
	public Dictionary<DatonionDogState, int> DogsDonationAdd = new Dictionary<DatonionDogState, int>();
	public Dictionary<DatonionDogState, int> DogsDonationNum = new Dictionary<DatonionDogState, int>();
	public string UnLockGoods = string.Empty;
	public string UnLockDogs = string.Empty;

	/// <summary>Days of continuous login not yet shown (-1 once shown), with that day's award.</summary>
	public int continuedays;
	public int ContinuousAwardGoodsID;
	public int ContinuousAwardNum;

	public int NewerTimedRechargeCash;
	public byte NewerTimedRechargeMustNerverCharged;
	public string NewerTimedRechargeEndTime = string.Empty;
	public byte NewerTimedRechargeCanRecharge;

	/// <summary>The photo upload under way, kept until the server answers.</summary>
	public WWW set_image;

	public int Game_ID = -1;
	public byte Game_Mode;
	public int Game_Score;
	public int TotalReward;
	public int WeekReward;
	public int TodayReward;

	public int UserEncryptKey;
	public int LastSucessID;
	public string BindAccount = string.Empty;
	public string CurPW = string.Empty;
	public string m_Account = string.Empty;
	public string m_Password = string.Empty;
	public string m_Maccode = string.Empty;
	public string m_PlatKey = string.Empty;
	public bool isguest_login;
	public bool IsAutoLog;

	public bool choosedog;
	public bool HasBuyNewDog;
	public bool NeverExChangeGoldFlag = true;
	public bool IsClothInVisable;
	public bool IsPGMoneySet;

	#region 账号

	public string LastSucuessAccount
	{
		get { return PlayerPrefs.GetString("LastSucuessAccount"); }
	}

	/// <summary>
	/// Keeps the last account that logged in, for the next start's login screen.
	/// </summary>
	public void SetLastSucessAccount(string account, string password)
	{
		PlayerPrefs.SetString("LastSucuessAccount", account);
		PlayerPrefs.SetString("LastSucessPassword", password);
	}

	public void ClearLaseAccounInfo()
	{
		PlayerPrefs.SetString("LastSucuessAccount", string.Empty);
		PlayerPrefs.SetString("LastSucessPassword", string.Empty);
	}

	public void SetBindAcc(string loginName)
	{
		BindAccount = loginName;
	}

	public bool Issound
	{
		get { return !PlayerPrefs.HasKey("Issound") || PlayerPrefs.GetInt("Issound") == 1; }
		set { PlayerPrefs.SetInt("Issound", value ? 1 : 0); }
	}

	public bool Ismusic
	{
		get { return !PlayerPrefs.HasKey("Ismusic") || PlayerPrefs.GetInt("Ismusic") == 1; }
		set { PlayerPrefs.SetInt("Ismusic", value ? 1 : 0); }
	}

	/// <summary>
	/// Wipes the game data for a restart; the saved last account stays.
	/// </summary>
	public void ReSetGameDate()
	{
		sInstance = new GameData();
	}

	#endregion 账号

	#region 角色

	public void UpdataAccountInfo(PtCntUserInfo info)
	{
		AccountInfo = info;
	}

	public void UpdataRoleDiamond(int cash)
	{
		AccountInfo.Cash = cash;
	}

	public void SetUserRoleList(PtCntUserRoleInfo role)
	{
		RoleInfo = role;
	}

	/// <summary>
	/// A pushed role record replaces the role's values; its lists stay as they are.
	/// </summary>
	public void UpdataRoleInfo(PtCntUserRoleInfo role)
	{
		role.DogList = RoleInfo.DogList;
		role.GoodsBag = RoleInfo.GoodsBag;
		role.GatherList = RoleInfo.GatherList;
		role.AddBuffList = RoleInfo.AddBuffList;
		RoleInfo = role;
	}

	public void SetUserSelfInfo(PtCntUserSelfInfo self)
	{
		RoleSelfInfo = self;
	}

	public void UpdateRoleSelfInfo(PtCntUserSelfInfo self)
	{
		RoleSelfInfo = self;
	}

	public void UpdataRoleGold(int gold)
	{
		RoleInfo.Gold = gold;
	}

	public void UpdateRoleGoldBag(int goldBag)
	{
		RoleInfo.GoldBag = goldBag;
	}

	public void UpdateTakeGoldBagTime(string takeGoldBagTime)
	{
		RoleInfo.TakeGoldBagTime = takeGoldBagTime;
	}

	public void UpdateRoomInfo(PtCntUserRoomInfo room)
	{
		RoomInfo = room;
	}

	public void UpdateRoomSetInfo(short roomid, PtCntUserRoomSetInfo roomset)
	{
		RoomSetInfo[roomid] = roomset;
	}

	public void SetContinousLoginAwardDays(int days, int awardgoodsid, int num)
	{
		continuedays = days;
		ContinuousAwardGoodsID = awardgoodsid;
		ContinuousAwardNum = num;
	}

	public void UpdataUnLockGoods(string unlockGoods)
	{
		UnLockGoods = unlockGoods;
	}

	public void UpdateUnLockDogs(string unlockDogs)
	{
		UnLockDogs = unlockDogs;
	}

	public void SetGameInfo(short gameid, byte mode, int score)
	{
		Game_ID = gameid;
		Game_Mode = mode;
		Game_Score = score;
	}

	#endregion 角色

	#region 狗狗

	public void SetUserDogList(PtCntUserDogList dogs)
	{
		RoleInfo.DogList.AddRange(dogs);
	}

	/// <summary>
	/// The player's dog with this id, or an empty record when there is none.
	/// </summary>
	public PtCntUserDogInfo GetCntDogInfoByDogID(int userdogid)
	{
		foreach (PtCntUserDogInfo dog in RoleInfo.DogList)
		{
			if (dog.UserDogID == userdogid)
			{
				return dog;
			}
		}
		return new PtCntUserDogInfo();
	}

	/// <summary>
	/// Replaces the dog with the same id, or adds it.
	/// </summary>
	public void UpdataDogsInfo(PtCntUserDogInfo dog)
	{
		int i = RoleInfo.DogList.FindIndex(d => d.UserDogID == dog.UserDogID);
		if (i < 0)
		{
			RoleInfo.DogList.Add(dog);
		}
		else
		{
			RoleInfo.DogList[i] = dog;
		}
		if (newGameMain.instance != null && newGameMain.instance.selectDogManager != null
			&& newGameMain.instance.selectDogManager.dog_id == dog.UserDogID)
		{
			InfoExChange.instance.SetDogsInfo();
		}
	}

	public void DeleteDog(int userdogid)
	{
		RoleInfo.DogList.RemoveAll(d => d.UserDogID == userdogid);
	}

	/// <summary>
	/// Counts a dog given up for a property: the property points it added and the dogs given so far.
	/// </summary>
	public void UpdateDogsDonationAdd(DatonionDogState forwhat, byte addPropVal, int destroyDogNum4DogProp)
	{
		int added;
		DogsDonationAdd.TryGetValue(forwhat, out added);
		DogsDonationAdd[forwhat] = added + addPropVal;
		DogsDonationNum[forwhat] = destroyDogNum4DogProp;
	}

	#endregion 狗狗

	#region 物品、收集品

	public void SetUserGoodsBag(PtCntUserGoodsList goods)
	{
		RoleInfo.GoodsBag.AddRange(goods);
	}

	public void SerUserGatherList(PtCntUserGatherList gathers)
	{
		RoleInfo.GatherList.AddRange(gathers);
	}

	/// <summary>
	/// Puts a stack into the bag in place of the stack with the same unique id; a stack of none is
	/// taken out.
	/// </summary>
	public void UpdateUserGoods(PtCntUserGoodsInfo goods)
	{
		int i = RoleInfo.GoodsBag.FindIndex(g => g.UniqueID == goods.UniqueID);
		if (goods.Num <= 0)
		{
			if (i >= 0)
			{
				RoleInfo.GoodsBag.RemoveAt(i);
			}
		}
		else if (i < 0)
		{
			RoleInfo.GoodsBag.Add(goods);
		}
		else
		{
			RoleInfo.GoodsBag[i] = goods;
		}
	}

	/// <summary>
	/// Received goods arrive as the stack they merged into.
	/// </summary>
	public void ReceiveUserGoods(PtCntUserGoodsInfo mergedgoods)
	{
		UpdateUserGoods(mergedgoods);
	}

	/// <summary>
	/// Consumed goods arrive as the stack that is left.
	/// </summary>
	public void ConsumeUserGoods(PtCntUserGoodsInfo leftgoods)
	{
		UpdateUserGoods(leftgoods);
	}

	#endregion 物品、收集品

	#region 商城、充值

	public void SetDogMallList(PtCntDogMallList malldogs)
	{
		DogMallList = malldogs;
	}

	public void SetMallInfoList(PtCntGoodsMallList mallgoods)
	{
		MallInfoList.Clear();
		foreach (PtCntGoodsMallInfo info in mallgoods)
		{
			MallInfoList[info.GoodsID] = info;
		}
	}

	public void SetPatternMallList(PtCntPatternMallList mallpatterns)
	{
		PatternMallList.Clear();
		foreach (PtCntPatternMallInfo info in mallpatterns)
		{
			PatternMallList[info.PatternID] = info;
		}
	}

	/// <summary>
	/// The first recharge of each amount is doubled: ChargeTimesSet ("amount=times;...") holds how
	/// often each amount was charged.
	/// </summary>
	public bool IsShowDiamondDouble(int cash)
	{
		string times;
		HelperTool.StringSplitReturnDic(RoleSelfInfo.ChargeTimesSet, ';', '=').TryGetValue(cash.ToString(), out times);
		return string.IsNullOrEmpty(times) || times == "0";
	}

	/// <summary>
	/// The diamonds given beside a recharge of this amount: the newcomer's timed offer, while open,
	/// gives the amount again.
	/// </summary>
	public int GetRechargeExtraPresentNum(int cash)
	{
		System.DateTime endTime;
		return CheckSpecialRechargeShow(cash, out endTime) == 1 ? cash : 0;
	}

	public void SetNewerTimedRechargeCheckInfo(int chargeCash, byte mustNerverCharged, string endTime, byte canRecharge)
	{
		NewerTimedRechargeCash = chargeCash;
		NewerTimedRechargeMustNerverCharged = mustNerverCharged;
		NewerTimedRechargeEndTime = endTime;
		NewerTimedRechargeCanRecharge = canRecharge;
	}

	/// <summary>
	/// The newcomer's timed offer of this amount: 0 none (another amount, or used up), 1 open until
	/// endTime, 2 over.
	/// </summary>
	public byte CheckSpecialRechargeShow(int cash, out System.DateTime endTime)
	{
		endTime = string.IsNullOrEmpty(NewerTimedRechargeEndTime) ? System.DateTime.MinValue : DataAnalysis.ConvertDateTime(NewerTimedRechargeEndTime);
		if (cash <= 0 || cash != NewerTimedRechargeCash || NewerTimedRechargeCanRecharge == 0)
		{
			return 0;
		}
		return (byte)(endTime > DataAnalysis.GetGameTime() ? 1 : 2);
	}

	/// <summary>
	/// A recharge of the timed offer's amount uses the offer up.
	/// </summary>
	public void RecSpecialRecharge(int cash)
	{
		if (cash == NewerTimedRechargeCash)
		{
			NewerTimedRechargeCanRecharge = 0;
		}
	}

	#endregion 商城、充值

	#region 任务

	public void ChangeTaskNum(PtCntUserTaskList tasks)
	{
		PlayerTaskNum = 0;
		foreach (PtCntUserTaskInfo task in tasks)
		{
			if (task.State == (int)EnumUserTaskState.USER_TASK_STATE_COMPLETED)
			{
				PlayerTaskNum++;
			}
		}
	}

	public void ReSetPlayerTaskList(PtCntUserTaskList tasks)
	{
		PlayerTaskList = new PtCntUserTaskList();
		TakenTaskList = new PtCntUserTaskList();
		foreach (PtCntUserTaskInfo task in tasks)
		{
			(task.State > (int)EnumUserTaskState.USER_TASK_STATE_COMPLETED ? TakenTaskList : PlayerTaskList).Add(task);
		}
	}

	#endregion 任务
}
