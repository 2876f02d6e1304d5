/*
 * Serves as the game's global table: mutable login state, network settings read lazily, layout
 * bounds and limits, and the texts the player sees. Every network getter goes through NetSetting,
 * which reads the settings resource once and caches each key. WebUrl builds the HTTP addresses
 * from the Scheme, Host and HttpPort keys plus one path key per service. The "(n)" marks and the
 * "{n}" marks are two different placeholder styles, so each text has to be filled by the method
 * its style belongs to.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's constants: network addresses (from Resources/NetSettings.txt), layout, limits and the
/// texts shown to the player. Log templates fill "(0)", "(1)"... from the '|' parts of a log's
/// parameter (DataAnalysis.GetMessageText); other texts name the placeholder their caller replaces.
/// </summary>
public class DogsGameDefines
{
	#region 网络

	/// <summary>
	/// Starts as 游客模式; nothing in this class switches it to 平台模式.
	/// </summary>
	public enum LoginMode { 游客模式, 平台模式 }
	public static LoginMode loginMode = LoginMode.游客模式;

	/// <summary>
	/// LAST_GAME_NETWORK_IP, LAST_GAME_PORT and LAST_GAME_FINDPASSWORD_PATH are plain mutable
	/// statics that start empty or 0; this class never assigns them, so they keep those values
	/// until other code sets them.
	/// </summary>
	public static string LAST_GAME_NETWORK_IP = string.Empty;
	public static short LAST_GAME_PORT = 0;
	public static string LAST_GAME_FINDPASSWORD_PATH = string.Empty;

	public const float CONNECT_TO_SERVER_TIME = 30f;
	public const float NET_INTERRUPT_WAITE_RESTART_TIME = 20f;

	/// <summary>
	/// Null until the first NetSetting call, then holds every key of the settings resource for the
	/// rest of the run, so later edits to the resource are not read.
	/// </summary>
	static Dictionary<string, string> netSettings;

	/// <summary>
	/// One "key=value" a line of Resources/NetSettings.txt; '#' starts a comment line.
	/// </summary>
	static string NetSetting(string key)
	{
		// Only the first call parses the resource; every later call is a dictionary lookup.
		if (netSettings == null)
		{
			netSettings = new Dictionary<string, string>();
			// Resources.Load returns null when the resource is missing, and the .text access then
			// throws NullReferenceException. Splitting on the newline alone leaves a carriage
			// return at the end of CRLF lines, which the Trim calls below remove.
			foreach (string line in ((TextAsset)Resources.Load("NetSettings")).text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				// eq > 0 skips lines without '=' (IndexOf gives -1) and lines whose key would be
				// empty (eq is 0, as in "=x"); TrimStart lets an indented '#' still mark a
				// comment.
				if (eq > 0 && !line.TrimStart().StartsWith("#"))
				{
					// Only the first '=' splits the line, so "Path=/a=b" stores key Path with
					// value "/a=b"; a key repeated later in the file overwrites the earlier value.
					netSettings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
		}
		// A key absent from the resource throws KeyNotFoundException here instead of returning a
		// default.
		return netSettings[key];
	}

	static string WebUrl(string pathKey)
	{
		string host = GAME_NETWORK_PATH();
		return ProtocolName(host) + "://" + host + ":" + NetSetting("HttpPort") + NetSetting(pathKey);
	}

	/// <summary>
	/// GAME_NETWORK_PATH is the bare Host value with no scheme or port; LOG_MAIL_HOST below is
	/// likewise a raw setting.
	/// </summary>
	public static string GAME_NETWORK_PATH() { return NetSetting("Host"); }
	/// <summary>
	/// Returns the Scheme setting whatever host is passed.
	/// </summary>
	public static string ProtocolName(string host) { return NetSetting("Scheme"); }
	/// <summary>
	/// Each getter rebuilds its URL on every call from the cached settings, and the getters differ
	/// only in their path key; a missing path key throws just as NetSetting does.
	/// </summary>
	public static string REQUEST_GAME_UPDATE_URL() { return WebUrl("UpdatePath"); }
	public static string GAME_LOGIN_SERVER_LIST() { return WebUrl("ServerListPath"); }
	public static string GAME_BROAD_PATH() { return WebUrl("BroadPath"); }
	public static string GAME_HELP_ADDR_PROT_URL() { return WebUrl("HelpPath"); }
	public static string GOOGLE_PAY_VERIFY_URL() { return WebUrl("GooglePayVerifyPath"); }
	public static string GAME_ORDER_REQUEST_URL() { return WebUrl("OrderPath"); }
	public static string LOG_MAIL_HOST() { return NetSetting("MailHost"); }

	public static string CurMac_Code
	{
		// Unity's device identifier, read fresh on each access.
		get { return SystemInfo.deviceUniqueIdentifier; }
	}

	/// <summary>
	/// The device type sent with a login or registration: 1 on iOS, 0 elsewhere.
	/// </summary>
	public static byte IsIOSDevice
	{
		// Compares only against RuntimePlatform.IPhonePlayer, so the Unity editor reports 0 on any
		// host.
		get { return (byte)(Application.platform == RuntimePlatform.IPhonePlayer ? 1 : 0); }
	}

	#endregion 网络

	#region 标志、枚举

	/// <summary>
	/// Mutable flag that starts false; this class never sets it.
	/// </summary>
	public static bool isFirstRecharge = false;

	/// <summary>
	/// The ids are explicit and start at 1002, so casting an id that is not listed here gives an
	/// unnamed enum value instead of failing.
	/// </summary>
	public enum TASK_ID
	{
		FurTunCheckBlankCellTask = 1002,
		StreetEventCmpltTask = 1003,
		UnderPlayHuntForAnimalTask = 1004,
		FirstPracticeDressTask = 1005,
	}

	/// <summary>
	/// Byte-backed, so every value fits in one byte: TUTORIAL_NONE is 0 and TUTORIAL_BOTH is 3.
	/// </summary>
	public enum TUTORIAL_SHOWTYPE : byte { TUTORIAL_NONE, TUTORIAL_ARROW, TUTORIAL_WORD, TUTORIAL_BOTH }

	#endregion 标志、枚举

	#region 布局、数量

	/// <summary>
	/// Each area is a pair of opposite corners: the house spans 8 by 6 units, from (-4,-3) to
	/// (4,3), and the friends' house uses the same corners.
	/// </summary>
	public static readonly Vector2 HOUSE_DOGS_START_POSI_LEFT_BOTTOM = new Vector2(-4f, -3f);
	public static readonly Vector2 HOUSE_DOGS_START_POSI_RIGHT_TOP = new Vector2(4f, 3f);
	public static readonly Vector2 FRIENDSHOUSE_DOGS_START_POSI_LEFT_BOTTOM = new Vector2(-4f, -3f);
	public static readonly Vector2 FRIENDSHOUSE_DOGS_START_POSI_RIGHT_TOP = new Vector2(4f, 3f);
	public const float FRIENDSHOUSE_DOGS_START_POSI_HIGHT = 0f;
	/// <summary>
	/// The backyard spans 12 by 8 units and the park 16 by 12; both are centred on the origin like
	/// the house, and the HIGHT constants of all three areas are 0.
	/// </summary>
	public static readonly Vector2 BACKYARD_DOGS_START_POSI_LEFT_BOTTOM = new Vector2(-6f, -4f);
	public static readonly Vector2 BACKYARD_DOGS_START_POSI_RIGHT_TOP = new Vector2(6f, 4f);
	public const float BACKYARD_DOGS_START_POSI_HIGHT = 0f;
	public static readonly Vector2 PARK_DOGS_START_POSI_LEFT_BOTTOM = new Vector2(-8f, -6f);
	public static readonly Vector2 PARK_DOGS_START_POSI_RIGHT_TOP = new Vector2(8f, 6f);
	public const float PARK_DOGS_START_POSI_HIGHT = 0f;
	public const float DOG_SPACE = 1.5f;
	public static readonly Vector3 BABYHOUSE_DOG_POS = new Vector3(0f, 0f, 0f);
	public const float LOAD_BG_COLOR_PRE = 510f;
	public const string FURNI_COLLIDER_NAME = "FurniCollider";
	/// <summary>
	/// Unity colors use components from 0 to 1: world messages are opaque white, and the role name
	/// is opaque (1, 0.8, 0.2), a yellow-orange.
	/// </summary>
	public static readonly Color WorldMesg_COLOR = new Color(1f, 1f, 1f, 1f);
	public static readonly Color WorldMesg_RoleName_COLOR = new Color(1f, 0.8f, 0.2f, 1f);

	public const int MESSAGE_LOAD_COUNT = 10;
	public const int MESSAGE_UI_MAX_COUNT = 50;
	public const int SHOP_REFLASH_PAGE = 5;
	public const int DogMotionLevelLimited = 10;
	public const int Discorver_Need_Diamond_Num = 10;
	public const int Big_Money_Limited = 100;
	public const int BuyGiftBagDeltaDay = 30;
	/// <summary>
	/// Used as a multiplier, 0.8 keeps 80 percent: a price of 100 becomes 80.
	/// </summary>
	public const float MEMBERSHIP_LEVEL_DISCOUNT = 0.8f;
	/// <summary>
	/// -1 marks the build that shows prices in dollars.
	/// </summary>
	public const int Attribute_IS_CHN_Version = 0;

	#endregion 布局、数量

	#region 登录、网络提示

	/// <summary>
	/// The login and network texts have no placeholders and are shown as they stand.
	/// </summary>
	public const string LOGIN_CHECK_NETWORK_LINK = "网络连接失败，请检查网络后重试";
	public const string NETWORK_RETURN_WRONG_VERSION = "游戏版本过低，请更新到最新版本";
	public const string GET_GAME_DEFAULT_SERVER_INDEX_FAIL = "获取服务器信息失败";
	public const string FindPWSucessText = "密码已发送到您绑定的邮箱，请查收";
	public const string NETWORK_RELOGIN = "重新登录";
	public const string NETWORK_INTERRUPT_RELOGIN = "网络已断开，请重新登录";
	public const string NETWORK_RELINK_NOW = "网络中断，正在重新连接…";
	public const string ContestQuitShowText = "退出游戏";
	public const string Creat_Accont_Sucess_SHOW_Text = "账号注册成功";
	public const string ChangeRoleInfoText = "密码修改成功";
	public const string BeingLogOutNote = "您的账号已在别处登录";
	public const string AccountInfoShowText = "账号信息";
	public const string GOOGLEPLAY_SETUP_FAILED = "Google Play 初始化失败";
	public const string REQUEST_ORDER_FAILED = "订单请求失败，请稍后再试";
	public const string SearchFailNoteText = "没有找到该玩家";

	#endregion

	#region 商城、充值

	public const string BUY_GOODS_SUCCESS = "购买成功";
	/// <summary>
	/// '|'-separated lists of tab captions in tab order: this one has two tabs and
	/// CareShopLabelText has six.
	/// </summary>
	public const string DiamondShopLabelText = "钻石|金币";
	public const string MapCareTitile = "护理商城";
	public const string CareShopLabelText = "食物|清洁|医疗|玩具|其他|宝箱";
	/// <summary>
	/// X marks where the unlocked item's name goes; the same letter marks the values in
	/// BackyardGameAwardText (X and Y), ComFirmMallBuyGoldNum and the other X texts.
	/// </summary>
	public const string UnLockGoodsNote = "是否解锁X？";
	public const string UnLockGoodsSucess = "解锁成功";
	public const string LogOutNoteText = "是否注销当前账号？";
	public const string LevelUpNoteText = "恭喜升级！当前等级：";
	public const string BackyardGameAwardText = "获得经验X，金币Y";
	public const int DirectFinishTaskCash = 5;
	public const string BUY_DIAMOND_SUCCESS = "钻石购买成功";
	public const string BUY_DIAMOND_FAIL = "钻石购买失败";
	public const string BuyDogNoDiamond_INFO = "钻石不足，无法购买狗狗";
	public const string SellThingIsUse_INFO = "该物品正在使用中，不能出售";
	public const string MapDiamondTitile = "钻石商城";
	public const string ExchangeSucess_Info1 = "兑换成功，获得";
	public const string SpeedUpGoldBagSucess = "金币袋加速成功";
	public const string ProtectGoldBagSucess = "金币袋保护成功";
	public const string TAPJOY_DIAMOND_NOTE = "免费钻石已到账";
	/// <summary>
	/// Uses the log templates' (0) and (1) marks rather than {0}, so string.Format returns this
	/// text unchanged.
	/// </summary>
	public const string CashBuyGoldSuccessForFirstBuy = "购买成功，获得(0)金币，首次购买额外赠送(1)金币";
	public const string CashBuyGoldSuccess = "购买成功，获得(0)金币";
	public const string ComFirmMallBuyGoldNum = "确定花费钻石购买X金币吗？";
	public const string OPenSettingFunctionText = "已开启|，无法购买该商品";
	public const string BigMoneyLimited_Btn_Show_Text = "大额消费限制";
	public const string CanNotNewerTimedRecharge = "您已不能参加限时充值活动";
	public const string NotFindNewerTimedRecharge = "没有找到限时充值商品";
	public const string EDP_Null = "无属性加成";
	/// <summary>
	/// The {0} composite format item needs one string.Format argument; calling Format with none
	/// throws FormatException.
	/// </summary>
	public const string NextBuyLimiteNote = "距离下次购买还有{0}";
	public const string UNABLE_TO_CONTINUE_TO_BUY = "已达购买上限";
	public const string TatooShop_NOTE = "请先选择一个纹身";
	public const string ResetClothBuyText = "重置";
	public const string BuyShowText = "购买";
	public const string NoTattoo_Btn_Show_Text = "无纹身";
	public const string UseGoodsOkNote = "使用成功";
	public const string OpenDogNumSucesss = "开启成功，当前可展示狗狗数量：";
	public const string FreeDiamondNote = "前往社区可免费领取钻石，是否前往？";
	public const string HAVENOT_ENOUGH_JEWEL = "钻石不足";
	public const string HAVENOT_ENOUGH_GOLD = "金币不足";
	/// <summary>
	/// This text's placeholder is a lower-case xx, unlike the X used elsewhere, and string Replace
	/// is case-sensitive, so replacing "X" would miss it.
	/// </summary>
	public const string DISCOVER_TAKE_MONEY_1 = "体力已用完，是否花费xx钻石继续探索？";
	public const string DISCOVER_TAKE_MONEY_2 = "体力每小时恢复一点";
	public const string Trunpet_Run_Out_Note = "喇叭已用完，请购买喇叭";

	#endregion

	#region 活动

	/// <summary>
	/// X marks the diamond count.
	/// </summary>
	public const string GodOfWealthAwardNote = "恭喜获得财神奖励X钻石";
	public const string GetActivityRewardSucess = "领取奖励成功";
	public const string CanSignNote = "签到成功";
	public const string ActivityGetBenefit = "领取成功，获得X钻石";
	public const string ActivityWord = "活动";
	/// <summary>'|' list of the activity tabs' object names ("Label_" + content name) and their captions.</summary>
	public const string ActivityLabelWithoutFirstRecharge = "Label_Benefit|Label_SendGift|Label_GiftExchange|Label_DogChest|Label_Member|Label_ClanLottery";
	/// <summary>
	/// Must give its captions in the same order and number as the names above, six of each, because
	/// entry i of one list goes with entry i of the other.
	/// </summary>
	public const string ActivityLabelWithoutFirstRechargeText = "福利|赠礼|礼包兑换|狗狗宝箱|会员|公会抽奖";
	public const string UIGiftLevelText = "连续登录|等级礼包|邀请好友";
	public const string ActivitCannotGet = "暂时不能领取";
	public const string ActivityEnd = "活动已结束";
	public const string AlreadyGetGift = "今天已经领取过了";
	public const string Change2Join = "请先参加活动";
	/// <summary>
	/// Same text as AlreadyGetGift.
	/// </summary>
	public const string TodayAlreadyTake = "今天已经领取过了";
	public const string HasCollect = "已经领取过了";
	public const string CollectOk = "已领取";
	public const string CollectShowText = "领取";
	public const string SendGiftNote = "每天登录即可领取礼物";
	public const string CanGetGiftNote = "今日可领取：";
	public const string BenefitNote = "每天可领取一次福利";
	public const string FirstRechangeTimeShowText = "活动剩余时间：";
	public const string FirstRechangeNote = "首次充值任意金额即可获得豪华大礼";
	public const string FirstRechangeTitle = "首充礼包";
	public const string OnlyToVIp = "仅限会员领取";
	public const string GodofWealthInputNote = "请输入正确的数量";
	public const string ActivityGiftNote = "输入兑换码即可领取礼包";
	public const string UINoteDefaultTitile = "提示";
	public const string InputCannotBeEmpty = "输入不能为空";
	public const string LoginRewardNote = "连续登录可领取丰厚奖励";
	public const string LoginDayLack = "连续登录天数不足";
	public const string AlreadyLoginNum = "已连续登录天数：";
	public const string NeedLoginDay = "需要连续登录天数";
	public const string InviteGiftNote = "邀请好友即可领取奖励";
	public const string InviteLackNote = "邀请人数不足";
	public const string AlreadyInviteNum = "已邀请人数：";
	/// <summary>
	/// Same text as AlreadyInviteNum.
	/// </summary>
	public const string AlreadyInviteGift = "已邀请人数：";
	public const string NeedInviteNum = "需要邀请人数";
	public const string Friend_Invite_Show_Text_Note = "邀请好友";
	public const string Friend_Invite_Send_Show_Note = "邀请已发送";
	public const string Friend_Invite_Send_Failed_Note = "邀请发送失败";
	public const string Friend_Invite_Share_Text = "我在狗狗的世界养了一只狗狗，快来和我一起玩吧！";
	public const string LevelUpGiftNote = "达到指定等级即可领取礼包";
	/// <summary>
	/// X marks the level number: 10 gives "10级".
	/// </summary>
	public const string LevelNumText = "X级";
	/// <summary>
	/// X and Y mark the diamond and gold amounts, in that order.
	/// </summary>
	public const string RewardContext = "X钻石 Y金币";
	public const string RewardContextValue = "奖励：";
	public const string GoldName = "金币";
	public const string DiamondName = "钻石";
	public const string LevelRequsetValue = "需要等级";
	public const string LevelRequestNotEnough = "等级不足";
	public const string ChargeGiftNote = "累计充值即可领取奖励";
	public const string ChargeNumText = "充值金额：";
	public const string ClanLotteryNote = "使用公会积分抽奖";
	public const string LotteryWord = "抽奖";
	public const string ClanScoreWord = "公会积分：";
	public const string ClanScoreLack = "公会积分不足";
	public const string Activity_DogChest_NoteText = "打开宝箱可获得稀有狗狗";
	public const string Activity_DogChest_Obtain = "获取";
	public const string Activity_DogChest_CanNotObtain = "暂时不能获取";
	public const string Activity_DogChest_AfterObtainAgain = "后可再次获取";
	public const string Activity_Member_NoteText = "会员每天可领取钻石";
	public const string Activity_Member_TakeInNote = "领取或赠送会员卡";
	public const string Activity_Member_ExchangeNote = "使用兑换码兑换会员卡";
	public const string Activity_Member_TakeInBtn = "领取";
	public const string Activity_Member_GiveToBtn = "赠送";
	public const string Activity_Member_ExchangeBtn = "兑换";
	public const string Activity_Member_CountDownNote = "剩余时间：";
	public const string Activity_Member_GiveDogDetail_Note = "把兑换码发给好友即可赠送";
	public const string Activity_Member_GiveDogDetail_Head = "兑换码：";
	/// <summary>
	/// {0} receives the exchange code through string.Format.
	/// </summary>
	public const string Activity_Member_GiveTo_ShareNote = "我送你一张会员卡，兑换码：{0}";
	public const string Activity_Member_ExchangeDogDetail_Note = "请输入好友赠送的兑换码";
	public const string EXCHANGEDOGCODE = "兑换码";
	public const string EXCHANGEDOG = "兑换";
	public const string CanNotSendToNote = "暂时不能赠送";
	/// <summary>
	/// Two placeholders: XX is the diamonds from this viewing and TT the running total.
	/// </summary>
	public const string AdScoreInfo_Cash = "获得XX钻石，累计获得TT钻石";
	public const string AdScoreInfo_Score = "广告积分：";
	public const string ThisWatchIsInvalid = "本次观看无效";
	public const string CurrentNoVideoAdsCanWatch = "当前没有可观看的视频";
	public const string RetryWhenAdsNotShow = "视频未能播放，请稍后再试";
	/// <summary>
	/// The ChannelName constants run from 2 to 4 and the ChannelDesc constants from 1 to 3, so a
	/// given number does not always have both a name and a description.
	/// </summary>
	public const string ChannelName2 = "观看视频";
	public const string ChannelName3 = "下载应用";
	public const string ChannelName4 = "完成任务";
	public const string ChannelDesc1 = "完成任务即可获得体力";
	public const string ChannelDesc2 = "观看视频即可获得体力";
	public const string ChannelDesc3 = "下载应用即可获得体力";

	#endregion

	#region 分享

	public const string SHARE_PIC_SUCCESS = "分享成功";
	public const string SHARE_PIC_FAIL = "分享失败";
	public const string SEND_NOTE_SUCCESS = "发送成功";
	public const string WEIXIN_APP_IS_NOT_INSTALLED = "没有安装微信";

	#endregion

	#region 任务

	public const string TaskFinishPromot = "任务完成，快去领取奖励吧";
	public const string Task_Had_Finish = "已完成";
	public const string TASK_NOTE_CANNOTUSEMONEY = "该任务不能用钻石完成";
	public const string HAVENOT_DIA_TO_TASK_FINISH = "钻石不足，无法完成任务";
	/// <summary>
	/// xx again marks the diamond cost.
	/// </summary>
	public const string TASK_FINISH_USE_DIS_TILE = "是否花费xx钻石直接完成任务？";
	public const string UIDailyWishTitile = "每日登录奖励";

	#endregion

	#region 狗狗

	public const string MARRY_DATE = "结婚日期：";
	public const string DogsGenerationShowText = "代数";
	public const string DogsBreedShowText = "血统";
	public const string DogsGrowthText = "成长";
	public const string Birth_Show_Text = "生日";
	public const string Status_Show_Text = "状态";
	public const string Age_Show_Text = "年龄";
	public const string PureBloodText = "纯种";
	public const string MixedBloodText = "混血";
	/// <summary>
	/// GetDogGeneration fills {0} with the generation byte: 2 gives "第2代".
	/// </summary>
	public const string GenerationText = "第{0}代";
	/// <summary>
	/// Shared by GetDogAge, GetDogsMarryDays and GetDogPregTime, each of which passes whole days: 5
	/// gives "5天".
	/// </summary>
	public const string DaysText = "{0}天";
	/// <summary>
	/// GetDogsStatus chooses among these three texts: state 0 is single, 3 is pregnant and any
	/// other state is married.
	/// </summary>
	public const string SingleText = "单身";
	public const string MarriedText = "已婚";
	public const string PregnantText = "怀孕中";
	public const string NeedMaturityShowText = "成熟度不足";
	public const string LearnLastShowText = "请先学会前一个动作";
	public const string MaturityNotEnough_UseGrowPotion = "成熟度不足，是否使用成长药水？";
	public const string MaturityNotEnough_UseBigGrowPotion = "成熟度不足，是否使用大成长药水？";
	/// <summary>
	/// XX marks the diamond price in the two Buy texts.
	/// </summary>
	public const string MaturityNotEnough_BuyGrowPotion = "成熟度不足，是否花费XX钻石购买成长药水？";
	public const string MaturityNotEnough_BuyBigGrowPotion = "成熟度不足，是否花费XX钻石购买大成长药水？";
	public const string SkillLevelFull = "动作已经满级";
	public const string NeedSkillfulFullText = "熟练度未满";
	public const string UpdateLevel_NoActionCard = "缺少动作升级卡，是否购买？";
	public const string LackActionLevelUpCard = "缺少动作升级卡";
	public const string DogsHasNewAction = "狗狗学会了新动作";
	public const string DogsActionLevelUp = "动作升级成功";
	public const string SkillFull_ShowText = "熟练度已满";
	public const string UpdateLevel_Word_Text = "升级";
	public const string Learn_Word_Text = "学习";
	public const string ActionStrengthenTxt = "强化";
	public const string NotEnoughOnDogSoul = "狗魂不足";
	/// <summary>
	/// XX marks the dog soul cost.
	/// </summary>
	public const string StrengthNeedDogSoul = "强化需要XX狗魂，是否强化？";
	public const string CharmWord = "魅力";
	public const string AgileWord = "灵活";
	public const string StaminWord = "体力";

	#endregion

	#region 消息

	public const string MessageTitile = "消息";
	public const string MessageLabelText = "事件|消费|婚配|偷窃";
	public const string PRE_PAGE_TEXT = "上一页";
	public const string NEXT_PAGE_TEXT = "下一页";
	public const string Agree_Btn_Show_Text = "同意";
	public const string RefuseBtn_Show_Text = "拒绝";
	/// <summary>
	/// (1) appears before (0) here: for the parameter "A|B" the text reads "花费B购买了A", so part 0 is
	/// the goods and part 1 the cost. FeedLottery_Message, Message_Crowy and ConsumeUnLockRecord
	/// use the same reversed order.
	/// </summary>
	public const string MESSAGE_BuyGoods = "花费(1)购买了(0)";
	public const string MESSAGE_Recharge = "充值获得(0)钻石";
	/// <summary>
	/// Same text as MESSAGE_Recharge.
	/// </summary>
	public const string MESSAGE_WeGameRecharge = "充值获得(0)钻石";
	public const string MESSAGE_RepaireGoods = "花费(1)修理了(0)";
	public const string MESSAGE_GoodsExpired = "(0)已过期";
	public const string MESSAGE_DogEquipExpired = "狗狗的装备(0)已过期";
	public const string MESSAGE_RoomSetExpired = "房间装饰(0)已过期";
	public const string FeedLottery_Message = "花费(1)公会积分抽奖获得(0)";
	public const string Message_Crowy = "花费(1)刷新宝箱获得(0)";
	/// <summary>
	/// Here (0) comes before (1), so the parameter "A|B" gives "放生了A，获得B".
	/// </summary>
	public const string Message_Destroy = "放生了(0)，获得(1)";
	public const string InheritDog = "(0)继承了(1)的属性";
	public const string ChangeDogMessage = "(0)转换成了(1)";
	/// <summary>
	/// One part only: the parameter "5" gives "狗狗升到了5星".
	/// </summary>
	public const string MixStarDog = "狗狗升到了(0)星";
	public const string ConsumeDiamondBuyEnergyMessage = "花费(0)钻石购买了体力";
	public const string SellUnLockRecord = "回收了(0)，获得(1)";
	public const string ConsumeUnLockRecord = "花费(1)解锁了(0)";
	public const string Message_QuickFoster = "快速寄养获得(0)点(1)";
	public const string MESSAGE_Recharge_Member = "开通了会员";
	public const string GoldBagLvlUpLogInfo = "金币袋升到了(0)级";
	/// <summary>
	/// (0) is the diamonds spent and (1) the gold bought, the reverse of
	/// CashBuyGoldSuccessForFirstBuy, where (0) is the gold.
	/// </summary>
	public const string CashBuyGoldLogInfo = "花费(0)钻石购买了(1)金币";
	public const string MESSAGE_Proposal = "(0)向你的狗狗求婚";
	public const string MESSAGE_PassProposal = "(0)同意了你的求婚";
	public const string MESSAGE_RejectProposal = "(0)拒绝了你的求婚";
	public const string MESSAGE_BeBreakMarriaged = "(0)和你的狗狗离婚了";
	public const string MESSAGE_BreakMarriage = "你的狗狗和(0)离婚了";
	public const string MESSAGE_Copulation = "你的狗狗和(0)交配了";
	public const string MESSAGE_BeCopulated = "(0)和你的狗狗交配了";
	public const string MESSAGE_TakeCared = "(0)照顾了你的狗狗";
	public const string MESSAGE_Abortion = "你的狗狗流产了";
	public const string MESSAGE_MateAbortion = "(0)的狗狗流产了";
	public const string BirthChildLogInfo = "你的狗狗生下了(0)只小狗";
	public const string MESSAGE_BirthChild = "你的狗狗生下了小狗";
	/// <summary>
	/// Two parts: the owner's name, then the number of puppies.
	/// </summary>
	public const string MateBirthChildInfo = "(0)的狗狗生下了(1)只小狗";
	public const string MESSAGE_MateBirthChild = "(0)的狗狗生下了小狗";
	public const string Message_TakeDog = "领养了(0)";
	public const string Message_ExchangeDog = "兑换了(0)";
	public const string Message_ExchangeDogSoul = "兑换获得(0)狗魂";
	public const string Event_Mate_TakeInDogSoul = "获得了狗魂";
	/// <summary>
	/// (0) is the player who took the gold and (1) the amount: "A|30" gives "A抢走了你30金币".
	/// </summary>
	public const string Message_Rob = "(0)抢走了你(1)金币";
	public const string MESSAGE_Take_Gold = "(0)拿走了你(1)金币";
	public const string MESSAGE_Send_Comment_Me = "(0)给你留言：(1)";
	public const string MESSAGE_FRIEND_APPLY = "(0)申请加你为好友";
	public const string MESSAGE_Caress_Dog = "(0)抚摸了你的狗狗";
	public const string MESSAGE_Food_Dog = "(0)给你的狗狗喂了食";
	public const string MESSAGE_Water_Dog = "(0)给你的狗狗喂了水";
	public const string MESSAGE_Wash_Dog = "(0)给你的狗狗洗了澡";
	public const string MESSAGE_PraiseHouse = "赞了你的房间";
	public const string Message_RoomBoundGoods = "(0)在你的房间获得了(1)";
	public const string Message_CreatClan = "创建了公会(0)";
	public const string Message_DisbandClan = "解散了公会(0)";
	public const string Message_JoinClan = "加入了公会(0)";
	public const string Message_KickClan = "被踢出了公会(0)";
	public const string Message_QuitClan = "退出了公会(0)";
	public const string ClanFeed_Message = "使用了(0)个灵兽粮食";
	public const string Message_TakeSpointAward = "领取了(0)积分奖励";
	public const string Message_ExchangeCard = "兑换了(0)";
	/// <summary>"[a|b]" is the choice made by the log's sixth field; {0} is the motion name.</summary>
	public const string MotionStrengthEventResult = "(0)的狗狗强化{0}[成功|失败]";
	public const string Event_GuildSignIn = "(0)进行了公会签到";
	/// <summary>
	/// Three composite format items, so string.Format needs at least three arguments; with fewer it
	/// throws FormatException.
	/// </summary>
	public const string OpenChestLogInfo = "打开{0}，获得{1}个{2}";
	public const string Event_OneQuitGuildMessage = "(0)退出了公会";
	public const string MESSAGE_LoseLbsChallenged = "(0)挑战你失败了";
	public const string MESSAGE_WinLbsChallenged = "(0)挑战你成功了";
	/// <summary>
	/// The parameter "3" gives "你的狗狗升到了3级".
	/// </summary>
	public const string MESSAGE_DogLevelUp = "你的狗狗升到了(0)级";

	#endregion

	/// <summary>
	/// Log output is off on the phones and on elsewhere.
	/// </summary>
	public static void SetEnableLog()
	{
		// Debuger.EnableLog starts true, so anything logged before this call still prints, even on
		// phones; the switch takes effect only from this call on.
		Debuger.EnableLog = Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer;
	}
}
