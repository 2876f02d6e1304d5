/*
 * Receives decoded server replies through one singleton per protocol module, each implementing
 * that protocol's IReceiveRequest. Behaviour replies take one of three routes: a delegate set by
 * the UI (restore goods, trick strength), an instance method of a panel (newGameMain,
 * UIMemberContent), or MyRequestChecker.OnAnswer with a success flag and a payload, which is the
 * error text on failure. Failures first show the server's error text, mapped through
 * ServerLanguageInfoConfig, when a MyExceptionManager exists. Game log pages go to
 * ClientMessageManager.
 */
using protocol;

/// <summary>
/// Reply handlers of the dog behaviour messages (restore goods, trick level and strength, invite
/// and continuous-login awards). A single shared instance.
/// </summary>
public class NetBehavior : protocol.BehaviorProto.ClientRequest.IReceiveRequest
{
	public static readonly NetBehavior instance = new NetBehavior();

	public delegate void HandlerDogMotionStrength(int level);
	/// <summary>The row that asked for the last trick strengthening; it hears the new level.</summary>
	public HandlerDogMotionStrength FunctionRefreshStrengthenLevel;

	public delegate void UseDogRestoreGoodsResult(bool result);
	/// <summary>Hears whether a restore goods (or the bones bought for it) was used.</summary>
	public static UseDogRestoreGoodsResult UseDogRestoreGoodsResultEvent;

	static void ShowError(PtKeyValueInfo errinfo)
	{
		// With no MyExceptionManager the error is not shown, but the callers still go on to notify
		// their listeners.
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
		}
	}

	public void On_LS2C_UseDogRestoreGoodsFail(PtKeyValueInfo errinfo, int targetuserid, int targetuserdogid, int dogrestoregoodsid, string dogrestoregoodsuniqueid, int sessionID)
	{
		ShowError(errinfo);
		if (UseDogRestoreGoodsResultEvent != null)
		{
			UseDogRestoreGoodsResultEvent(false);
		}
	}

	public void On_LS2C_UseDogRestoreGoodsOK(int targetuserid, int targetuserdogid, int dogrestoregoodsid, string dogrestoregoodsuniqueid, int acttimelen, int addedmaturity, int addedgold, int addedexp, int sessionID)
	{
		if (UseDogRestoreGoodsResultEvent != null)
		{
			UseDogRestoreGoodsResultEvent(true);
		}
	}

	public void On_LS2C_DogMotionLevelUpFail(PtKeyValueInfo errinfo, int userdogid, short motionid, byte targetlevel, int sessionID)
	{
		ShowError(errinfo);
		// The error text is the answer's payload, so the waiting request receives it as its
		// result.
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_DogMotionLevelUpOK(int userdogid, short motionid, byte currlevel, int sessionID)
	{
		// The level reached goes back as the payload.
		MyRequestChecker.OnAnswer(true, currlevel);
	}

	public void On_LS2C_DogMotionStrengthFail(PtKeyValueInfo errinfo, int userdogid, short motionid, byte targetStrengthLevel, int sessionID)
	{
		// Only the error shows; neither FunctionRefreshStrengthenLevel nor MyRequestChecker learns
		// that the strengthening failed.
		ShowError(errinfo);
	}

	public void On_LS2C_DogMotionStrengthOK(int userdogid, short motionid, byte currStrengthLevel, int sessionID)
	{
		if (FunctionRefreshStrengthenLevel != null)
		{
			FunctionRefreshStrengthenLevel(currStrengthLevel);
		}
	}

	/// <summary>
	/// The list asked for by the house's red dot (flag 1) goes to newGameMain; any other goes to
	/// the waiting request, with the player's invite count in AnswerNum.
	/// </summary>
	public void On_LS2C_GetInviteCodeUsedNumResult(int invitecodeusednum, PtInviteValueList invitevaluelist, int sessionID)
	{
		// With flag 1 the list goes to newGameMain, and no waiting request is answered by this
		// reply.
		if (newGameMain.instance != null && newGameMain.instance.m_GetInviteGiftListFlag == 1)
		{
			newGameMain.instance.GetInviteGiftList(invitevaluelist, invitecodeusednum);
			return;
		}
		// AnswerNum is set before OnAnswer so the count is already in place when the answer is
		// handled; with no current checker the count is dropped, but OnAnswer still runs.
		if (MyRequestChecker.CurRChecker != null)
		{
			MyRequestChecker.CurRChecker.AnswerNum = invitecodeusednum;
		}
		MyRequestChecker.OnAnswer(true, invitevaluelist);
	}

	public void On_LS2C_ClickReceiveInviteAwardFail(PtKeyValueInfo errinfo, int invitecodeusednum, int sessionID)
	{
		ShowError(errinfo);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_ClickReceiveInviteAwardOK(int invitecodeusednum, int sessionID)
	{
		// Success carries no payload, only true.
		MyRequestChecker.OnAnswer(true, null);
	}

	/// <summary>As the invite list: flag 1 to newGameMain, else to the waiting request.</summary>
	public void On_LS2C_GetContinuousLoginNumResult(int continuousloginnum, PtLoginValueList loginvaluelist, int sessionID)
	{
		if (newGameMain.instance != null && newGameMain.instance.m_GetContinuousLoginListFlag == 1)
		{
			newGameMain.instance.GetContinuousLoginListResult(loginvaluelist, continuousloginnum);
			return;
		}
		if (MyRequestChecker.CurRChecker != null)
		{
			MyRequestChecker.CurRChecker.AnswerNum = continuousloginnum;
		}
		MyRequestChecker.OnAnswer(true, loginvaluelist);
	}

	public void On_LS2C_GetContinuousLoginAwardFail(PtKeyValueInfo errinfo, int continuousloginnum, int sessionID)
	{
		ShowError(errinfo);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_GetContinuousLoginAwardOK(int continuousloginnum, int sessionID)
	{
		MyRequestChecker.OnAnswer(true, null);
	}

	/// <summary>Today's member card (taken or not, and its share code): the connecting overlay closes.</summary>
	public void On_LS2C_GetBriritixCardAwardInfoOK(byte briritixCardHasTaked, string briritixCardExchangeCode, int sessionID)
	{
		// The overlay closes even when no UIMemberContent is open to take the data, and the reply
		// is then dropped.
		MyExceptionManager.instance.OPCloseConectingWaiting(false);
		if (UIMemberContent.instance != null)
		{
			UIMemberContent.instance.GetBriritixCardAwardInfoOK(briritixCardHasTaked, briritixCardExchangeCode);
		}
	}
}

// The other modules of NetBase's parse chain: their protocols carry no message the client handles.
public class NetFriend : protocol.FriendProto.ClientRequest.IReceiveRequest { public static readonly NetFriend instance = new NetFriend(); }
public class NetInteraction : protocol.InteractionProto.ClientRequest.IReceiveRequest { public static readonly NetInteraction instance = new NetInteraction(); }
public class NetStreet : protocol.StreetProto.ClientRequest.IReceiveRequest { public static readonly NetStreet instance = new NetStreet(); }
public class NetGuild : protocol.GuildProto.ClientRequest.IReceiveRequest { public static readonly NetGuild instance = new NetGuild(); }
public class NetMarry : protocol.MarryProto.ClientRequest.IReceiveRequest { public static readonly NetMarry instance = new NetMarry(); }
public class NetRank : protocol.RankProto.ClientRequest.IReceiveRequest { public static readonly NetRank instance = new NetRank(); }
public class NetMail : protocol.MailProto.ClientRequest.IReceiveRequest { public static readonly NetMail instance = new NetMail(); }
public class NetPhoto : protocol.PhotoProto.ClientRequest.IReceiveRequest { public static readonly NetPhoto instance = new NetPhoto(); }
public class NetGather : protocol.GatherProto.ClientRequest.IReceiveRequest { public static readonly NetGather instance = new NetGather(); }
public class NetChat : protocol.ChatProto.ClientRequest.IReceiveRequest { public static readonly NetChat instance = new NetChat(); }
public class NetBroad : protocol.BroadProto.ClientRequest.IReceiveRequest { public static readonly NetBroad instance = new NetBroad(); }
public class NetQzone : protocol.QzoneProto.ClientRequest.IReceiveRequest { public static readonly NetQzone instance = new NetQzone(); }
public class NetPremier : protocol.PremierProto.ClientRequest.IReceiveRequest { public static readonly NetPremier instance = new NetPremier(); }
public class NetAd : protocol.AdProto.ClientRequest.IReceiveRequest { public static readonly NetAd instance = new NetAd(); }
public class NetGameLog : protocol.GameLogProto.ClientRequest.IReceiveRequest
{
	public static readonly NetGameLog instance = new NetGameLog();

	/// <summary>
	/// Every page received, whatever its number, is added under its log type.
	/// </summary>
	public void On_BS2C_GetMyGameLogListOK(protocol.EnumGameLogType logtype, byte pageno, protocol.PtCntUserGameLogList gameloglist, int sessionID)
	{
		ClientMessageManager.instance.AddLogs(logtype, gameloglist);
	}
}
