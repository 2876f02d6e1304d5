// Stand-in for the game server's database: accounts by mac code and by login name, each with its
// role (gold, dogs, goods bag), diamonds, tasks and activity claims, kept in memory. Ids and
// prices come from the client's own config files (Resources/DogConfigs) when they are there;
// StartingData holds what those files do not give, in one place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using protocol;

public class Account
{
	public int UserID;
	public string LoginName;
	public string Password;
	public int Cash;
	public PtCntUserRoleInfo Role;
	public PtCntUserSelfInfo Self = new PtCntUserSelfInfo { ChargeTimesSet = string.Empty, HasFreshCowryTimeSet = string.Empty };
	public string RoleName;
	public readonly Dictionary<int, byte> TaskStates = new Dictionary<int, byte>();
	public readonly HashSet<int> TakenActivities = new HashSet<int>();
	public readonly Dictionary<int, string> LastBuyTimes = new Dictionary<int, string>();
	/// <summary>The best mini-game score by game id * 256 + game mode.</summary>
	public readonly Dictionary<int, int> GameScores = new Dictionary<int, int>();
	/// <summary>The game logs with their kind, oldest first.</summary>
	public readonly List<KeyValuePair<EnumGameLogType, PtCntUserGameLogInfo>> GameLogs = new List<KeyValuePair<EnumGameLogType, PtCntUserGameLogInfo>>();
	public int CashBuyGoldTimes;
	public string UnlockDogs = string.Empty;
	public string UnlockGoods = string.Empty;
	public string XCode = string.Empty;
	public long LastCntMsgNo;
	public long SvrMsgNo;
	public int EncryptKey;
	public int LastProtocolOrder;
	public int LoginDays;
	public DateTime LastLoginDay;
	public readonly HashSet<int> TakenLoginAwards = new HashSet<int>();
	public DateTime BriritixCardTakenDay;
	public DateTime LoginAwardDay;
	public DateTime RoleCreated;
}

/// <summary>
/// What the config files do not give: starting money and goods, prices the dog and pattern lists
/// leave out, the activities, and the ids used when a config file is missing.
/// </summary>
public static class StartingData
{
	public const int Cash = 100;
	public const int Gold = 5000;
	public const int CashGoodsID = 1;
	public const int GoldGoodsID = 2;
	public const int DirectFinishTaskCash = 5;
	public const int AdAwardCash = 1;
	public const int ActivityDays = 30;
	/// <summary>The newcomer's timed offer: diamonds of a pack in DiamondInfo.xml, open for these hours from the role's creation.</summary>
	public const int NewerTimedRechargeCash = 60;
	public const int NewerTimedRechargeHours = 72;
	public static readonly int[,] Goods = { { 1001, 5 }, { 1002, 5 } };
	public static int DogGoldPrice(int rareLevel) { return 2000 * rareLevel; }
	public static int DogCashPrice(int rareLevel) { return 20 * rareLevel; }
	public static int PatternGoldPrice(int patternID) { return 500 * patternID; }
	// activity type, id, name, condition (role level), award "gold|diamonds"
	public static readonly string[,] Activities =
	{
		{ "1", "101", "首充送财神", "0", "0|0" },
		{ "2", "201", "5级礼包", "5", "500|10" },
		{ "2", "202", "10级礼包", "10", "1000|20" },
		{ "3", "301", "每日福利", "1", "200|0" },
		{ "5", "501", "新手礼包", "1", "1000|10" },
		// The present (type 4), taken once a day; its award as the send-gift tab reads it, "gold|diamonds|goods".
		{ "4", PresentActivityID, "每日赠礼", "1", "300|0|0" },
	};
	public const string PresentActivityID = "401";
	// gift code, award goods id (1 diamonds, 2 gold, else goods), number; each code gives once
	public static readonly string[,] GiftCodes = { { "DOG-GOLD-1000", "2", "1000" }, { "DOG-GEM-20", "1", "20" }, { "DOG-FOOD-5", "1001", "5" } };
	public const string Dogs = "<r><Data DogItemID=\"101\" RareLevel=\"1\"/><Data DogItemID=\"102\" RareLevel=\"2\"/></r>";
	public const string GoodsInfo = "<r><Goods GoodsID=\"1001\" CashPrice=\"0\" GoldPrice=\"100\"/><Goods GoodsID=\"1002\" CashPrice=\"0\" GoldPrice=\"50\"/></r>";
	public const string Patterns = "<r><Data PatternID=\"1\"/></r>";
	public const string GoldMall = "<r><Data GoldNum=\"10000\" GoldPrice=\"10\"/></r>";
	public const string Tasks = "<r><Data TaskID=\"1001\" TaskType=\"0\"/></r>";
	public const string TaskAwards = "<r><Data TaskID=\"1001\" GoodsID=\"2\" Num=\"200\"/></r>";
	public const string LoginAwards = "<r><Data ContinuousLoginNum=\"1\" GoodsID=\"2\" GoodsNum=\"500\"/></r>";
	public const string Motions = "<r><Data ID=\"1\" strengthNeedDogSoul=\"10\"/></r>";
	public const int SkillUpCardID = 99010;
	/// <summary>The tasks a learnt trick does: motion id, task id (学会握手).</summary>
	public static readonly int[,] MotionTasks = { { 2, 1020 } };
}

public class ServerState
{
	public readonly List<XmlElement> Dogs, Goods, Patterns, GoldMall, Tasks, TaskAwards, LoginAwards, Motions;
	readonly Dictionary<string, Account> byMac = new Dictionary<string, Account>();
	readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
	readonly Dictionary<int, Account> byId = new Dictionary<int, Account>();
	public readonly HashSet<string> UsedGiftCodes = new HashSet<string>();
	int nextUserID = 10001;
	int nextDogID = 1;
	int nextOrder = 1;

	public ServerState(string configDir)
	{
		Dogs = Load(configDir, "PtDogInfo", StartingData.Dogs);
		Goods = Load(configDir, "PtGoodsInfo", StartingData.GoodsInfo);
		Patterns = Load(configDir, "PtPatternInfo", StartingData.Patterns);
		GoldMall = Load(configDir, "PtGoldMallInfo", StartingData.GoldMall);
		Tasks = Load(configDir, "PtTaskInfo", StartingData.Tasks);
		TaskAwards = Load(configDir, "PtTaskAwardInfo", StartingData.TaskAwards);
		LoginAwards = Load(configDir, "PtContinuousLoginAwardInfo", StartingData.LoginAwards);
		Motions = Load(configDir, "PtDogMotionInfo", StartingData.Motions);
	}

	static List<XmlElement> Load(string dir, string name, string fallback)
	{
		string file = Path.Combine(dir, name + ".xml");
		XmlDocument doc = new XmlDocument();
		if (File.Exists(file)) doc.Load(file); else doc.LoadXml(fallback);
		List<XmlElement> rows = new List<XmlElement>();
		foreach (XmlNode n in doc.DocumentElement.ChildNodes)
		{
			if (n is XmlElement e) rows.Add(e);
		}
		return rows;
	}

	public static int Int(XmlElement e, string attribute, int orElse = 0)
	{
		return e.HasAttribute(attribute) ? int.Parse(e.GetAttribute(attribute)) : orElse;
	}

	public XmlElement Find(List<XmlElement> rows, string key, int id)
	{
		return rows.Find(e => Int(e, key) == id);
	}

	public static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

	public bool HasAccount(string loginName) { return loginName != null && byName.ContainsKey(loginName); }
	public Account ById(int userID) { Account a; byId.TryGetValue(userID, out a); return a; }
	public IEnumerable<Account> All { get { return byId.Values; } }
	public string NewOrderID() { lock (this) return DateTime.Now.ToString("yyyyMMddHHmmss") + (nextOrder++).ToString("D4"); }

	Account NewAccount(string loginName, string password)
	{
		Account a = new Account { UserID = nextUserID++, LoginName = loginName, Password = password, Cash = StartingData.Cash };
		byId[a.UserID] = a;
		byName[loginName] = a;
		return a;
	}

	/// <summary>The account of a device, made on its first login.</summary>
	public Account ByMac(string mac)
	{
		Account a;
		if (!byMac.TryGetValue(mac, out a))
		{
			a = NewAccount(mac + ".Mac", string.Empty);
			byMac[mac] = a;
		}
		return a;
	}

	/// <summary>Counts the days logged in in a row: a day after the last one adds one, a later day starts again.</summary>
	public static void CountLoginDay(Account a)
	{
		DateTime today = DateTime.Today;
		if (a.LastLoginDay != today) a.TakenActivities.Remove(int.Parse(StartingData.PresentActivityID));
		a.LoginDays = a.LastLoginDay == today ? a.LoginDays : a.LastLoginDay == today.AddDays(-1) ? a.LoginDays + 1 : 1;
		a.LastLoginDay = today;
	}

	/// <summary>A new account, or null when the login name is taken.</summary>
	public Account Register(string loginName, string password)
	{
		return HasAccount(loginName) ? null : NewAccount(loginName, password);
	}

	public void CreateRole(Account a, PtUserRoleCreateInfo info)
	{
		a.RoleName = info.RoleName;
		a.RoleCreated = DateTime.Now;
		a.Role = new PtCntUserRoleInfo
		{
			UserID = a.UserID, RoleName = info.RoleName, Level = 1, Gold = StartingData.Gold, OnceHasDogBreeds = string.Empty,
			TakeGoldBagTime = Now(), ProtectEndTime = Now(), MemberExpireTime = Now(),
		};
		for (int i = 0; i < StartingData.Goods.GetLength(0); i++)
		{
			AddGoods(a, StartingData.Goods[i, 0], StartingData.Goods[i, 1]);
		}
		foreach (XmlElement t in Tasks)
		{
			a.TaskStates[Int(t, "TaskID")] = 0;
		}
		NewDog(a, info.DogItemID, info.DogNickName, info.DogGender);
	}

	public PtCntUserDogInfo NewDog(Account a, int dogItemID, string nickName, byte gender)
	{
		PtCntUserDogInfo dog = new PtCntUserDogInfo
		{
			UserDogID = nextDogID++, DogItemID = dogItemID, NickName = nickName, Gender = gender, GetTime = Now(),
			DogQuality = 1, Generations = 1, C_Icon = string.Empty, Bones = 10, C_MaxBones = 10, LastBonesCalcTime = Now(),
			C_MaxMaturity = 100, Health = 100, Food = 100, Water = 100, Clean = 100, LastMarryTime = string.Empty, LastParturitionTime = string.Empty,
		};
		a.Role.DogList.Add(dog);
		string breed = dogItemID.ToString();
		if (Array.IndexOf(a.Role.OnceHasDogBreeds.Split(','), breed) < 0)
		{
			a.Role.OnceHasDogBreeds = a.Role.OnceHasDogBreeds.Length == 0 ? breed : a.Role.OnceHasDogBreeds + "," + breed;
		}
		return dog;
	}

	/// <summary>Adds goods to the bag (one stack a goods id) and gives back the stack.</summary>
	public PtCntUserGoodsInfo AddGoods(Account a, int goodsID, int amount)
	{
		PtCntUserGoodsInfo stack = a.Role.GoodsBag.Find(g => g.GoodsID == goodsID);
		if (stack == null)
		{
			stack = new PtCntUserGoodsInfo { GoodsID = goodsID, UniqueID = goodsID.ToString() };
			a.Role.GoodsBag.Add(stack);
		}
		stack.Num += amount;
		return stack;
	}

	/// <summary>
	/// Takes a price in gold or diamonds; false, and nothing taken, when the money is short.
	/// </summary>
	public bool Pay(Account a, EnumMoneyType money, int price)
	{
		if (price <= 0 || (money == EnumMoneyType.EMT_Cash ? a.Cash : a.Role.Gold) < price)
		{
			return false;
		}
		if (money == EnumMoneyType.EMT_Cash) a.Cash -= price; else a.Role.Gold -= price;
		return true;
	}
}
