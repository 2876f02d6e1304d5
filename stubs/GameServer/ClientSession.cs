// Stand-in for the game's agent and proxy/game server: one TCP connection of the client. Cuts the
// client's frames ([int16 length][message][int64 cntmsgno]), undoes the socket XOR, unwraps
// C2PS_CommunitToServer, and answers each request it knows with the message its client handler
// reads, computed from ServerState. Game answers go back wrapped in PS2C_CommunitToClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Xml;
using protocol;

public class ClientSession
{
	static readonly Dictionary<short, string> names = new Dictionary<short, string>();
	static readonly HashSet<short> plain = new HashSet<short> { MsgId.C2PS_CommunitToServer, MsgId.C2PS_ReconnUseXcode, MsgId.C2PAS_AllocEntryPS, MsgId.C2PS_ActivePingCnt };
	static readonly byte[] xorKey = { 0x35, 0x6D, 0xB6 };
	static readonly Random random = new Random();

	readonly GameServer server;
	readonly TcpClient client;
	readonly NetworkStream stream;
	readonly string role;
	readonly List<byte[]> pending = new List<byte[]>();
	Account account;
	int loadguid;

	static ClientSession()
	{
		foreach (FieldInfo f in typeof(MsgId).GetFields())
		{
			names[(short)f.GetValue(null)] = f.Name;
		}
	}

	public ClientSession(GameServer server, TcpClient client, string role)
	{
		this.server = server;
		this.client = client;
		this.role = role;
		stream = client.GetStream();
	}

	ServerState State { get { return server.State; } }

	static string Name(short id) { string n; return names.TryGetValue(id, out n) ? n : "message " + id; }

	public void Run()
	{
		try
		{
			byte[] head = new byte[2];
			while (ReadFully(head))
			{
				byte[] body = new byte[BitConverter.ToUInt16(head, 0) - 2];
				if (body.Length < 10 || !ReadFully(body))
				{
					break;
				}
				byte[] msg = new byte[body.Length - 8];
				Array.Copy(body, msg, msg.Length);
				long cntmsgno = BitConverter.ToInt64(body, msg.Length);
				if (!plain.Contains(BitConverter.ToInt16(msg, 0)))
				{
					Decrypt(msg);
				}
				else if (BitConverter.ToInt16(msg, 0) == MsgId.C2PS_CommunitToServer)
				{
					// [svrtype][PtByteList: inner length, inner message XORed from its offset 2]
					ProtoReader r = new ProtoReader(msg);
					r.ReadShort();
					PtByteList list = r.Read<PtByteList>();
					msg = new byte[list.Count - 2];
					list.CopyTo(2, msg, 0, msg.Length);
					Decrypt(msg);
				}
				Handle(msg, cntmsgno);
			}
		}
		catch (Exception e)
		{
			GameServer.Log(role + ": " + e.GetType().Name + ": " + e.Message);
		}
		client.Close();
		GameServer.Log(role + ": connection closed");
	}

	bool ReadFully(byte[] buffer)
	{
		for (int got = 0, n; got < buffer.Length; got += n)
		{
			if ((n = stream.Read(buffer, got, buffer.Length - got)) <= 0)
			{
				return false;
			}
		}
		return true;
	}

	static void Decrypt(byte[] msg)
	{
		for (int i = 2; i < msg.Length; i++)
		{
			msg[i] ^= xorKey[(i - 2) % 3];
		}
	}

	void Handle(byte[] msg, long cntmsgno)
	{
		ProtoReader r = new ProtoReader(msg);
		bool answered;
		lock (pending)
		{
			lock (State)
			{
				answered = Answer(r);
				// The last client message no a reconnect reports; the reconnect itself does not count.
				if (account != null && r.Id != MsgId.C2PS_ReconnUseXcode)
				{
					account.LastCntMsgNo = cntmsgno;
				}
			}
			GameServer.Log(role + ": read " + Name(r.Id) + " (" + msg.Length + " bytes, no " + cntmsgno + ")" + (answered ? string.Empty : ", not answered"));
			Flush();
		}
	}

	/// <summary>A game message the server sends unasked, to a logged-in client.</summary>
	public void Push(ProtoWriter w)
	{
		lock (pending)
		{
			if (account != null)
			{
				lock (State) Reply(w);
				Flush();
			}
		}
	}

	void Flush()
	{
		foreach (byte[] m in pending)
		{
			byte[] frame = new byte[m.Length + 2];
			BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
			m.CopyTo(frame, 2);
			stream.Write(frame, 0, frame.Length);
			short id = BitConverter.ToInt16(m, 0);
			if (id == MsgId.PS2C_CommunitToClient)
			{
				id = BitConverter.ToInt16(m, 2 + 2 + 8 + 2 + 2);
			}
			GameServer.Log(role + ": sent " + Name(id) + " (" + m.Length + " bytes)");
		}
		pending.Clear();
	}

	/// <summary>A message of the proxy or agent itself, parsed by ServerCommunit_PS6C.</summary>
	void Direct(ProtoWriter w) { pending.Add(w.ToArray()); }

	/// <summary>A game message, wrapped as PS2C_CommunitToClient with the next server message no.</summary>
	void Reply(ProtoWriter w)
	{
		byte[] inner = w.ToArray();
		PtByteList list = new PtByteList();
		list.AddRange(BitConverter.GetBytes((short)inner.Length));
		list.AddRange(inner);
		long svrmsgno = account != null ? ++account.SvrMsgNo : 0;
		pending.Add(new ProtoWriter(MsgId.PS2C_CommunitToClient).Write((short)1).Write(svrmsgno).Write(list).ToArray());
	}

	static PtKeyValueInfo Err(string key) { return new PtKeyValueInfo { Key = key, Value = key }; }

	static string NoMoney(EnumMoneyType money) { return money == EnumMoneyType.EMT_Cash ? "CashNotEnough" : "GoldNotEnough"; }

	/// <summary>
	/// A gift tab's claim (login day, level gift, invite) is answered with its result and then the
	/// refreshed list, the two answers the tab waits for before it asks for the list itself.
	/// </summary>
	void ListAfterClaim(ProtoWriter listRequest) { AnswerGame(new ProtoReader(listRequest.ToArray()), account.Role); }

	void PushMoney()
	{
		Reply(new ProtoWriter(MsgId.LS2C_UpdateUserMoney2C).Write(account.Role.Gold).Write(0).Write(account.Role.GoldBag).Write(account.Role.TakeGoldBagTime));
		Reply(new ProtoWriter(MsgId.LS2C_UpdateUserCash2C).Write(account.Cash));
	}

	/// <summary>A new load and encrypt key for the enter-game data; the client restarts its order.</summary>
	void NewKey()
	{
		account.EncryptKey = random.Next(1, 10000);
		account.LastProtocolOrder = 0;
		loadguid++;
	}

	void SendEnterGame()
	{
		PtCntUserRoleInfo role = account.Role;
		NewKey();
		Reply(new ProtoWriter(MsgId.LS2C_UserEnterGameOK_Send1).Write(loadguid).Write(role).Write(account.Self));
		Reply(new ProtoWriter(MsgId.LS2C_UserEnterGameOK_Send2).Write(loadguid).Write((byte)0).Write(role.GoodsBag));
		Reply(new ProtoWriter(MsgId.LS2C_UserEnterGameOK_Send5).Write(loadguid).Write((byte)0).Write(role.GatherList));
		Reply(new ProtoWriter(MsgId.LS2C_UserEnterGameOK_Send6).Write(loadguid).Write((byte)0).Write(role.DogList));
		Reply(new ProtoWriter(MsgId.LS2C_UserEnterGameOK_Send7).Write(loadguid).Write((byte)0).Write(role.AddBuffList));
		Reply(new ProtoWriter(MsgId.LS2C_UserEnterGameOK_SendOver).Write(loadguid).Write(account.CashBuyGoldTimes).Write(account.EncryptKey));
	}

	/// <summary>
	/// At the role's first login of a day: the days logged in in a row and that day's award (diamonds,
	/// gold or a goods id), which the login activity gives when claimed.
	/// </summary>
	void SendLoginAward()
	{
		if (account.LoginAwardDay == DateTime.Today)
		{
			return;
		}
		account.LoginAwardDay = DateTime.Today;
		XmlElement a = State.Find(State.LoginAwards, "ContinuousLoginNum", account.LoginDays);
		int goodsid = a == null ? 0 : ServerState.Int(a, "GoodsID"), amount = a == null ? 0 : ServerState.Int(a, "GoodsNum");
		Reply(new ProtoWriter(MsgId.LS2C_HasContinousLoginAward).Write(account.LoginDays).Write(goodsid == StartingData.CashGoodsID ? amount : 0)
			.Write(goodsid == StartingData.GoldGoodsID ? amount : 0).Write(0).Write(goodsid == StartingData.CashGoodsID || goodsid == StartingData.GoldGoodsID ? 0 : goodsid));
	}

	/// <summary>
	/// Queues the answers to one request; false when the request is not answered here.
	/// </summary>
	bool Answer(ProtoReader r)
	{
		switch (r.Id)
		{
			case MsgId.C2PAS_AllocEntryPS:
				Direct(new ProtoWriter(MsgId.PAS2C_NotifyGameZoneInfo).Write("Dog").Write("1"));
				Direct(new ProtoWriter(MsgId.PAS2C_AllocEntryPSResult).Write(GameServer.ServerName).Write(server.Host).Write((short)server.Port("ProxyPort")).Write(GameServer.CurrentVersion));
				return true;
			case MsgId.C2PS_ActivePingCnt:
				return true;
			case MsgId.C2PS_ReconnUseXcode:
			{
				int userid = r.ReadInt();
				string xcode = r.ReadString();
				long lastsvrmsgno = r.ReadLong();
				Account a = State.ById(userid);
				if (a == null || a.XCode.Length == 0 || a.XCode != xcode)
				{
					Direct(new ProtoWriter(MsgId.PS2C_ReconnUseXcodeFail).Write(Err("UnknownError")).Write(userid).Write(xcode).Write(lastsvrmsgno));
					return true;
				}
				account = a;
				Direct(new ProtoWriter(MsgId.PS2C_ReconnUseXcodeOK).Write(userid).Write(xcode).Write(lastsvrmsgno).Write(a.LastCntMsgNo));
				return true;
			}
			case MsgId.C2AS_UserLoginWithMacCode:
				if (server.Full)
				{
					Reply(new ProtoWriter(MsgId.AS2C_UserLoginWithMacCodeFail).Write(Err("ServerBusy")).Write(r.ReadString()).Write(r.ReadByte()));
					return true;
				}
				account = State.ByMac(r.ReadString());
				ServerState.CountLoginDay(account);
				Reply(new ProtoWriter(MsgId.AS2C_UserLoginWithMacCodeOK).Write(new PtCntUserInfo { UserID = account.UserID, LoginName = account.LoginName, Cash = account.Cash }).Write(ServerState.Now()));
				account.XCode = Guid.NewGuid().ToString("N");
				Direct(new ProtoWriter(MsgId.PS2C_SendReconnXcode).Write(account.XCode));
				if (account.Role == null)
				{
					Reply(new ProtoWriter(MsgId.AS2C_UserNeedCreateRole));
				}
				else
				{
					SendEnterGame();
					SendLoginAward();
				}
				return true;
			case MsgId.C2AS_UserRegAccount:
			{
				string loginName = r.ReadString(), password = r.ReadString(), email = r.ReadString();
				byte devicetype = r.ReadByte();
				Account a = State.Register(loginName, password);
				Reply(a == null
					? new ProtoWriter(MsgId.AS2C_UserRegAccountFail).Write(Err("AccountExist")).Write(loginName).Write(password).Write(email).Write(devicetype)
					: new ProtoWriter(MsgId.AS2C_UserRegAccountOK).Write(a.UserID).Write(loginName));
				return true;
			}
		}
		if (account == null)
		{
			return false;
		}
		if (r.Id == MsgId.C2LS_UserCreateRole)
		{
			PtUserRoleCreateInfo info = r.Read<PtUserRoleCreateInfo>();
			if (account.Role != null || State.Find(State.Dogs, "DogItemID", info.DogItemID) == null)
			{
				Reply(new ProtoWriter(MsgId.LS2C_UserCreateRoleFail).Write(Err(account.Role != null ? "UnknownError" : "DogNotExist")).Write(info));
				return true;
			}
			State.CreateRole(account, info);
			NewKey();
			Reply(new ProtoWriter(MsgId.LS2C_UserCreateRoleOK_Send1).Write(loadguid).Write(account.Role).Write(account.Self));
			Reply(new ProtoWriter(MsgId.LS2C_UserCreateRoleOK_Send2).Write(loadguid).Write((byte)0).Write(account.Role.GoodsBag));
			Reply(new ProtoWriter(MsgId.LS2C_UserCreateRoleOK_SendOver).Write(loadguid).Write(account.Cash).Write(account.EncryptKey));
			SendLoginAward();
			return true;
		}
		// The kennel lists the dogs to buy before the role exists.
		return (account.Role != null || r.Id == MsgId.C2LS_OpenDogMall) && AnswerGame(r, account.Role);
	}

	bool AnswerGame(ProtoReader r, PtCntUserRoleInfo role)
	{
		switch (r.Id)
		{
			case MsgId.C2LS_GetCurrSvrTime:
				Reply(new ProtoWriter(MsgId.LS2C_GetCurrSvrTimeResult).Write(ServerState.Now()));
				return true;
			case MsgId.C2LS_GetGameScore:
			{
				int dogid = r.ReadInt();
				short gameid = r.ReadShort();
				byte mode = r.ReadByte();
				int score;
				account.GameScores.TryGetValue(gameid * 256 + mode, out score);
				Reply(new ProtoWriter(MsgId.LS2C_GetGameScoreOK).Write(dogid).Write(gameid).Write(mode).Write(score).Write(ServerState.Now()).Write(0));
				return true;
			}
			case MsgId.C2BS_GetMyGameLogList:
			{
				// A page of ten logs of one kind, newest first.
				EnumGameLogType logtype = (EnumGameLogType)r.ReadInt();
				byte pageno = r.ReadByte();
				PtCntUserGameLogList page = new PtCntUserGameLogList();
				page.AddRange(account.GameLogs.Where(l => l.Key == logtype).Select(l => l.Value).Reverse().Skip(pageno * 10).Take(10));
				Reply(new ProtoWriter(MsgId.BS2C_GetMyGameLogListOK).Write((int)logtype).Write(pageno).Write(page));
				return true;
			}
			case MsgId.C2LS_OpenDogMall:
			{
				PtCntDogMallList list = new PtCntDogMallList();
				foreach (XmlElement d in State.Dogs)
				{
					int rare = ServerState.Int(d, "RareLevel", 1);
					list.Add(new PtCntDogMallInfo { DogItemID = ServerState.Int(d, "DogItemID"), CurrCashPrice = StartingData.DogCashPrice(rare), CurrGoldPrice = StartingData.DogGoldPrice(rare) });
				}
				Reply(new ProtoWriter(MsgId.LS2C_OpenDogMallResult).Write(list));
				return true;
			}
			case MsgId.C2LS_BuyDog:
			{
				int dogitemid = r.ReadInt();
				string nick = r.ReadString();
				byte gender = r.ReadByte();
				EnumMoneyType money = (EnumMoneyType)r.ReadInt();
				XmlElement d = State.Find(State.Dogs, "DogItemID", dogitemid);
				int rare = d == null ? 0 : ServerState.Int(d, "RareLevel", 1);
				if (d == null || !State.Pay(account, money, money == EnumMoneyType.EMT_Cash ? StartingData.DogCashPrice(rare) : StartingData.DogGoldPrice(rare)))
				{
					Reply(new ProtoWriter(MsgId.LS2C_BuyDogFail).Write(Err(d == null ? "DogNotExist" : NoMoney(money))).Write(dogitemid).Write(nick).Write(gender).Write((int)money));
					return true;
				}
				PtCntUserDogInfo dog = State.NewDog(account, dogitemid, nick, gender);
				Reply(new ProtoWriter(MsgId.LS2C_BuyDogOK).Write(dog).Write(role.OnceHasDogBreeds).Write(role.C_HasDogTitle).Write(account.Self.C_TempDiscountAvailableNum));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_UnlockDogs:
			{
				// A mall dog is unlocked for its diamond price.
				int dogid = r.ReadInt();
				XmlElement d = State.Find(State.Dogs, "DogItemID", dogid);
				int price = d == null ? 0 : StartingData.DogCashPrice(ServerState.Int(d, "RareLevel", 1));
				if (d == null || !State.Pay(account, EnumMoneyType.EMT_Cash, price))
				{
					Reply(new ProtoWriter(MsgId.LS2C_UnlockDogsFail).Write(Err(d == null ? "DogNotExist" : NoMoney(EnumMoneyType.EMT_Cash))).Write(dogid));
					return true;
				}
				account.UnlockDogs = account.UnlockDogs.Length == 0 ? dogid.ToString() : account.UnlockDogs + "," + dogid;
				GameLog(EnumGameLogType.EGLT_Expense, EnumGameLogContext.EGLC_UnlockDogs, dogid + "|" + price);
				Reply(new ProtoWriter(MsgId.LS2C_UnlockDogsOK).Write(dogid).Write(price).Write(account.UnlockDogs));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_FreshCowry:
			{
				// A dog chest opened gives one of the first goods; its group's time is kept, from which the
				// client counts down to the next.
				int group = r.ReadInt();
				byte canUseCash = r.ReadByte();
				Dictionary<string, string> times = HelperTool.StringSplitReturnDic(account.Self.HasFreshCowryTimeSet, ';', '=');
				times[group.ToString()] = ServerState.Now();
				List<string> set = new List<string>();
				foreach (KeyValuePair<string, string> t in times) set.Add(t.Key + "=" + t.Value);
				account.Self.HasFreshCowryTimeSet = string.Join(";", set.ToArray());
				PtCntUserGoodsInfo award = State.AddGoods(account, ServerState.Int(State.Goods[0], "GoodsID"), 1);
				Reply(new ProtoWriter(MsgId.LS2C_FreshCowryOK).Write(group).Write(canUseCash).Write(0).Write(0).Write(award.GoodsID).Write(1).Write(0).Write(account.Self.HasFreshCowryTimeSet));
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserGoods2C).Write(award));
				return true;
			}
			case MsgId.C2LS_OpenGoodsMall:
			{
				int mallid = r.ReadInt();
				string viewclass = r.ReadString();
				PtCntGoodsMallList list = new PtCntGoodsMallList();
				foreach (XmlElement g in State.Goods)
				{
					PtCntGoodsMallInfo info = new PtCntGoodsMallInfo { GoodsID = ServerState.Int(g, "GoodsID"), CurrCashPrice = ServerState.Int(g, "CashPrice"), CurrGoldPrice = ServerState.Int(g, "GoldPrice") };
					if (info.CurrCashPrice > 0 || info.CurrGoldPrice > 0) list.Add(info);
				}
				Reply(new ProtoWriter(MsgId.LS2C_OpenGoodsMallResult).Write(mallid).Write(viewclass).Write(list));
				return true;
			}
			case MsgId.C2LS_BuyGoods:
			{
				int mallid = r.ReadInt(), goodsid = r.ReadInt(), buynum = r.ReadInt();
				EnumMoneyType money = (EnumMoneyType)r.ReadInt();
				XmlElement g = State.Find(State.Goods, "GoodsID", goodsid);
				int price = g == null || buynum <= 0 ? 0 : ServerState.Int(g, money == EnumMoneyType.EMT_Cash ? "CashPrice" : "GoldPrice") * buynum;
				if (!State.Pay(account, money, price))
				{
					Reply(new ProtoWriter(MsgId.LS2C_BuyGoodsFail).Write(Err(price == 0 ? "UnknownError" : NoMoney(money))).Write(mallid).Write(goodsid).Write(buynum).Write((int)money));
					return true;
				}
				PtCntUserGoodsInfo stack = State.AddGoods(account, goodsid, buynum);
				account.LastBuyTimes[goodsid] = ServerState.Now();
				GameLog(EnumGameLogType.EGLT_Expense, EnumGameLogContext.EGLC_BuyGoods, goodsid + "|" + price);
				PtCntUserGoodsList got = new PtCntUserGoodsList();
				got.Add(new PtCntUserGoodsInfo { GoodsID = goodsid, UniqueID = stack.UniqueID, Num = buynum });
				Reply(new ProtoWriter(MsgId.LS2C_BuyGoodsOK).Write(mallid).Write(got).Write(account.Self.C_TempDiscountAvailableNum));
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserGoods2C).Write(stack));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_OpenPatternMall:
			{
				PtCntPatternMallList list = new PtCntPatternMallList();
				foreach (XmlElement p in State.Patterns)
				{
					int id = ServerState.Int(p, "PatternID");
					list.Add(new PtCntPatternMallInfo { PatternID = id, CurrGoldPrice = StartingData.PatternGoldPrice(id) });
				}
				Reply(new ProtoWriter(MsgId.LS2C_OpenPatternMallResult).Write(list));
				return true;
			}
			case MsgId.C2LS_DogDrawPattern:
			{
				// A pattern id above 0 is paid at the pattern mall's gold price; 0 or less takes the tattoo off.
				int userdogid = r.ReadInt(), drawgoodsid = r.ReadInt();
				string drawgoodsunique = r.ReadString();
				byte resetAll = r.ReadByte();
				int patternid = r.ReadInt();
				string patternpos = r.ReadString();
				if (patternid > 0 && (State.Find(State.Patterns, "PatternID", patternid) == null || !State.Pay(account, EnumMoneyType.EMT_Gold, StartingData.PatternGoldPrice(patternid))))
				{
					return false;
				}
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserDogPattern2C).Write(userdogid).Write(new PtCntUserDogPatternInfo { PatternID = Math.Max(0, patternid), PatternPos = patternpos }));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_CashBuyGold:
			{
				int goldnum = r.ReadInt();
				XmlElement row = State.Find(State.GoldMall, "GoldNum", goldnum);
				int price = row == null ? 0 : ServerState.Int(row, "GoldPrice");
				if (!State.Pay(account, EnumMoneyType.EMT_Cash, price))
				{
					Reply(new ProtoWriter(MsgId.LS2C_CashBuyGoldFail).Write(Err(price == 0 ? "UnknownError" : "CashNotEnough")).Write(goldnum));
					return true;
				}
				role.Gold += goldnum;
				account.CashBuyGoldTimes++;
				Reply(new ProtoWriter(MsgId.LS2C_CashBuyGoldOK).Write(goldnum).Write(goldnum).Write(account.CashBuyGoldTimes).Write((byte)0).Write(price));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_QueryGoodsBuyTime:
			{
				int goodsid = r.ReadInt();
				string last;
				Reply(new ProtoWriter(MsgId.LS2C_QueryGoodsBuyTimeResult).Write(goodsid).Write(account.LastBuyTimes.TryGetValue(goodsid, out last) ? last : "1900-01-01 00:00:00"));
				return true;
			}
			case MsgId.C2LS_GetActivityList:
			{
				byte type = r.ReadByte();
				PtCntActivityList list = new PtCntActivityList();
				for (int i = 0; i < StartingData.Activities.GetLength(0); i++)
				{
					if (StartingData.Activities[i, 0] == type.ToString()) list.Add(Activity(i));
				}
				Reply(new ProtoWriter(MsgId.LS2C_GetActivityListOK).Write(type).Write(list));
				return true;
			}
			case MsgId.C2LS_GetPresentActivityInfo:
			{
				byte type = r.ReadByte();
				int i = ActivityRow(type, -1);
				Reply(i < 0
					? new ProtoWriter(MsgId.LS2C_GetPresentActivityInfoFail).Write(Err("UnknownError")).Write(type)
					: new ProtoWriter(MsgId.LS2C_GetPresentActivityInfoOK).Write(type).Write(Activity(i)));
				return true;
			}
			case MsgId.C2LS_TakeActivityAward:
			{
				byte type = r.ReadByte();
				int id = r.ReadInt();
				int i = ActivityRow(type, id);
				if (i < 0 || account.TakenActivities.Contains(id) || role.Level < int.Parse(StartingData.Activities[i, 3]))
				{
					Reply(new ProtoWriter(MsgId.LS2C_TakeActivityAwardFail).Write(Err(i < 0 ? "UnknownError" : account.TakenActivities.Contains(id) ? "TaskAwardTaken" : "LevelNotEnough")).Write(type).Write(id));
					if (type == 2) ListAfterClaim(new ProtoWriter(MsgId.C2LS_GetActivityList).Write(type));
					return true;
				}
				string[] award = StartingData.Activities[i, 4].Split('|');
				int gold = int.Parse(award[0]), cash = int.Parse(award[1]);
				account.TakenActivities.Add(id);
				role.Gold += gold;
				account.Cash += cash;
				Reply(new ProtoWriter(MsgId.LS2C_TakeActivityAwardOK).Write(type).Write(id).Write(cash).Write(gold).Write(new PtCntUserGoodsList()));
				PushMoney();
				if (type == 2) ListAfterClaim(new ProtoWriter(MsgId.C2LS_GetActivityList).Write(type));
				return true;
			}
			case MsgId.C2LS_RequestRecharge:
			{
				// Only leave to start a store payment; the payment itself is never confirmed here.
				int chargeCash = r.ReadInt();
				Reply(new ProtoWriter(MsgId.LS2C_RequestRechargeOK).Write(chargeCash).Write((byte)1));
				return true;
			}
			case MsgId.C2LS_CheckNewerTimedRecharge:
			{
				// The newcomer's offer is open to a role that has never recharged, until its end time.
				bool never = account.Self.ChargeTimesSet.Length == 0;
				string end = account.RoleCreated.AddHours(StartingData.NewerTimedRechargeHours).ToString("yyyy-MM-dd HH:mm:ss");
				Reply(new ProtoWriter(MsgId.LS2C_CheckNewerTimedRechargeResult).Write(StartingData.NewerTimedRechargeCash).Write((byte)1).Write(end).Write((byte)(never ? 1 : 0)));
				return true;
			}
			case MsgId.C2LS_BuyCashOnApple:
			{
				// A store receipt cannot be checked here: real-money purchases are never confirmed.
				string productID = r.ReadString(), receipt = r.ReadString();
				Reply(new ProtoWriter(MsgId.LS2C_BuyCashOnAppleFail).Write(Err("UnknownError")).Write(productID).Write(receipt));
				return true;
			}
			case MsgId.C2LS_CntGiveCash:
			{
				// Diamonds from an offer wall, sent with the order number and the token made from the
				// enter-game key (NetBase.GetProtocolIDEncryptDta); a wrong token or an old order is refused.
				int order = r.ReadInt(), token = r.ReadInt(), cashnum = r.ReadInt();
				string givefor = r.ReadString();
				if (cashnum <= 0 || !TakeOrder(order, token))
				{
					Reply(new ProtoWriter(MsgId.LS2C_CntGiveCashFail).Write(Err("UnknownError")).Write(cashnum).Write(givefor));
					return true;
				}
				account.Cash += cashnum;
				Reply(new ProtoWriter(MsgId.LS2C_CntGiveCashOK).Write(cashnum).Write(givefor).Write(cashnum));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_CntAddAdCount:
			{
				// A watched ad, sent with the order number and token as above; each one gives its diamonds.
				int order = r.ReadInt(), token = r.ReadInt(), userdogid = r.ReadInt(), addcount = r.ReadInt();
				string givefor = r.ReadString();
				if (addcount <= 0 || !TakeOrder(order, token))
				{
					Reply(new ProtoWriter(MsgId.LS2C_CntAddAdCountFail).Write(Err("UnknownError")).Write(userdogid).Write(addcount).Write(givefor));
					return true;
				}
				account.Cash += addcount * StartingData.AdAwardCash;
				Reply(new ProtoWriter(MsgId.LS2C_CntAddAdCountOK).Write(userdogid).Write(addcount).Write(givefor).Write(addcount * StartingData.AdAwardCash));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_UnlockGoods:
			{
				// A shop item is unlocked for its diamond price; one with none cannot be.
				int goodsid = r.ReadInt();
				XmlElement g = State.Find(State.Goods, "GoodsID", goodsid);
				int price = g == null ? 0 : ServerState.Int(g, "CashPrice");
				if (!State.Pay(account, EnumMoneyType.EMT_Cash, price))
				{
					Reply(new ProtoWriter(MsgId.LS2C_UnlockGoodsFail).Write(Err(price == 0 ? "UnknownError" : "CashNotEnough")).Write(goodsid));
					return true;
				}
				account.UnlockGoods = account.UnlockGoods.Length == 0 ? goodsid.ToString() : account.UnlockGoods + "," + goodsid;
				Reply(new ProtoWriter(MsgId.LS2C_UnlockGoodsOK).Write(goodsid).Write(price).Write(account.UnlockGoods));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_ExchangeActiveCard:
			{
				// A known code gives its award once; an unknown or used one is refused.
				string cardcode = r.ReadString();
				int c = Enumerable.Range(0, StartingData.GiftCodes.GetLength(0)).FirstOrDefault(i => StartingData.GiftCodes[i, 0] == cardcode, -1);
				if (c < 0 || !State.UsedGiftCodes.Add(cardcode))
				{
					Reply(new ProtoWriter(MsgId.LS2C_ExchangeActiveCardFail).Write(Err("UnknownError")).Write(cardcode));
					return true;
				}
				int goodsid = int.Parse(StartingData.GiftCodes[c, 1]), amount = int.Parse(StartingData.GiftCodes[c, 2]);
				Give(role, goodsid, amount);
				Reply(new ProtoWriter(MsgId.LS2C_ExchangeActiveCardOK).Write(cardcode).Write(goodsid).Write(amount).Write(new PtCntUserGoodsList()));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_TakeGodOfWealthAward:
			{
				// Both awards are for players who have recharged, which no one does here.
				int activityID = r.ReadInt(), inputCash = r.ReadInt();
				Reply(new ProtoWriter(MsgId.LS2C_TakeGodOfWealthAwardFail).Write(Err("CashNotEnough")).Write(activityID).Write(inputCash));
				return true;
			}
			case MsgId.C2LS_TakeDayPresent4ChargeAward:
				Reply(new ProtoWriter(MsgId.LS2C_TakeDayPresent4ChargeAwardFail).Write(Err("CashNotEnough")).Write(r.ReadInt()));
				return true;
			case MsgId.C2LS_GetTaskList:
			{
				byte type = r.ReadByte();
				PtCntUserTaskList list = new PtCntUserTaskList();
				foreach (XmlElement t in State.Tasks)
				{
					int id = ServerState.Int(t, "TaskID");
					if (ServerState.Int(t, "TaskType") == type && account.TaskStates.ContainsKey(id))
					{
						list.Add(new PtCntUserTaskInfo { TaskID = id, State = account.TaskStates[id] });
					}
				}
				Reply(new ProtoWriter(MsgId.LS2C_GetTaskListOK).Write(type).Write(list));
				return true;
			}
			case MsgId.C2LS_DirectFinishTask:
			{
				int taskid = r.ReadInt();
				byte state;
				XmlElement t = State.Find(State.Tasks, "TaskID", taskid);
				if (t == null || !account.TaskStates.TryGetValue(taskid, out state) || state != 0
					|| !State.Pay(account, EnumMoneyType.EMT_Cash, ServerState.Int(t, "FinishableCash", StartingData.DirectFinishTaskCash)))
				{
					Reply(new ProtoWriter(MsgId.LS2C_DirectFinishTaskFail).Write(Err(t == null || account.TaskStates.GetValueOrDefault(taskid) != 0 ? "UnknownError" : "CashNotEnough")).Write(taskid));
					return true;
				}
				account.TaskStates[taskid] = (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED;
				Reply(new ProtoWriter(MsgId.LS2C_DirectFinishTaskOK).Write(taskid));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_TakeTaskAward:
			{
				int taskid = r.ReadInt();
				byte state;
				account.TaskStates.TryGetValue(taskid, out state);
				if (state != (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED)
				{
					Reply(new ProtoWriter(MsgId.LS2C_TakeTaskAwardFail).Write(Err(state > (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED ? "TaskAwardTaken" : "TaskNotFinish")).Write(taskid));
					return true;
				}
				account.TaskStates[taskid] = 2;
				foreach (XmlElement a in State.TaskAwards.FindAll(e => ServerState.Int(e, "TaskID") == taskid))
				{
					int goodsid = ServerState.Int(a, "GoodsID"), amount = ServerState.Int(a, "Num");
					if (goodsid == StartingData.CashGoodsID) account.Cash += amount;
					else if (goodsid == StartingData.GoldGoodsID) role.Gold += amount;
					else if (State.Find(State.Goods, "GoodsID", goodsid) != null) Reply(new ProtoWriter(MsgId.LS2C_UpdateUserGoods2C).Write(State.AddGoods(account, goodsid, amount)));
				}
				Reply(new ProtoWriter(MsgId.LS2C_TakeTaskAwardOK).Write(taskid));
				PushMoney();
				return true;
			}
			case MsgId.C2LS_UseDogRestoreGoods:
			{
				int userid = r.ReadInt(), dogid = r.ReadInt(), goodsid = r.ReadInt();
				string unique = r.ReadString();
				r.ReadInt();
				int maturity = r.ReadInt(), gold = r.ReadInt();
				// The goods' own effect (a grow potion's maturity) comes from its goods data, not from the client.
				XmlElement goods = State.Find(State.Goods, "GoodsID", goodsid);
				maturity = goods == null ? 0 : ServerState.Int(goods, "Maturity");
				PtCntUserDogInfo dog = role.DogList.Find(d => d.UserDogID == dogid);
				PtCntUserGoodsInfo stack = role.GoodsBag.Find(g => g.GoodsID == goodsid);
				if (userid != account.UserID || dog == null || stack == null || stack.Num < 1)
				{
					Reply(new ProtoWriter(MsgId.LS2C_UseDogRestoreGoodsFail).Write(Err(dog == null ? "DogNotExist" : "GoodsNotEnough")).Write(userid).Write(dogid).Write(goodsid).Write(unique));
					return true;
				}
				dog.Maturity = Math.Min(dog.C_MaxMaturity, dog.Maturity + maturity);
				role.Gold += gold;
				// The dog's new maturity is sent before the answer, whose listener reads it.
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserDog2C).Write(dog));
				Reply(new ProtoWriter(MsgId.LS2C_UseDogRestoreGoodsOK).Write(userid).Write(dogid).Write(goodsid).Write(unique).Write(0).Write(maturity).Write(gold).Write(0));
				Consume(stack);
				PushMoney();
				return true;
			}
			case MsgId.C2LS_DogMotionLevelUp:
			{
				// Learning (level 1) needs the dog's maturity full; each later level takes a level-up card.
				int dogid = r.ReadInt();
				short motionid = r.ReadShort();
				byte target = r.ReadByte();
				PtCntUserDogInfo dog = role.DogList.Find(d => d.UserDogID == dogid);
				PtCntUserDogMotionInfo motion = dog == null ? null : dog.MotionList.Find(m => m.MotionID == motionid);
				PtCntUserGoodsInfo card = role.GoodsBag.Find(g => g.GoodsID == StartingData.SkillUpCardID && g.Num > 0);
				if (dog == null || State.Find(State.Motions, "ID", motionid) == null || target != (motion == null ? 1 : motion.Level + 1)
					|| (target == 1 ? dog.Maturity < dog.C_MaxMaturity : card == null))
				{
					Reply(new ProtoWriter(MsgId.LS2C_DogMotionLevelUpFail).Write(Err(dog == null ? "DogNotExist" : target > 1 && card == null ? "GoodsNotEnough" : "UnknownError")).Write(dogid).Write(motionid).Write(target));
					return true;
				}
				if (motion == null) dog.MotionList.Add(motion = new PtCntUserDogMotionInfo { MotionID = motionid });
				else Consume(card);
				motion.Level = target;
				motion.SkillExp = 0;
				Reply(new ProtoWriter(MsgId.LS2C_DogMotionLevelUpOK).Write(dogid).Write(motionid).Write(target));
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserDogMotion2C).Write(dogid).Write(motion));
				for (int i = 0; i < StartingData.MotionTasks.GetLength(0); i++)
				{
					if (target == 1 && StartingData.MotionTasks[i, 0] == motionid) TaskDone(StartingData.MotionTasks[i, 1]);
				}
				return true;
			}
			case MsgId.C2LS_DogMotionStrength:
			{
				// Each strength level of a learnt trick costs the trick's dog souls.
				int dogid = r.ReadInt();
				short motionid = r.ReadShort();
				byte target = r.ReadByte();
				PtCntUserDogInfo dog = role.DogList.Find(d => d.UserDogID == dogid);
				PtCntUserDogMotionInfo motion = dog == null ? null : dog.MotionList.Find(m => m.MotionID == motionid);
				XmlElement info = State.Find(State.Motions, "ID", motionid);
				int cost = info == null ? 0 : ServerState.Int(info, "strengthNeedDogSoul");
				if (motion == null || motion.Level == 0 || target != motion.StrengthLevel + 1 || role.DogSoul < cost)
				{
					Reply(new ProtoWriter(MsgId.LS2C_DogMotionStrengthFail).Write(Err(dog == null ? "DogNotExist" : "UnknownError")).Write(dogid).Write(motionid).Write(target));
					return true;
				}
				role.DogSoul -= cost;
				motion.StrengthLevel = target;
				Reply(new ProtoWriter(MsgId.LS2C_DogMotionStrengthOK).Write(dogid).Write(motionid).Write(target));
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserDogMotion2C).Write(dogid).Write(motion));
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserRole2C).Write(role).Write(account.Self));
				return true;
			}
			case MsgId.C2LS_GetInviteCodeUsedNum:
				// No request of the client sends an invite code, so no one has used this player's: the
				// count is 0, there is no award to list, and every claim is refused.
				Reply(new ProtoWriter(MsgId.LS2C_GetInviteCodeUsedNumResult).Write(0).Write(new PtInviteValueList()));
				return true;
			case MsgId.C2LS_ClickReceiveInviteAward:
				Reply(new ProtoWriter(MsgId.LS2C_ClickReceiveInviteAwardFail).Write(Err("UnknownError")).Write(r.ReadInt()));
				ListAfterClaim(new ProtoWriter(MsgId.C2LS_GetInviteCodeUsedNum));
				return true;
			case MsgId.C2LS_GetBriritixCardAwardInfo:
			case MsgId.C2LS_TakeBriritixCardAward:
			{
				// Today's member card: taking it gives its share code; the state is sent back either way.
				if (r.Id == MsgId.C2LS_TakeBriritixCardAward) account.BriritixCardTakenDay = DateTime.Today;
				bool taken = account.BriritixCardTakenDay == DateTime.Today;
				Reply(new ProtoWriter(MsgId.LS2C_GetBriritixCardAwardInfoOK).Write((byte)(taken ? 1 : 0)).Write(taken ? MemberCardCode(account) : string.Empty));
				return true;
			}
			case MsgId.C2LS_ExchangeBriritixCardAward:
			{
				// Another player's card taken today makes this role a member for a day, sent as the role
				// update the client reads, and the giver's event log tells of it. The client has no
				// answer for an unknown code or the player's own, which change nothing.
				string code = r.ReadString();
				Account giver = State.All.FirstOrDefault(a => a != account && a.BriritixCardTakenDay == DateTime.Today && MemberCardCode(a) == code);
				if (giver == null)
				{
					return false;
				}
				role.MemberExpireTime = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
				giver.GameLogs.Add(new KeyValuePair<EnumGameLogType, PtCntUserGameLogInfo>(EnumGameLogType.EGLT_Event, new PtCntUserGameLogInfo { LogContext = EnumGameLogContext.EGLC_BriritixCardExchanged, LogParam = code, LogTime = ServerState.Now(), RelatedUserID = account.UserID, RelatedRoleName = account.RoleName, RelatedLevel = role.Level }));
				Reply(new ProtoWriter(MsgId.LS2C_UpdateUserRole2C).Write(role).Write(account.Self));
				return true;
			}
			case MsgId.C2LS_GetContinuousLoginNum:
			{
				PtLoginValueList list = new PtLoginValueList();
				foreach (XmlElement a in State.LoginAwards)
				{
					int day = ServerState.Int(a, "ContinuousLoginNum");
					list.Add(new PtLoginValueInfo { ContinuousLoginNum = day, GoodsID = ServerState.Int(a, "GoodsID"), GoodsNum = ServerState.Int(a, "GoodsNum"), Value = (byte)(account.TakenLoginAwards.Contains(day) ? 1 : 0) });
				}
				Reply(new ProtoWriter(MsgId.LS2C_GetContinuousLoginNumResult).Write(account.LoginDays).Write(list));
				return true;
			}
			case MsgId.C2LS_GetContinuousLoginAward:
			{
				int day = r.ReadInt();
				XmlElement a = State.Find(State.LoginAwards, "ContinuousLoginNum", day);
				if (a == null || day > account.LoginDays || !account.TakenLoginAwards.Add(day))
				{
					Reply(new ProtoWriter(MsgId.LS2C_GetContinuousLoginAwardFail).Write(Err("UnknownError")).Write(day));
					ListAfterClaim(new ProtoWriter(MsgId.C2LS_GetContinuousLoginNum));
					return true;
				}
				Give(role, ServerState.Int(a, "GoodsID"), ServerState.Int(a, "GoodsNum"));
				Reply(new ProtoWriter(MsgId.LS2C_GetContinuousLoginAwardOK).Write(day));
				PushMoney();
				ListAfterClaim(new ProtoWriter(MsgId.C2LS_GetContinuousLoginNum));
				return true;
			}
			case MsgId.C2RS_GetOnlinePlayerList:
			case MsgId.C2RS_GetOnlineNonfriendsList:
			{
				PtOnlineUserList list = new PtOnlineUserList();
				foreach (Account a in State.All)
				{
					if (a != account && a.Role != null && list.Count < 20)
					{
						list.Add(new PtOnlineUserInfo { UserID = a.UserID, RoleName = a.RoleName, Level = a.Role.Level, Icon = string.Empty });
					}
				}
				Reply(new ProtoWriter(r.Id == MsgId.C2RS_GetOnlinePlayerList ? MsgId.RS2C_GetOnlinePlayerListOK : MsgId.RS2C_GetOnlineNonfriendsListOK).Write(list).Write((byte)0).Write((byte)0));
				return true;
			}
		}
		return false;
	}

	/// <summary>The share code of a player's member card of today.</summary>
	static string MemberCardCode(Account a) { return "M" + a.UserID + DateTime.Today.ToString("MMdd"); }

	/// <summary>Keeps a game log of the player's own doing.</summary>
	void GameLog(EnumGameLogType logtype, EnumGameLogContext context, string param)
	{
		account.GameLogs.Add(new KeyValuePair<EnumGameLogType, PtCntUserGameLogInfo>(logtype, new PtCntUserGameLogInfo { LogContext = context, LogParam = param, LogTime = ServerState.Now(), RelatedUserID = account.UserID, RelatedLevel = account.Role.Level }));
	}

	/// <summary>A listed task not yet done that a request has just done is finished, and the client is told.</summary>
	void TaskDone(int taskid)
	{
		byte state;
		if (account.TaskStates.TryGetValue(taskid, out state) && state == 0)
		{
			account.TaskStates[taskid] = (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED;
			Reply(new ProtoWriter(MsgId.LS2C_HasOneTaskFinished).Write(new PtCntUserTaskInfo { TaskID = taskid, State = account.TaskStates[taskid] }));
		}
	}

	/// <summary>Takes one of a bag stack and tells the client what is left.</summary>
	void Consume(PtCntUserGoodsInfo stack)
	{
		stack.Num--;
		Reply(new ProtoWriter(MsgId.LS2C_ConsumeUserGoods2C).Write(new PtCntUserGoodsInfo { GoodsID = stack.GoodsID, UniqueID = stack.UniqueID, Num = 1 }).Write(stack));
	}

	/// <summary>An award: diamonds, gold, or goods into the bag (the bag change is sent).</summary>
	void Give(PtCntUserRoleInfo role, int goodsid, int amount)
	{
		if (goodsid == StartingData.CashGoodsID) account.Cash += amount;
		else if (goodsid == StartingData.GoldGoodsID) role.Gold += amount;
		else if (State.Find(State.Goods, "GoodsID", goodsid) != null) Reply(new ProtoWriter(MsgId.LS2C_UpdateUserGoods2C).Write(State.AddGoods(account, goodsid, amount)));
	}

	/// <summary>
	/// Takes a request's order number if its token is the one made from the enter-game key
	/// (NetBase.GetProtocolIDEncryptDta); false for a wrong token or an old order.
	/// </summary>
	bool TakeOrder(int order, int token)
	{
		if (order <= account.LastProtocolOrder || token != (order % 78) * (account.EncryptKey * order % 51)) return false;
		account.LastProtocolOrder = order;
		return true;
	}

	int ActivityRow(byte type, int id)
	{
		for (int i = 0; i < StartingData.Activities.GetLength(0); i++)
		{
			if (StartingData.Activities[i, 0] == type.ToString() && (id < 0 || StartingData.Activities[i, 1] == id.ToString())) return i;
		}
		return -1;
	}

	PtCntActivityInfo Activity(int i)
	{
		int id = int.Parse(StartingData.Activities[i, 1]);
		return new PtCntActivityInfo
		{
			ActivityID = id, ActivityName = StartingData.Activities[i, 2], CondDescribe = StartingData.Activities[i, 3],
			AwardDescribe = StartingData.Activities[i, 4],
			// The daily benefit (type 3) shows its days taken of the activity's days.
			ActiveParam = StartingData.Activities[i, 0] == "3" ? "TotalDays=" + StartingData.ActivityDays + ";PassDays=" + (account.TakenActivities.Contains(id) ? 1 : 0) : StartingData.Activities[i, 4],
			ActivityEndTime = DateTime.Now.AddDays(StartingData.ActivityDays).ToString("yyyy-MM-dd HH:mm:ss"), State = (byte)(account.TakenActivities.Contains(id) ? 1 : 0),
		};
	}
}
