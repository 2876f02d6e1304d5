using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;
using protocol;

public class NetBase : BriviNex.HtNetLinkWork,
                        protocol.MallProto.ClientRequest.IReceiveRequest,
                        protocol.SearchProto.ClientRequest.IReceiveRequest,
                        protocol.ServerCommunit_PS6C.ClientRequest.IReceiveRequest,
                        protocol.UserLoginProto.ClientRequest.IReceiveRequest
{
	public string m_stopReason = string.Empty;

	public short m_pasPort;
	public short m_psPort;
	public string m_pasAddr = string.Empty;
	public string m_psAddr = string.Empty;

	public int m_asSid = -1;

	public bool m_isguest_login = false;

	public NetState netstate;
	public byte m_NetConnectFor = 0;

	public string m_account = string.Empty;
	public string m_password = string.Empty;
	public string m_platKey = string.Empty;

	public string m_mac_code = string.Empty;

	public System.Random m_rdm = new System.Random(Environment.TickCount);

	private long m_LastSvrMsgNo = 0;
	private string m_ServerXCode = string.Empty;

	public int m_843Sid = -1;

	public bool m_NetConnect;
	public bool isNetWorkInterrupt;

	public string Dog_gameID;
	public string Dog_zoneID;

	private bool applyluckdrawflag;
	private bool nonfriendsListRequested;
	public Dictionary<string, string> SwingDogLimitDic;

	public NetBase()
	{
		Create(true);
	}

	public bool StartNIState = false;
	private bool StartCheckFalseInterrupt = false;
	private bool FalseInterrutpCheck = false;

	private int ProtocolOrder = 0;

	/// <summary>
	/// 用于断线重连事件
	/// </summary>
	public bool SleepToConnectFlag = false;
	#region pub

	public static event Action UserEnterGameOKEvent;
	public static event Action EventQuikcFoster;

	public void AddProtocolOrder()
	{
		ProtocolOrder++;
	}

	public void ResetProtocolOrder()
	{
		ProtocolOrder = 0;
	}

	public int GetProtocolIDEncryptDta(	int encryptKey)
	{
		return (NetControl.instance.netbase.ProtocolOrder % 78) * (encryptKey * NetControl.instance.netbase.ProtocolOrder % 51);	//2015-2-9 加密修改
	}
	public void ConnectPolicy(string asAddr, int refId)
	{
		Debuger.Log("-- ConnectPolicy -- Addr : " + asAddr + ", RefId : " + refId);

		// Only the agent's policy connect names the agent; the proxy's (1843) keeps it for a reconnect.
		if (refId == 843)
		{
			m_pasAddr = asAddr;
		}

		if (m_843Sid >= 0)
		{
			m_843Sid = -1;
		}

		Connect(asAddr, 843, refId);
	}

	public void ConnectAgent(string asAddr, short asPort, int refId)
	{
		if (refId == 0)
		{
			m_pasAddr = asAddr;
			m_pasPort = asPort;
		}
		else
		{
			if (refId == 1)
			{
				this.m_psAddr = asAddr;
				this.m_psPort = asPort;
			}
		}

		if (m_asSid >= 0)
		{
			CloseLink(m_asSid);
			m_asSid = -1;
		}

		this.Connect(asAddr, asPort, refId);

		Debuger.Log("ConnectAgent : Addr = " + asAddr + ", Port = " + asPort + ", RefId = " + refId);
	}

	/// <summary>
	/// 保存账户密码，以备断开后重连
	/// </summary>
	/// <param name="account"></param>
	/// <param name="password"></param>
	public void SetANPW(string account, string password)
	{
		m_account = account;
		m_password = password;
	}

	/// <summary>
	/// 保存账户密码，以备断开后重连
	/// </summary>
	/// <param name="account"></param>
	/// <param name="platKey"></param>
	public void SetAccountAndPlatKey(string account, string platKey)
	{
		m_account = account;
		m_platKey = platKey;
	}

	public void SetANMac_Code(string maccode)
	{
		m_mac_code = maccode;
		m_isguest_login = true;
	}

	public void SetANIsGuest(bool isguest)
	{
		m_isguest_login = isguest;
	}

	public void update()
	{
		this.Update();
	}

	public void checkUpdate()
	{
		CheckConnect();
	}

	public void PrassOnLogin()
	{
		byte[] dat = new byte[100];
		PtByteList datList = new PtByteList();
		switch (DogsGameDefines.loginMode)
		{
			case DogsGameDefines.LoginMode.游客模式:
				Debuger.Log("LoginOnGuest.");
				dat = protocol.UserLoginProto.ClientCallback.SendCallback.
					C2AS_UserLoginWithMacCode(DogsGameDefines.CurMac_Code, DogsGameDefines.IsIOSDevice);
				ConvertByteArr2PtByteListForProtocol(dat, datList);
				SendMsg(m_asSid, protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.
					C2PS_CommunitToServer(1, datList), false, false);
				break;
			case DogsGameDefines.LoginMode.平台模式:
				if (Application.platform == RuntimePlatform.WindowsEditor)	//*PC  
				{
					Debuger.LogError("编辑器里不支持此模式登录");
				}

				if (Application.platform == RuntimePlatform.Android)	//*android  
				{
					Debuger.Log("SG_LOGIN");
					Loom.Current.QueueOnMainThread(() =>
					{
						var   unityPlayerActivity =CalneTia.PluginUtils.UnityActivity;	//获取Android那边的主窗口; 
						unityPlayerActivity.Get<AndroidJavaObject>(
							"sgHandler").Call("Unity_Login");
					});
				}
				break;
			default:
				
				throw new Exception("未知的登录方式: " + DogsGameDefines.loginMode);
		}
		
	}

	public void SendReconnUseXcode()
	{
		System.String xcode;
		int userId;
		byte[] reconnMsg;

		System.String logText = "SendReconnUseXcode msgid=";
		short msgId = MsgId.C2PS_ReconnUseXcode;

		Debuger.Log(logText + msgId.ToString());

		userId = GameData.instance.AccountInfo.UserID;
		xcode = this.m_ServerXCode;
		reconnMsg = protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.
																			C2PS_ReconnUseXcode(	userId,
																									xcode,
																									this.m_LastSvrMsgNo);
		SendMsg(m_asSid, reconnMsg, false);
	}
	#endregion

	#region event

	private void CheckConnect()
	{
		if (StartCheckFalseInterrupt)
		{
			if (FalseInterrutpCheck)
			{
				newGameMain.instance.NetworkInterruptForWaite();
				StartCheckFalseInterrupt = false;
				FalseInterrutpCheck = false;
			}
		}
	}

	public override void OnConnect(int sid, int refId)
	{
		Debuger.Log(
			"OnConnect : RefId = " + refId + ", Sid = " + sid +
			", IP : " + m_pasAddr + ", Port = " + DogsGameDefines.LAST_GAME_PORT +
			", connect for : " + m_NetConnectFor
			);
		this.m_NetConnect = true;
		StartCheckFalseInterrupt = false;
		FalseInterrutpCheck = false;
		if (refId == 843)
		{
			m_843Sid = sid;
			ConnectAgent(m_pasAddr, DogsGameDefines.LAST_GAME_PORT, 0);
		}
		else if (refId == 0)
		{
			this.netstate = NetState.Connect;

			m_asSid = sid;
			SendMsg(m_asSid, protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.C2PAS_AllocEntryPS(), false);

			if (m_843Sid >= 0)
			{
				CloseLink(m_843Sid);
				m_843Sid = -1;
			}
		}
		else if (refId == 1843)
		{
			m_843Sid = sid;
			ConnectAgent(m_psAddr, m_psPort, 1);
		}
		else if (refId == 1)
		{
			this.netstate = NetState.Connect;
			m_asSid = sid;


			if (m_NetConnectFor == 0)
			{
				PrassOnLogin();
			}
			else if (m_NetConnectFor == 1)
			{
				this.CreateUserAccount();
			}
			else if (m_NetConnectFor == 2)
			{
				this.SendReconnUseXcode();
			}
			if (m_843Sid >= 0)
			{
				CloseLink(m_843Sid);
				m_843Sid = -1;
			}
		}
	}

	public override void OnConnectFail(int refId, String reason)
	{
		Debuger.Log("OnConnectFail : RefId = " + refId + ", Reason = " + reason +" ,m_NetConnectFor = "+m_NetConnectFor);
		if (refId == 1 && m_NetConnectFor == 2)
		{
			if(StartCheckFalseInterrupt)	
			{
				FalseInterrutpCheck = true;	
			}
			SleepToConnectFlag = true;	
		}
		else
		{
			this.StartNIState = false;
			this.isNetWorkInterrupt = true;
			this.netstate = NetState.DisConnect;
			m_stopReason = "OnConnectFail";
		}
	}

	public	void	SleepToConnectAgent()
	{
		ConnectAgent(m_psAddr, m_psPort, 1);
	}

	public override void OnReceive(int sid, byte[] data)
	{
		bool ret = protocol.ServerCommunit_PS6C.ClientRequest.ReceiveRequest.Parse(this, data, sid);
		if (!ret)
		{
			ret = true;
		}
	}

	public override void OnClose(int sessionid, String reason)
	{
		Debuger.Log(
			"OnClose : Sid = " + sessionid + ", Reason = " + reason +
			", 843Sid : " + m_843Sid + ", asSid : " + m_asSid
			);

		if (m_843Sid == sessionid)
		{
			m_843Sid = -1;
		}
		else if (sessionid == m_asSid)
		{
			if (!reason.EndsWith("CloseLink"))
			{
				this.netstate = NetState.DisConnect;
				if (m_ServerXCode != String.Empty && GameData.instance.AccountInfo.UserID > 0)
				{
					StartCheckFalseInterrupt = true;
					FalseInterrutpCheck = false;
					m_NetConnect = false;
					m_NetConnectFor = 2;
					m_asSid = -1;
					ConnectAgent(m_psAddr, m_psPort, 1);
				}
				else 
				{
					m_NetConnectFor = 0;
					m_asSid = -1;
					ConnectAgent(m_pasAddr, m_pasPort, 0);
				}
			}
		}
	}

	public void PingToServer()
	{
		Debuger.Log("PingToServer.............");
		SendMsg(m_asSid, protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.C2PS_ActivePingCnt(), false);
	}

	public void On_PS2C_CommunitToClient(	short svrtype,
											long svrmsgno,
											protocol.PtByteList msgdata,
											int sessionID)
	{
		m_LastSvrMsgNo = svrmsgno;
		if (msgdata.Count > 2)
		{
			bool parsed;

			byte[] dat = ConvertPtByteList2ArrForProtocol(msgdata);

			parsed = protocol.UserLoginProto.ClientRequest.ReceiveRequest.Parse(this, dat, sessionID);
			if (!parsed)
			{
				parsed = protocol.FriendProto.ClientRequest.ReceiveRequest.Parse(NetFriend.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.BehaviorProto.ClientRequest.ReceiveRequest.Parse(NetBehavior.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.UpdateProto.ClientRequest.ReceiveRequest.Parse(NetUpdate.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.InteractionProto.ClientRequest.ReceiveRequest.Parse(NetInteraction.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.MallProto.ClientRequest.ReceiveRequest.Parse(this, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.StreetProto.ClientRequest.ReceiveRequest.Parse(NetStreet.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.VisitedLogProto.ClientRequest.ReceiveRequest.Parse(NetVisitedLog.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.GameLogProto.ClientRequest.ReceiveRequest.Parse(NetGameLog.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.BroadProto.ClientRequest.ReceiveRequest.Parse(NetBroad.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.RankProto.ClientRequest.ReceiveRequest.Parse(NetRank.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.PremierProto.ClientRequest.ReceiveRequest.Parse(NetPremier.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.TaskProto.ClientRequest.ReceiveRequest.Parse(NetTask.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.GatherProto.ClientRequest.ReceiveRequest.Parse(NetGather.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.MailProto.ClientRequest.ReceiveRequest.Parse(NetMail.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.PhotoProto.ClientRequest.ReceiveRequest.Parse(NetPhoto.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.SearchProto.ClientRequest.ReceiveRequest.Parse(this, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.ToyGameProto.ClientRequest.ReceiveRequest.Parse(NetToyGame.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.ChatProto.ClientRequest.ReceiveRequest.Parse(NetChat.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.MarryProto.ClientRequest.ReceiveRequest.Parse(NetMarry.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.AdProto.ClientRequest.ReceiveRequest.Parse(NetAd.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.GuildProto.ClientRequest.ReceiveRequest.Parse(NetGuild.instance, dat, sessionID);
			}
			if (!parsed)
			{
				parsed = protocol.QzoneProto.ClientRequest.ReceiveRequest.Parse(NetQzone.instance, dat, sessionID);
			}

			if (!parsed)
			{
				parsed = true;	
			}
		
		}
		else if (msgdata.Count == 2)
		{
			bool parsed = false;

		}
		else
		{
			bool parsed = false;

		}
	}

	public void On_PS2C_ActivePingCntTimeOut(int sessionID)
	{
		Debuger.Log("On_PS2C_ActivePingCntTimeOut");
		SendMsg(sessionID,protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.C2PS_ActivePingCnt(), false);
	}

	public void On_PS2C_SendReconnXcode(System.String xcode,
										int sessionID)
	{
		Debuger.Log("On_PS2C_SendReconnXcode");
		this.m_ServerXCode = xcode;
		if (UILogin.instance != null)
		{
			UILogin.instance.ResetLogInTime();
		}
	}

	/// <summary>
	/// 断线重连
	/// </summary>
	public	void	On_PS2C_ReconnUseXcodeOK(	int userid,
												System.String xcode,
												long lastsvrmsgno,
												long lastcntmsgno,
												int sessionID)
	{
		Debuger.Log("On_PS2C_ReconnUseXcodeOK : lastsvrmsgno="
											+ lastsvrmsgno.ToString()
											+ ", lastcntmsgno="
											+ lastcntmsgno.ToString()
											+", sessionId : " + sessionID);
		ResendSendedMsg(sessionID, lastcntmsgno, 4026);
		if (newGameMain.instance != null)
		{
			newGameMain.instance.NetworkInterruptForConnect();
		}
		m_NetConnect = true;
	}

	public void On_PS2C_ReconnUseXcodeFail(	PtKeyValueInfo errinfo,
											int userid,
											System.String xcode,
											long lastsvrmsgno,
											int sessionID)
	{
		Debuger.Log("On_PS2C_ReconnUseXcodeFail : ");
		if (newGameMain.instance != null)
		{
			newGameMain.instance.NetworkInterruptForWaite();
			newGameMain.instance.NetworkInterruptForReStart();
		}
			
		m_NetConnect = false;
		m_ServerXCode = String.Empty;
		m_LastSvrMsgNo = 0;
		CloseLink(sessionID,"ReconnUseXcodeFail");
		netstate = NetState.DisConnect;
		m_asSid = -1;
	}

	public void On_PAS2C_GetVersionResult(	System.String currver,
											int sessionID)
	{

	}

	/// <summary>
	/// 返回分配的ps信息
	/// </summary>
	/// <param name="psName"></param>
	/// <param name="addr"></param>
	/// <param name="port"></param>
	/// <param name="currver"></param>
	/// <param name="sessionID"></param>
	public void On_PAS2C_AllocEntryPSResult(String psName, String addr, short port, String currver, int sessionID)
	{
		Debuger.Log("OnAllocEntryPSResult : Addr = " + addr + ", Port = " + port.ToString() + ", currver : " + currver);
		CloseLink(sessionID, "ReconnUseXcodeFail");
		netstate = NetState.DisConnect;
		m_asSid = -1;
		m_psAddr = addr;
		m_psPort = port;


		// 判断版本号
		bool needUpdate = false;


          
		char[] delimiter = { '.' };
		string[] serverVersion = currver.Split(delimiter);
        string[] clientVersion = "1.0.2".Split(delimiter);
		
		// 如果长度不对，直接报版本号错误
		if (serverVersion.Length != clientVersion.Length)
		{
			needUpdate = true;
		}
		else
		{
			// 逐个元素比较
			for (int i = 0; i < serverVersion.Length; ++i)
			{
				int cv = int.Parse(clientVersion[i]);
				int sv = int.Parse(serverVersion[i]);

				if (cv != sv)
				{
					// 服务器版本号较高，需要更新
					if (cv < sv)
					{
						needUpdate = true;
					}
					break;
				}
			}
		}

		// 需要更新版本
		if (needUpdate)
		{
            if (UILogin.instance != null)
            {
                UILogin.instance.UpdateVersion(currver);
            }
		}
			// 不需要更新版本
		else
		{
			ConnectPolicy(addr,1843);
		}
	}

	public void On_PAS2C_NotifyGameZoneInfo(System.String gameID,
											System.String zoneID,
											int sessionID)
	{
		Dog_gameID = gameID;
		Dog_zoneID = zoneID;
	}

	public void On_PAS2C_GetMonitorInfoResult(	System.String svrtime,
												protocol.PtServerInfoList svrlist,
												int sessionID)
	{
		Debuger.Log("On_PAS2C_GetMonitorInfoResult");
	}
	#endregion

	#region login

	private string Regi_Account = string.Empty;
	private string Regi_Password = string.Empty;
	private string Regi_InviteCode = string.Empty;
	public void SetUserAccount(string account, string password, string invitecode)
	{
		Regi_Account = account;
		Regi_Password = password;
		Regi_InviteCode = invitecode;
	}
	public void CreateUserAccount()
	{
		byte[] dat = protocol.UserLoginProto.ClientCallback.SendCallback.C2AS_UserRegAccount(
			Regi_Account,
			Regi_Password,
            string.Empty,
			DogsGameDefines.IsIOSDevice
			);
		PtByteList datList = new PtByteList();
		ConvertByteArr2PtByteListForProtocol(dat, datList);
		SendMsg(m_asSid,	protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.
				C2PS_CommunitToServer(1, datList),
				false, false);
	}

	/// <summary>
	/// 向密码服务器更改密码
	/// </summary>
	public	void	IChangeUserPw(	String oldpw,
									String newpw)
	{
        byte[] dat = protocol.UserLoginProto.ClientCallback.SendCallback.
            C2AS_UserChangePass(
                                oldpw,
                                newpw
                                                                            );
		PtByteList datList = new PtByteList();
		ConvertByteArr2PtByteListForProtocol(dat, datList);
		SendMsg(m_asSid,	protocol.ServerCommunit_PS6C.ClientCallback.SendCallback.
				C2PS_CommunitToServer(1, datList),
				false, false);
	}
	#endregion

	#region login function
	public void On_AS2C_UserRegAccountFail(PtKeyValueInfo errinfo,
											System.String loginName,
											System.String password,
											System.String email,
											byte devicetype,
											int sessionID)
	{
		Debuger.Log("On_AS2C_UserRegAccountFail");
		NetControl.instance.CreateRoleFail(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
	}

	public	void	On_AS2C_UserRegAccountOK(	int userid,
												System.String loginName,
												int sessionID)
	{
		Debuger.Log("On_AS2C_UserRegAccountOK");   
		// 跳出提示框
		NetControl.instance.ReturnInformation(
			true,
			DogsGameDefines.Creat_Accont_Sucess_SHOW_Text);
		// loading界面变化
        if (UILogin.instance != null)
        {
            UILogin.instance.RegisterSucessUpdate();
            
        }
	}

	public	void	On_AS2C_UserChangePassFail(	PtKeyValueInfo errinfo,
												System.String oldpassword,
												System.String newpassword,
												int sessionID)
	{
		Debuger.Log("On_AS2C_UserChangePassFail" + ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
	}

	public	void	On_AS2C_UserChangePassOK(	System.String oldpassword,
												System.String newpassword,
												int sessionID)
	{
		Debuger.Log("On_AS2C_UserChangePassOK");

		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(DogsGameDefines.ChangeRoleInfoText, false);
			GameData.instance.SetLastSucessAccount(GameData.instance.LastSucuessAccount, newpassword);
			GameData.instance.m_Password = newpassword;
			NetControl.instance.netbase.m_password = newpassword;
			GameData.instance.CurPW = newpassword;
		}
	}

	public	void	On_AS2C_UserLoginFail(	PtKeyValueInfo errinfo,
												System.String loginName,
												System.String password,
											    System.String currMacCode,
												System.String platKey,
												byte loginMode,		 //登录模式
												byte devicetype,
												int sessionID)
	{
		Debuger.Log("On_AS2C_UserLoginFail");

        NetControl.instance.ReturnInformation(false, ServerLanguageInfoConfig.ParseInfo(errinfo.Value));

        if (UILogin.instance != null)
        {
            UILogin.instance.LoginFailUpdate();
        }

		GameData.instance.ClearLaseAccounInfo();
	}

	public	void	On_AS2C_UserLoginOK(	PtCntUserInfo userinfo,
											System.String svrtime,
											int sessionID)
	{
		Debuger.Log("On_AS2C_UserLoginOK");
		GameData.instance.SetBindAcc(userinfo.LoginName);

		if (UILogin.instance != null)
		{
            UILogin.instance.StartLogInTimer();
			UILogin.instance.LoginSucessUpdate(false);
		}
		GameData.instance.LastSucessID = userinfo.UserID;
		GameTimeManager.instance.SetServerTime(svrtime, this);
		GameData.instance.AccountInfo = userinfo;

		//这里开启网络是否异常的检测
		NetControl.instance.BeginStartCheckNI();

		OpenDogMall();
	}


	public	void	On_AS2C_UserLoginWithMacCodeFail(	PtKeyValueInfo errinfo,
														System.String macCode,
														byte devicetype,
														int sessionID)
	{
        NetControl.instance.ReturnInformation(false, ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
	}

	public	void	On_AS2C_UserLoginWithMacCodeOK(	PtCntUserInfo userinfo,
													System.String svrtime,															
													int sessionID)
	{
		Debuger.Log("On_AS2C_UserLoginWithMacCodeOK  " + userinfo.UserID);

		if (!userinfo.LoginName.Contains(".Mac"))
		{
			GameData.instance.SetBindAcc(userinfo.LoginName);
		}
		if (UILogin.instance != null)
		{
            UILogin.instance.LoginSucessUpdate(true);
		}

		GameData.instance.LastSucessID = userinfo.UserID;
		GameTimeManager.instance.SetServerTime(svrtime,this);
		GameData.instance.AccountInfo = userinfo;
		//这里开启网络是否异常的检测
		NetControl.instance.BeginStartCheckNI();
		OpenDogMall();
	}

	public void On_LS2C_UserEnterGameFail(PtKeyValueInfo errinfo,
											int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameFail");
		
		ConnectAgent(	this.m_psAddr,
						this.m_psPort, 1);
	}

	public void On_AS2C_UserNeedCreateRole(int sessionID)
	{
		if (LoadingLevelControl.instance != null)
		{
			LoadingLevelControl.instance.StartToLoading();
		}

		Debuger.Log("On_AS2C_UserNeedCreateRole");

        GameData.instance.choosedog = true;

        if (newGameMain.instance != null)
        {
            newGameMain.instance.ChangeGameScene(newGameMain.GameScene._GAMEKENNEL);
        }
		
		NetControl.instance.EndStartCheckNI();
	}

	public void On_LS2C_UserEnterGameOK_Send1(	int loadguid,
												PtCntUserRoleInfo userrole,
												PtCntUserSelfInfo userself,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameOK_Send1");
        if (UILogin.instance!= null)
        {
            UILogin.instance.ResetLogInTime();
            UILogin.instance.IncreaseMessageCount();
        }
		NetControl.instance.EndStartCheckNI();
		GameData.instance.SetUserRoleList(userrole);
		GameData.instance.SetUserSelfInfo(userself);
	}

	public void On_LS2C_UserEnterGameOK_Send2(	int loadguid,
												byte orderid,
												PtCntUserGoodsList goodsbag,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameOK_Send2");

        if (UILogin.instance != null)
        {
            UILogin.instance.ResetLogInTime();
        }

        
		if (orderid == 0)
		{
			GameData.instance.RoleInfo.GoodsBag.Clear();
		}
		GameData.instance.SetUserGoodsBag(goodsbag);
	}

	public void On_LS2C_UserEnterGameOK_Send5(	int loadguid,
												byte orderid,
												PtCntUserGatherList gatherlist,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameOK_Send5");
		if (UILogin.instance != null)
		{
			UILogin.instance.ResetLogInTime();
		}
        if (orderid == 0)
        {
            GameData.instance.RoleInfo.GatherList.Clear();
        }
        GameData.instance.SerUserGatherList(gatherlist);
	}

	public void On_LS2C_UserEnterGameOK_Send6(	int loadguid,
												byte orderid,
												PtCntUserDogList doglist,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameOK_Send6");
        if (UILogin.instance != null)
        {
            UILogin.instance.IncreaseMessageCount();
            UILogin.instance.ResetLogInTime();
        }
        if (orderid == 0)
        {
            GameData.instance.RoleInfo.DogList.Clear();
        }
        GameData.instance.SetUserDogList(doglist);
	}

	public void On_LS2C_UserEnterGameOK_Send7(	int loadguid,
												byte orderid,
												PtCntUserAddBuffList addbufflist,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameOK_Send7");
		if (UILogin.instance != null)
		{
			UILogin.instance.ResetLogInTime();
		}
		GameData.instance.RoleInfo.AddBuffList = addbufflist;

	}

	public void On_LS2C_UserEnterGameOK_SendOver(int loadguid,
													int cashbuygoldtimes,
													int encryptKey,
													int sessionID)
	{
		Debuger.Log("On_LS2C_UserEnterGameOK_SendOver");

		ResetProtocolOrder();
		//加密**
		GameData.instance.UserEncryptKey = encryptKey;

        //User进入游戏出错
        if (UILogin.instance != null)
        {
            if (!UILogin.instance.ReceiveMessage())
            {
                UILogin.instance.LoginError();
                return;
            }
        }


        LoadingLevelControl.instance.StartToLoading();
		if (cashbuygoldtimes > 0)
			GameData.instance.NeverExChangeGoldFlag = false;

		VersionInterface.RegisterNotification();

		OpenGoodsMall(0, String.Empty);
		OpenPatternMall();
	  
        if (GameData.instance.RoleInfo.DogList != null && GameData.instance.RoleInfo.DogList.Count == 0)
        {
            GameData.instance.choosedog = true; 
            newGameMain.instance.ChangeGameScene(newGameMain.GameScene._GAMEKENNEL);
        }
        else
        {
            GameData.instance.choosedog = false;
            newGameMain.instance.ChangeGameScene(newGameMain.GameScene._GAMEHOUSE);
            GameData.instance.Issound = GameData.instance.Issound;
            GameData.instance.Ismusic = GameData.instance.Ismusic;
        }

		NetControl.instance.gameObject.AddComponent<ChatManager>();

		if (UserEnterGameOKEvent != null)
		{
			UserEnterGameOKEvent();
		}
		

		Debuger.Log("On_LS2C_UserEnterGameOK_SendOver______Over");
		if (GameData.instance.RoleInfo.DogList != null)
		{
			foreach (PtCntUserDogInfo ud in GameData.instance.RoleInfo.DogList)
			{
				if (ud.MarryState == 3 && ud.Gender ==1)
				{
					NetControl.instance.netbase.GetOthersDogInfo(ud.MateUserID, ud.MateUserDogID, "GetFetationHealth");
				}
			}
		}

	}

	public void On_S2C_WillDisconnect(byte reason, System.String remark, int sessionID)
	{
		Debuger.Log("On_AS2C_WillDisconnect  " + remark);
		m_stopReason = "On_AS2C_WillDisconnect";

		if (MyExceptionManager.instance != null && reason == 4)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.BeingLogOutNote);
		}

	}
	#endregion
	#region CREATE PLAYER

	/// <summary>
	/// 创建角色信息失败
	/// </summary>
	/// <param name="errinfo"></param>
	/// <param name="rolecreate"></param>
	/// <param name="sessionID"></param>
	public void On_LS2C_UserCreateRoleFail(	PtKeyValueInfo errinfo,
											PtUserRoleCreateInfo rolecreate,
											int sessionID)
	{
		Debuger.Log("On_LS2C_UserCreateRoleFail");
        //关闭连接等待
        if (UIKennel.instance != null)
        {
            UIKennel.instance.OPCloseConectingWaiting(false, false);
        }

        if (UIKennel.instance != null)
        {
            UIKennel.instance.BuyDogFail(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
        }
	}

	public void On_LS2C_UserCreateRoleOK_Send1(	int loadguid,
												PtCntUserRoleInfo userrole,
												PtCntUserSelfInfo userself,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserCreateRoleOK_Send1");
		GameData.instance.RoleInfo = userrole;
		GameData.instance.RoleSelfInfo = userself;

        if (LoadingLevelControl.instance != null)
        {
            LoadingLevelControl.instance.StartToLoading();
        }
	}

	public void On_LS2C_UserCreateRoleOK_Send2(	int loadguid,
												byte orderid,
												PtCntUserGoodsList goodsbag,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UserCreateRoleOK_Send2");

		GameData.instance.RoleInfo.GoodsBag = goodsbag;
	}

	public void On_LS2C_UserCreateRoleOK_SendOver(	int loadguid,
													int currCash,
													int encryptKey,
													int sessionID)
	{
		Debuger.Log("On_LS2C_UserCreateRoleOK_SendOver");

		ResetProtocolOrder();
		//加密**
		GameData.instance.UserEncryptKey = encryptKey;
		OpenGoodsMall(0, String.Empty);
		OpenPatternMall();

		GameData.instance.AccountInfo.Cash = currCash;
		PtCntUserDogInfo dog = GameData.instance.RoleInfo.DogList[0];
		foreach (newGameMain.SceneDogs sd in newGameMain.instance.dogList)
		{
			if (sd.dog_ID != 0) continue;
			sd.user_ID = GameData.instance.RoleInfo.UserID;
			sd.dog_ID = dog.UserDogID;
			sd.petControl.name = "PetControl_" + GameData.instance.RoleInfo.UserID.ToString() + "_" + dog.UserDogID.ToString();
			AllPetManager pm = sd.petModel.GetComponent<AllPetManager>();
			pm.user_id = GameData.instance.RoleInfo.UserID;
			pm.dog_id = dog.UserDogID;
			pm.dog_itemid = sd.dogItemID;
			pm.alteravatar.DogInfoReSet(dog.UserDogID, sd.dogItemID);

			newGameMain.instance.SetSelectPet(dog.UserDogID, GameData.instance.RoleInfo.UserID);
		}
			

		GameData.instance.choosedog = true;

        if (newGameMain.instance != null)
        {
            newGameMain.instance.ChangeGameScene(newGameMain.GameScene._GAMEHOUSE);
        }

		NetControl.instance.gameObject.AddComponent<ChatManager>();

		if (UserEnterGameOKEvent != null)
		{
			UserEnterGameOKEvent();
		}
	}

	public void On_LS2C_UserHasExpiredGoods(int sessionID)
	{
	}

	public void On_LS2C_UserGoodsExpired(	PtCntUserGoodsInfo expiredusergoods,
										int sessionID)
	{
	}

	public void On_LS2C_DogEquipExpired(	int userdogid,
											int equipid,
											System.String uniqueid,
											int sessionID)
	{
	}

	public void On_LS2C_DogPatternExpired(	int userdogid,
											int patternid,
											System.String patternpos,
											int sessionID)
	{
	}

	public void On_LS2C_HouseExpired(	int houseid,
										System.String houseuniqueid,
										int sessionID)
	{
	}

	public void On_LS2C_RoomSetExpired(	short roomid,
										int furnitureid,
										System.String uniqueid,
										int sessionID)
	{
	}

	public void On_LS2C_AddBuffExpired(	int buffgoodsid,
										int targetdogid,
										int sessionID)
	{
	}

	public void On_LS2C_UserRoleLevelUp(byte addlevel, byte currlevel, int currexp, int upgradeexp, int sessionID)
	{
		if (UIHouse.instance != null)
		{
			Debuger.Log("您升级了！");
			UIHouse.instance.MyLevelUpNote();
			UIHouse.instance.HasNewDogUnLock(currlevel);
			UIHouse.instance.ClearAllShopData();
		}
	}

	public void On_LS2C_UserDogLevelUp(int userdogid, byte addlevel, byte currlevel, int currexp, int upgradeexp, int sessionID)
	{
		Debuger.Log("您升级了！");
	}

	public void On_LS2C_HasContinousLoginAward(	int continuedays,
												int awardcash,
												int awardgold,
												int awardgem,
												int awardgoodsid,
												int sessionID)
	{
		Debuger.Log("On_LS2C_HasContinousLoginAward");
		int awardNum = 1;
		if (awardcash > 0)
		{
			awardgoodsid = 1;
			awardNum = awardcash;
		}
		if (awardgold > 0)
		{
			awardgoodsid = 2;
			awardNum = awardgold;
		}
		GameData.instance.SetContinousLoginAwardDays(continuedays, awardgoodsid, awardNum);
	}

	public void On_LS2C_VipChanged(byte C_Vip, int sessionID)
	{
		Debuger.Log("On_LS2C_VipChanged");
		if (GameData.instance != null)
		{
			GameData.instance.RoleInfo.C_IsVip = C_Vip;
		}
	}

	#endregion
	#region reload4Reconn
	public void On_LS2C_Reload4ReconnUseXcodeFail(PtKeyValueInfo errinfo,
													int sessionID)
	{

	}

	public void On_LS2C_Reload4ReconnUseXcodeOK_Send1(int loadguid,
														PtCntUserRoleInfo userrole,
														PtCntUserSelfInfo userself,
														int sessionID)
	{
	}

	public void On_LS2C_Reload4ReconnUseXcodeOK_Send2(int loadguid,
														byte orderid,
														PtCntUserGoodsList goodsbag,
														int sessionID)
	{
	}

	public void On_LS2C_Reload4ReconnUseXcodeOK_Send5(int loadguid,
														byte orderid,
														PtCntUserGatherList gatherlist,
														int sessionID)
	{
	}

	public void On_LS2C_Reload4ReconnUseXcodeOK_Send6(int loadguid,
														byte orderid,
														PtCntUserDogList doglist,
														int sessionID)
	{
	}

	public void On_LS2C_Reload4ReconnUseXcodeOK_Send7(int loadguid,
														byte orderid,
														PtCntUserAddBuffList addbufflist,
														int sessionID)
	{
	}

	public void On_LS2C_Reload4ReconnUseXcodeOK_SendOver(int loadguid,
															int encryptKey,
															int sessionID)
	{
		//加密**
		GameData.instance.UserEncryptKey = encryptKey;
	}
	#endregion

	#region buynewdog
	public void CreateUserRole(System.String RoleName,
								byte Sex,
								System.String Icon,
								System.String Birthday,
								System.String RoomName,
								short RoomTheme,
								short DogID,
								System.String DogName,
								byte DogSex)
	{
        //打开loading界面
        if (UIKennel.instance != null)
        {
            UIKennel.instance.OPCloseConectingWaiting(true, true);
        }
		PtUserRoleCreateInfo roleinfo = new PtUserRoleCreateInfo();
		roleinfo.RoleName = RoleName;
		roleinfo.Gender = Sex;
		roleinfo.Icon = Icon;
		roleinfo.Birthday = Birthday;
		roleinfo.RoomName = RoomName;
		roleinfo.RoomTheme = RoomTheme;
		roleinfo.DogItemID = DogID;
		roleinfo.DogNickName = DogName;
		roleinfo.DogGender = DogSex;

		byte[] dat = protocol.UserLoginProto.ClientCallback.SendCallback.
							C2LS_UserCreateRole(roleinfo);
		SendMsg(m_asSid, dat);
	}

	public	void	OpenDogMall()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_OpenDogMall();
		SendMsg(m_asSid, dat);
	}

	public	void	BuyDog(	int dogitemid,
							System.String dognickname,
							byte doggender,
							protocol.EnumMoneyType usemoneytpye)
	{
        //打开loading界面
        if (UIKennel.instance != null)
        {
            UIKennel.instance.OPCloseConectingWaiting(true, true);
        }
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_BuyDog(	dogitemid,
																	dognickname,
																	doggender,
																	usemoneytpye);
		SendMsg(m_asSid, dat);
	}

	public	void	OpenDogChest(	int dogchestid,
									System.String uniqueid)
	{
        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_OpenDogChest(	dogchestid,
																		uniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	OpenGoodsMall(	int mallid,
									System.String viewclass)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_OpenGoodsMall(	mallid,
																		viewclass);
		SendMsg(m_asSid, dat);
	}



	public	void	ShopBuyGoods(	int mallid,
									int goodsid,
									int buynum,
									protocol.EnumMoneyType usemoneytpye)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
														C2LS_BuyGoods(	mallid,
																		goodsid,
																		buynum,
																		usemoneytpye);
		SendMsg(m_asSid, dat);
        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

    public	void	BuyDogBones(	int userdogid,
									int buynum,
									System.String buyfor)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
														C2LS_BuyDogBones(	userdogid,
																			buynum,
																			buyfor);
		SendMsg(m_asSid, dat);
        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	public	void	AccelerateGoldBag()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_GoldBagAccelerate();
		SendMsg(m_asSid, dat);
	}

	public	void	UseRobProtectCard(	int goodsid,
										System.String uniqueid)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_UseRobProtectCard(	goodsid,
																		uniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	UseTempDiscountCard(	int goodsid,
											System.String uniqueid)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_UseTempDiscountCard(	goodsid,
																			uniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	FreshCowry(	int groupID, byte canUseCash)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_FreshCowry(groupID, canUseCash);
		SendMsg(m_asSid, dat);
	}

	public	void	LotteryUseGuildScore(	int groupID)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_LotteryUseGuildScore(groupID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 活动——转盘
	/// </summary>
	/// <param name="groupID"></param>
	public	void	GetUndrawedCardCount(	int groupID)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_GetUndrawedCardCount(groupID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 活动       
	/// </summary>
	/// <param name="groupID"></param>
	public	void	ConvertCard(	int groupID)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_ConvertCard(groupID);
		SendMsg(m_asSid, dat);
	}

	public void GetActivityList(byte activityType)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_GetActivityList(activityType);
		SendMsg(m_asSid, dat);
	}

	public	void	TakeGodOfWealthAward(	int activityID,
											int inputCash)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_TakeGodOfWealthAward(activityID, inputCash);
		SendMsg(m_asSid, dat);
	}

	public	void	TakeActivityAward(	byte activityType,
										int activityID)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_TakeActivityAward(activityType, activityID);
		SendMsg(m_asSid, dat);
	}

	public void TakeBenefit(int activityID)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_TakeDayPresent4ChargeAward(activityID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 请求每日签到
	/// </summary>
	public	void	SignIn()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_SignIn();
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 查询签到信息
	/// </summary>
	public	void	GetSignInInfo()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_QuerySignInTimes();
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 狗狗吐狗狗币品质升级
	/// </summary>
	/// <param name="userdogid"></param>
	public	void	DogQualityUpCardMix(	int userdogid,
											int targetCardGoodsID,
											protocol.PtIntKeyValueList selectCardList)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
											C2LS_DogQualityUpCardMix(	userdogid,
																		targetCardGoodsID,
																		selectCardList);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 综合开宝箱
	/// </summary>
	/// <param name="chestid"></param>
	public	void	OpenChest(	int chestid,
								System.String uniqueid)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_OpenChest(	chestid, 
																	uniqueid);
		SendMsg(m_asSid, dat);

        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	/// <summary>
	/// 打开部件套装
	/// </summary>
	/// <param name="goodssetid"></param>
	/// <param name="uniqueid"></param>
	public	void	OpenGoodsSet(	int goodssetid,
									System.String uniqueid)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_OpenGoodsSet(	goodssetid,
																	uniqueid);
		SendMsg(m_asSid, dat);

        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	/// <summary>
	/// 服装回收
	/// </summary>
	/// <param name="goodsid"></param>
	/// <param name="uniqueid"></param>
	public	void	RecoveryGoods(	int goodsid,
									System.String uniqueid,
									int backnum)
	{
		Debuger.Log(uniqueid + "RecoveryGoods" + goodsid);
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_RecoveryGoods(	goodsid,
																		uniqueid,
																		backnum);
		SendMsg(m_asSid, dat);

        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	/// <summary>
	/// 装备续费
	/// </summary>
	/// <param name="goodsid"></param>
	/// <param name="uniqueid"></param>
	public	void	RenewGoods(	int goodsid,
								System.String uniqueid)
	{
		Debuger.Log(uniqueid + "RenewGoods" + goodsid);
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_RenewGoods(	goodsid,
																		uniqueid);
		SendMsg(m_asSid, dat);

        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	/// <summary>
	/// 兑换
	/// </summary>
	/// <param name="targetgoodsid"></param>
	/// <param name="exchangeway"></param>
	/// <param name="usedcash"></param>
	public	void	GoodsExchange(	int targetgoodsid,
									byte exchangeway,
									int usedcash)
	{
		Debuger.Log("GoodsExchange");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_GoodsExchange(	targetgoodsid,
																		exchangeway,
																		usedcash);
		SendMsg(m_asSid, dat);
        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	public	void	UnlockBuyDogs(int	dogid)
	{
		Debuger.Log("UnlockBuyDogs");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
														C2LS_UnlockDogs(dogid);
		SendMsg(m_asSid, dat);
        if (UIKennel.instance != null)
        {
            UIKennel.instance.OPCloseConectingWaiting(true, true);
        }
	}
	/// <summary>
	/// 打印任务卡片图案
	/// </summary>
	public	void	OpenPatternMall()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_OpenPatternMall();
		SendMsg(m_asSid, dat);
	}

	public	void	ExchangeActiveCard(	System.String cardcode)
	{
		Debuger.Log("ExchangeActiveCard");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_ExchangeActiveCard(cardcode);
		SendMsg(m_asSid, dat);
	}

	public	void	UnlockBuyGoods(int goodid)
	{
		Debuger.Log("UnlockBuyGoods");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_UnlockGoods(goodid);
		SendMsg(m_asSid, dat);

        //打开loading界面
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(true, true);
        }
	}

	public	void	OpenDogShowNum(	int goodid,
									System.String uniqueid)
	{
		Debuger.Log("OpenDogShowNum");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_OpenDogShowNum(	goodid,
																		uniqueid);
		SendMsg(m_asSid, dat);
	}

	public void ActiveMember(int goodsid,
							System.String uniqueid)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
											C2LS_ActiveMember(	goodsid,
																uniqueid);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 元宝换金币
	/// </summary>
	/// <param name="goldnum"></param>
	public	void	CashBuyMyGold(int goldnum)
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_CashBuyGold(goldnum);
		SendMsg(m_asSid, dat);
	}

	public	void	GetLuckyDrawItemList(	int groupID)
	{
		if (applyluckdrawflag)
		{
			return;
		}
		applyluckdrawflag = true;
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_GetLuckyDrawItemList(groupID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 毁灭我的狗
	/// </summary>
	/// <param name="userdogids"></param>
	/// <param name="forwhat"></param>
	public	void	DestroyMyDogs(	int userdogids,
									byte forwhat)
	{
		Debuger.Log("DestroyMyDogs");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_DestroyDog(	userdogids,
																	forwhat);
		SendMsg(m_asSid, dat);
	}
	/*
	 * 查询账户送元宝功能是否关闭
	 * 客户端需求
	 */
	public void QueryCntGiveCashClose()
	{
		Debuger.Log("QueryCntGiveCashClose");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.C2LS_QueryCntGiveCashClose();
		SendMsg(m_asSid, dat);
	}
	/*
	 * 玩家上次购买某物品时间查询
	 */ 
	public void QueryGoodsBuyTime(int goodsID)
	{
		Debuger.Log("QueryGoodsBuyTime");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.C2LS_QueryGoodsBuyTime(goodsID);
		SendMsg(m_asSid, dat);
	}
	/*
	 * 查询激活码冲送元宝信息
	 */ 
	public void GetPresentActivityInfo(byte activityType)
	{
		Debuger.Log("GetPresentActivityInfo activityType "+activityType);
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
										C2LS_GetPresentActivityInfo(activityType);
		SendMsg(m_asSid, dat);
	}
	/*
	 * 充值目标功能查询
	 */ 
	public	void    GetChargeGoalActivityList(byte activityType)
	{
		Debuger.Log("GetChargeGoalActivityList");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
			C2LS_GetChargeGoalActivityList(activityType);
		SendMsg(m_asSid, dat);
		Debuger.Log("GetChargeGoalActivityList");
	}
	/*
	 * 领取充值目标
	*/ 
	public	void	TakeChargeGoalActivityAward(byte activityType,
		int activityID)
	{
		Debuger.Log("TakeChargeGoalActivityAward");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
												C2LS_TakeChargeGoalActivityAward(activityType, activityID);
		SendMsg(m_asSid, dat);
	}
	/*
	 * 倒计时充值
	*/ 
	public void CheckNewerTimedRecharge()
	{
		Debuger.Log("CheckNewerTimedRecharge");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
											C2LS_CheckNewerTimedRecharge();
		SendMsg(m_asSid, dat);
	}
	/*
	 *  账户是倒计时充值的请求，记下
	 */
	public void RequestRecharge(int chargeCash)
	{
		Debuger.Log("RequestRecharge : " + chargeCash.ToString());
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
											C2LS_RequestRecharge(chargeCash);
		SendMsg(m_asSid, dat);
	}

	public   void  QuickFoster(byte forwhat)
	{
		Debuger.Log("QuickFoster");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
														C2LS_QuickFoster(forwhat);
		SendMsg(m_asSid, dat);
	}

	public void GetRecvBounsData()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
			C2LS_GetRecvBounsData();
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region buynewdog function back

	public void On_LS2C_QueryGoodsBuyTimeResult(int goodsID,
		string lastBuyTime
	, int sessionID)
	{
		Debuger.Log("On_LS2C_QueryGoodsBuyTimeResult, lastbuyTime : " + lastBuyTime);
		MyRequestChecker.OnAnswer(true, lastBuyTime);
	}

	public void On_LS2C_QueryCntGiveCashCloseResult(byte cntGiveCashClose, int sessionID)
	{
		Debuger.Log("On_LS2C_QueryCntGiveCashCloseResult" + cntGiveCashClose);
		bool getResult = false ;
		if (cntGiveCashClose==0)
			getResult = true;
		MyRequestChecker.OnAnswer(getResult, null);
	}

	public	void	On_LS2C_OpenDogMallResult(	PtCntDogMallList malldoglist,
												int sessionID)
	{
		Debuger.Log("On_LS2C_OpenDogMallResult");
		
		if (GameData.instance != null)
		{
			GameData.instance.SetDogMallList(malldoglist);
		}
		
	}

    public void On_LS2C_BuyDogFail(PtKeyValueInfo errinfo,
                                        int dogitemid,
                                        System.String dognickname,
                                        byte doggender,
                                        EnumMoneyType usemoneytpye,
                                        int sessionID)
	{
        if (UIKennel.instance != null)
        {
            UIKennel.instance.OPCloseConectingWaiting(false, true);
        }
        if (NetControl.instance != null)
        {
            NetControl.instance.BuyDogFail(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
        }
		Debuger.Log("On_LS2C_BuyDogFail    ");
	}

	public void On_LS2C_BuyDogOK(PtCntUserDogInfo userdog, string onceHasDogBreeds,
		short C_HasDogTitle, byte C_TempDiscountAvailableNum, int sessionID)
	{
		Debuger.LogError(string.Format("On_LS2C_BuyDogOK. dogId: {0}", userdog.DogItemID));

		if (GameData.instance != null)
		{
			GameData.instance.RoleInfo.DogList.Add(userdog);
			GameData.instance.HasBuyNewDog = true;
		}
		if (UIKennel.instance != null)
		{
			UIKennel.instance.BuyDogSuccee(userdog.UserDogID, userdog.GetTime, userdog.State);
		}
		GameData.instance.RoleInfo.OnceHasDogBreeds = onceHasDogBreeds;
		GameData.instance.RoleInfo.C_HasDogTitle = C_HasDogTitle;
		GameData.instance.RoleSelfInfo.C_TempDiscountAvailableNum = C_TempDiscountAvailableNum;
		

        CalneTia.PluginUtils.UMengCountEvent(userdog.DogItemID.ToString());
	}

	public	void	On_LS2C_OpenDogChestFail(	PtKeyValueInfo errinfo,
												int dogchestid,
												System.String uniqueid,
												int sessionID)
	{
		Debuger.Log("On_LS2C_OpenDogChestFail");
		MyRequestChecker.OnAnswer(false, null);
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value) + "!", false);
		}
	}

	public void On_LS2C_OpenDogChestOK(byte getDog,
										 protocol.PtCntUserDogInfo userdog,
										string onceHasDogBreeds,
										short C_HasDogTitle,
												int sessionID)
	{
		Debuger.Log("On_LS2C_OpenDogChestOK " + getDog);
		GameData.instance.RoleInfo.OnceHasDogBreeds = onceHasDogBreeds;
		GameData.instance.RoleInfo.C_HasDogTitle = C_HasDogTitle;
		if (getDog == 1 && InfoExChange.instance != null)
		{
			InfoExChange.instance.HasNewDog(userdog);
		}
		if (UIHouse.instance != null)
		{
			DogsInfoConfig.DogInfo dogInfo = DogsInfoConfig.instance.GetDogInfo(userdog.DogItemID);

			UIHouse.instance.ExceptionWindowShow(DogsGameDefines.ExchangeSucess_Info1 + dogInfo.Describe + "!", false);
			if (getDog == 1)
			{
				GameData.instance.RoleInfo.DogList.Add(userdog);
				UIHouse.instance.ServerCommitUseChest(1, userdog, null);
			}
			else
			{
				UIHouse.instance.ServerCommitUseChest(2, userdog, null);
			}
		}

		InfoExChange.instance.SetPlayerInfo();
		MyRequestChecker.OnAnswer(true, null);
	}

	public	void	On_LS2C_DestroyDogFail(	PtKeyValueInfo errinfo,
											int userdogid,
											byte forwhat,
											int sessionID)
	{
		Debuger.Log("On_LS2C_DestroyDogFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_DestroyDogOK(	int userdogid,
											byte forwhat,
											int destroyDogNum4DogProp,
											byte addPropVal,
											int sessionID)
	{
		Debuger.Log("On_LS2C_DestroyDogOK");
		GameData.instance.DeleteDog(userdogid);
		GameData.instance.UpdateDogsDonationAdd((DatonionDogState)forwhat, addPropVal, destroyDogNum4DogProp);
		InfoExChange.instance.SetPlayerInfo();
		MyRequestChecker.OnAnswer(true, null);
	}

	public void On_LS2C_GoldBagAccelerateFail(PtKeyValueInfo errinfo,
		int sessionID)
	{
		Debuger.Log("On_LS2C_GoldBagAccelerateFail" + ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
	}

	public	void	On_LS2C_GoldBagAccelerateOK(	int goodsid,
													System.String uniqueid,
													System.String takeGoldBagTime,
													int sessionID)
	{
		GameData.instance.RoleInfo.TakeGoldBagTime = takeGoldBagTime;
		InfoExChange.instance.SetPlayerInfo();
		if (UINoteWindow.instance != null)
		{
			global::UINoteWindow note=new UINoteWindow();
			note.note1 = DogsGameDefines.SpeedUpGoldBagSucess;
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}

		MyRequestChecker.OnAnswer(true, null);
		Debuger.Log("On_LS2C_GoldBagAccelerateOK");
	}

	public void On_LS2C_UseRobProtectCardFail(	PtKeyValueInfo errinfo,
											int goodsid,
											System.String uniqueid,
											int sessionID)
	{
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
		}
		Debuger.Log("On_LS2C_UseRobProtectCardFail" + ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
    }

	public	void	On_LS2C_UseRobProtectCardOK(	int goodsid,
													System.String uniqueid,
													System.String protectEndTime,
													int sessionID)
	{
		Debuger.Log("On_LS2C_UseRobProtectCardOK");
		GameData.instance.RoleInfo.ProtectEndTime = protectEndTime;
		InfoExChange.instance.SetPlayerInfo();
		if (UINoteWindow.instance != null)
		{
			UINoteWindow note = new UINoteWindow();
			note.note1 = DogsGameDefines.ProtectGoldBagSucess;
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
	}

	public	void	On_LS2C_UseTempDiscountCardFail(	PtKeyValueInfo errinfo,
														int goodsid,
														System.String uniqueid,
														int sessionID)
	{
		Debuger.Log("On_LS2C_UseTempDiscountCardFail");
		MyExceptionManager.instance.ShowOneMessageToScreen(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
	}

	public	void	On_LS2C_UseTempDiscountCardOK(	int goodsid,
													System.String uniqueid,
													byte c_TempDiscountAvailableNum,
													int sessionID)
	{
		Debuger.Log("On_LS2C_UseTempDiscountCardOK");
	}

	public	void	On_LS2C_OpenGoodsSetFail(	PtKeyValueInfo errinfo,
												int goodssetid,
												System.String uniqueid,
												int sessionID)
	{
	}

	public	void	On_LS2C_OpenGoodsSetOK(	PtCntUserGoodsList recvedusergoodslist,
											int sessionID)
	{
	}

	public	void	On_LS2C_OpenGoodsMallResult(	int mallid,
													System.String viewclass,
													PtCntGoodsMallList mallgoodslist,
													int sessionID)
	{
		Debuger.Log("On_LS2C_OpenGoodsMallResult");

		if (GameData.instance != null)
		{
			GameData.instance.SetMallInfoList(mallgoodslist);
		}
		
	}

    public void On_LS2C_BuyGoodsFail(PtKeyValueInfo errinfo,
                                     int mallid,
                                     int goodsid,
                                     int buynum,
                                     EnumMoneyType usemoneytpye,
                                     int sessionID)
	{
		Debuger.Log("On_LS2C_BuyGoodsFail" + errinfo.Value);
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
			
		}
		if(NetUpdate.buyGoodsResultEvent != null)
			NetUpdate.buyGoodsResultEvent(false, goodsid);
	}

	public	void	On_LS2C_BuyGoodsOK(	int mallid,
										PtCntUserGoodsList recvedusergoodslist,
										byte C_TempDiscountAvailableNum,
										int sessionID)
	{
		Debuger.Log("On_LS2C_BuyGoodsOK: ");
	  	if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(DogsGameDefines.BUY_GOODS_SUCCESS,true);
			UIHouse.instance.BuyClothesSucess(recvedusergoodslist);
		}
		else
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.BUY_GOODS_SUCCESS);
		}
	}
	
	public	void	On_LS2C_BuyDogBonesFail(PtKeyValueInfo errinfo, int userdogid,
									int buynum, string buyfor, int sessionID)
	{
		Debuger.Log("On_LS2C_BuyDogBonesFail");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(
				ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
		}
		if (NetBehavior.UseDogRestoreGoodsResultEvent != null)
		{
			NetBehavior.UseDogRestoreGoodsResultEvent(false);
		}
	}

	public	void	On_LS2C_BuyDogBonesOK(int userdogid,
																int buynum,
																string buyfor,
																int consumedCash,
																int afterBones,
																int sessionID)
	{
		Debuger.Log("On_LS2C_BuyDogBonesOK");
		for (int i = 0; i < GameData.instance.RoleInfo.DogList.Count; i++)
		{
			PtCntUserDogInfo dog = GameData.instance.RoleInfo.DogList[i];
			if (dog.UserDogID == userdogid)
			{
				dog.Bones = (short)afterBones;
				GameData.instance.RoleInfo.DogList[i] = dog;
				InfoExChange.instance.SetDogsInfo();
				break;
			}
		}

		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(false,true);
		}
		if (NetBehavior.UseDogRestoreGoodsResultEvent != null)
		{
			NetBehavior.UseDogRestoreGoodsResultEvent(true);
		}
	}

	public	void	On_LS2C_OpenChestFail(	PtKeyValueInfo errinfo,
											int chestid,
											System.String uniqueid,
											int sessionID)
	{
        Debuger.Log("On_LS2C_OpenChestFail");
		MyRequestChecker.OnAnswer(false, errinfo.Value);
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false, true);
        }
	}

	public	void	On_LS2C_OpenChestOK(	int addcash,
											int addgold,
											PtCntUserGoodsList recvedusergoodslist,
											int sessionID)
	{
		Debuger.Log("On_LS2C_OpenChestOK");

		MyRequestChecker.OnAnswer(true, null);
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(false, true);
		}

		//do nothing if nothing has recived
		if (recvedusergoodslist.Count < 1 && addgold <= 0)
		{
			return;
		}

		if (UINoteWindow.instance != null)
		{
			global::UINoteWindow note = new UINoteWindow();
			foreach (protocol.PtCntUserGoodsInfo info in recvedusergoodslist)
			{

				note.AddAnItemToNoteList(info.GoodsID, info.Num);
				note.note2 = DataAnalysis.GetAwrardNote(info.GoodsID, info.Num);
			}
			if (addgold > 0)
			{
				note.AddAnItemToNoteList((int)protocol.EuiparmentDefine.ED_GOLD, addgold);
			}
			note.UINoteWindowShowingDele =UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
	}

	public	void	On_LS2C_GoodsExchangeFail(	PtKeyValueInfo errinfo,
												int targetgoodsid,
												byte exchangeway,
												int usedcash,
												int sessionID)
	{
		Debuger.Log("On_LS2C_GoodsExchangeFail");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
		}
	}

	public	void	On_LS2C_GoodsExchangeOK(	int targetgoodsid,
												byte exchangeway,
												int usedcash,
												int sessionID)
	{
		Debuger.Log("On_LS2C_GoodsExchangeOK");
		if (UIHouse.instance != null)
		{
			foreach (PtCntUserGoodsInfo userGoodInfo in GameData.instance.RoleInfo.GoodsBag)
			{
				if (userGoodInfo.C_GoodsClass == protocol.EnumGoodsClass.EGC_DogChest &&
					userGoodInfo.GoodsID == targetgoodsid)
				{
					OpenDogChest(userGoodInfo.GoodsID, userGoodInfo.UniqueID);
					break;
				}
			}
			
			UIHouse.instance.OPCloseConectingWaiting(false, true);
			UIHouse.instance.RefleshExchangeAfterServer(targetgoodsid);
			UIHouse.instance.ExchangeSucessShowNote(targetgoodsid);
		}
	}

	public	void	On_LS2C_DogExchangeFail(	PtKeyValueInfo errinfo,
												int targetdogid,
												byte exchangeway,
												int usedcash,
												int sessionID)
	{
		Debuger.Log("On_LS2C_DogExchangeFail");
	}

	public	void	On_LS2C_DogExchangeOK(	int targetdogid,
											byte exchangeway,
											int usedcash,
											PtCntUserDogInfo newuserdog,
											int sessionID)
	{
		Debuger.Log("On_LS2C_DogExchangeOK");
	}

	public	void	On_LS2C_GetGoodsExpiredLogListOK(	byte pageno,
														byte totalpage,
														PtCntUserGameLogList goodsexpiredloglist,
														int sessionID)
	{
	}

	public	void	On_LS2C_GetGoodsExpiredLogListFail(	PtKeyValueInfo errinfo,
														byte pageno,
														int sessionID)
	{
	}

	public	void	On_LS2C_RecoveryGoodsFail(	PtKeyValueInfo errinfo,
												int goodsid,
												System.String uniqueid,
												int backnum,
												int sessionID)
	{
		Debuger.Log("On_LS2C_RecoveryGoodsFail   ");
        if (UIHouse.instance != null)
        {
            if (errinfo.Key == "6")
            {
                UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SellThingIsUse_INFO, true);
            }
            else
            {
                UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
            }
        }
	}

	public	void	On_LS2C_RecoveryGoodsOK(	int goodsid,
												System.String uniqueid,
												int backnum,
												int sessionID)
	{
		Debuger.Log("On_LS2C_RecoveryGoodsOK");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(false,true);
			UIHouse.instance.ConsumeGoodsForSell(uniqueid, backnum);
		}		 
	}

	public void On_LS2C_RenewGoodsFail(PtKeyValueInfo errinfo,
										int goodsid,
										System.String uniqueid,
										int sessionID)
	{
		Debuger.Log("On_LS2C_RenewGoodsFail");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
		}
	}

	public	void	On_LS2C_RenewGoodsOK(	int goodsid,
											System.String uniqueid,
											int sessionID)
	{
		Debuger.Log("On_LS2C_RenewGoodsOK");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.RenewGoodsForRepair(uniqueid);
			UIHouse.instance.OPCloseConectingWaiting(false, true);
		}
	}

	public	void	On_LS2C_RenewEquipForDogFail(	PtKeyValueInfo errinfo,
													int userdogid,
													int equipid,
													System.String uniqueid,
													int sessionID)
	{
	}

	public	void	On_LS2C_RenewEquipForDogOK(	int userdogid,
												int equipid,
												System.String uniqueid,
												System.String newexpiretime,
												int sessionID)
	{
	}

	public	void	On_LS2C_RenewAllEquipForDogFail(	PtKeyValueInfo errinfo,
														int userdogid,
														int sessionID)
	{
	}

	public	void	On_LS2C_RenewAllEquipForDogOK(	int userdogid,
													int sessionID)
	{
	}

	public	void	On_LS2C_RenewFurnitureForRoomFail(	PtKeyValueInfo errinfo,
														short roomid,
														int furnitureid,
														System.String uniqueid,
														int sessionID)
	{
	}

	public	void	On_LS2C_RenewFurnitureForRoomOK(	short roomid,
														int furnitureid,
														System.String uniqueid,
														System.String newexpiretime,
														int sessionID)
	{
	}

	public	void	On_LS2C_RenewAllFurnitureForRoomFail(	PtKeyValueInfo errinfo,
															short roomid,
															int sessionID)
	{
	}

	public	void	On_LS2C_RenewAllFurnitureForRoomOK(	short roomid,
														int sessionID)
	{
	}

	public	void	On_LS2C_ExchangeActiveCardFail(	PtKeyValueInfo errinfo,
													System.String cardcode,
													int sessionID)
	{
		Debuger.Log("On_LS2C_ExchangeActiveCardFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_ExchangeActiveCardOK(System.String cardcode,
												int presentgoodsid,
												int presentnum,
												PtCntUserGoodsList recvedusergoodslist,
												int sessionID)
	{
		Debuger.Log("On_LS2C_ExchangeActiveCardOK");
		if (UINoteWindow.instance != null)
		{
			UINoteWindow note = new UINoteWindow();
			note.AddAnItemToNoteList(presentgoodsid, presentnum);
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}

		MyRequestChecker.OnAnswer(true, null);
	}

	public	void	On_LS2C_BuyCashOnAppleFail(	PtKeyValueInfo errinfo,
												System.String productID,
												System.String receiptdata,
												int sessionID)
	{
		Debuger.Log("On_LS2C_BuyCashOnAppleFail");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(	ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
		}

		if (UIKennel.instance != null)
		{
			if (MyExceptionManager.instance != null)
			{
				MyExceptionManager.instance.ShowOneMessageToScreen( ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
			}
			UIKennel.instance.OPCloseConectingWaiting(false, false);
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (errinfo.Key.Equals("106") ||
				errinfo.Key.Equals("107") ||
				errinfo.Key.Equals("108") ||
				errinfo.Key.Equals("109") ||
				errinfo.Key.Equals("203"))
			{
				Debuger.Log("remove transaction");
#if UNITY_IPHONE
				if (global::IosCharge.instance != null)
				{
					global::IosCharge.instance.ProductRecvedAndUnloadedByServer();
				}
#endif
			}
		}
	}

	public void On_LS2C_BuyCashOnAppleOK(System.String productID,
											int cashnum,
											int rechargedCash,
											System.String chargetimesset,
											System.String receiptdata,
											System.String transactionid,
											int sessionID)
	{
		Debuger.Log("On_LS2C_BuyCashOnAppleOK");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(DogsGameDefines.BUY_DIAMOND_SUCCESS, true);
			
		}

		if (UIKennel.instance != null)
		{
			if (MyExceptionManager.instance != null)
			{
				MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.BUY_DIAMOND_SUCCESS);
			}
			UIKennel.instance.OPCloseConectingWaiting(false, false);
		}
		

		GameData.instance.RecSpecialRecharge(cashnum);
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ShowNewerTimedRechargeBtn();
		}


		
		bool beginShowFlag = GameData.instance.IsShowDiamondDouble(cashnum);
		GameData.instance.RoleSelfInfo.ChargeTimesSet = chargetimesset;
		//总钻石描述
		bool endShowFlag = GameData.instance.IsShowDiamondDouble(cashnum);

		if (endShowFlag != beginShowFlag)
		{
            if ((UIHouse.instance != null)
                && (UIHouse.cur_showstate == UIHouse.SHOW_STATE.DiamondShop_State)
                && (UIL2TypeWindow.instance != null)
                && (UIL2TypeWindow.instance.L2TypeWindowShowFlag)
                && (UIL2TypeWindow.instance.Cur_Show_Name == DogsGameDefines.MapDiamondTitile)
                && (UIL2TypeWindow.instance.L2Type_rb[0].Value))
            {
                UIHouse.instance.EmptyAccountBuyDiamondFun();
            }
            if ((UIKennel.instance != null)
                && (UIL2TypeWindow.instance != null)
                && (UIL2TypeWindow.instance.L2TypeWindowShowFlag)
                && (UIL2TypeWindow.instance.Cur_Show_Name == DogsGameDefines.MapDiamondTitile)
                && (UIL2TypeWindow.instance.L2Type_rb[0].Value))
            {
                UIKennel.instance.EmptyAccountBuyDiamondFun();
            }
		}
	}

	public void On_LS2C_BuyCashOnWebOK(int buyInCash, int rechargedCash,
		string chargetimesset, int sessionID)
	{
        Debuger.Log("On_LS2C_BuyCashOnWebOK, cash:" + buyInCash+", rechargedCash : "+rechargedCash);

		GameData.instance.RecSpecialRecharge(buyInCash);
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ShowNewerTimedRechargeBtn();
		}


		bool beginShowFlag = GameData.instance.IsShowDiamondDouble(buyInCash);
		GameData.instance.RoleSelfInfo.ChargeTimesSet = chargetimesset;
        //总钻石描述
        bool endShowFlag = GameData.instance.IsShowDiamondDouble(buyInCash);

		if (endShowFlag != beginShowFlag)
		{
            if ((UIHouse.instance != null) 
                &&(UIHouse.cur_showstate == UIHouse.SHOW_STATE.DiamondShop_State) 
                && (UIL2TypeWindow.instance!=null)
                && (UIL2TypeWindow.instance.L2TypeWindowShowFlag)
                && (UIL2TypeWindow.instance.Cur_Show_Name == DogsGameDefines.MapDiamondTitile) 
                && (UIL2TypeWindow.instance.L2Type_rb[0].Value))
			{
				UIHouse.instance.EmptyAccountBuyDiamondFun();
			}
			if ((UIKennel.instance != null)
                && (UIL2TypeWindow.instance != null)
                && (UIL2TypeWindow.instance.L2TypeWindowShowFlag)
                && (UIL2TypeWindow.instance.Cur_Show_Name == DogsGameDefines.MapDiamondTitile)
                && (UIL2TypeWindow.instance.L2Type_rb[0].Value))
			{
				UIKennel.instance.EmptyAccountBuyDiamondFun();
			}
		}
	}

	/*
	 * 扫描二维码送金币成功通知（金卡）
	 */ 
	public void On_LS2C_NotifyUpdateMonthCardBuy(int chargeCash, string memberExpireTime, int sessionID)
	{
		GameData.instance.RoleInfo.MemberExpireTime = memberExpireTime;
	}

	/*
	 * 倒计时充值状态查询反馈
	 */ 
	public void On_LS2C_CheckNewerTimedRechargeResult(int chargeCash,
		byte mustNerverCharged, string endTime, byte canRecharge, int sessionID)
	{
		Debuger.Log(string.Format("On_LS2C_CheckNewerTimedRechargeResult : chargeCash = {0}, mustNerverCharged = {1}, endTime = {2}, canRecharge = {3}",
			chargeCash,
			mustNerverCharged,
			endTime,
			canRecharge));
		GameData.instance.SetNewerTimedRechargeCheckInfo(chargeCash, mustNerverCharged, endTime, canRecharge);
		UIHouse.instance.ShowNewerTimedRechargeBtn();
	}
	/*
	 * 收到请求由于玩家倒计时充值订单已生成
	 */
	public void On_LS2C_RequestRechargeFail(PtKeyValueInfo errinfo,
	int chargeCash, int sessionID)
	{
		Debuger.Log("On_LS2C_RequestRechargeFail");
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}
	public void On_LS2C_RequestRechargeOK(int chargeCash, byte canRecharge,
	int sessionID)
	{
		Debuger.Log("On_LS2C_RequestRechargeOK");
		MyRequestChecker.OnAnswer(true, canRecharge);
	}
	/*
	 * 账户倒计时充值订单处理请求
	 */ 
	public void On_LS2C_RequestRechargeGiveupFail(PtKeyValueInfo errinfo,
	int chargeCash, int sessionID)
	{

	}
	public void On_LS2C_RequestRechargeGiveupOK(int chargeCash, int sessionID)
	{

	}

	public void On_LS2C_GetActivityListFail(PtKeyValueInfo errinfo,
		byte activityType, int sessionID)
	{
		Debuger.Log("On_LS2C_GetActivityListFail");
		if (activityType != 2 ||
			newGameMain.instance.m_GetLevelUpListFlag == 0)
		{
			MyRequestChecker.OnAnswer(false, errinfo.Value);
		}
	}

	public void On_LS2C_GetActivityListOK(byte activityType,
	PtCntActivityList activityList, int sessionID)
	{
		Debuger.Log("On_LS2C_GetActivityListOK"+activityList.Count);
		if (activityType != 2 ||
			newGameMain.instance.m_GetLevelUpListFlag == 0)
		{
			MyRequestChecker.OnAnswer(true, activityList);
		}
		else
		{
			newGameMain.instance.GetLevelUpListResult(activityList);
		}
	}

	public	void	On_LS2C_TakeGodOfWealthAwardFail(PtKeyValueInfo errinfo,
													int activityID,
													int inputCash,
													int sessionID)
	{
		Debuger.Log("On_LS2C_TakeGodOfWealthAwardFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_TakeGodOfWealthAwardOK(	int activityID,
													int inputCash,
													int awardcash,
													int sessionID)
	{
		Debuger.Log("On_LS2C_TakeGodOfWealthAwardOK");
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen( DogsGameDefines.GodOfWealthAwardNote.Replace("X", awardcash.ToString()));
		}
		MyRequestChecker.OnAnswer(true, null);
	}

	public	void	On_LS2C_TakeActivityAwardFail(	PtKeyValueInfo errinfo,
														byte activityType,
														int activityID,
														int sessionID)
	{
		Debuger.Log("On_LS2C_TakeActivityAwardFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_TakeActivityAwardOK(byte activityType,
											int activityID,
											int awardcash,
											int awardgold,
											PtCntUserGoodsList awardgoodslist,
												int sessionID)
	{		
		Debuger.Log("On_LS2C_TakeActivityAwardOK" + awardcash + " aaa " + awardgold + " aaa" + awardgoodslist.Count);
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GetActivityRewardSucess);
		}
		if (UINoteWindow.instance != null)
		{
			global::UINoteWindow note = new UINoteWindow();
			if (awardcash > 0)
			{
				note.AddAnItemToNoteList((int)protocol.EuiparmentDefine.ED_CASH, awardcash);
			}
			if (awardgold > 0)
			{
				note.AddAnItemToNoteList((int)protocol.EuiparmentDefine.ED_GOLD, awardgold);
			}
			if (awardgoodslist.Count > 0)
			{
				note.AddAnItemToNoteList(awardgoodslist[0].GoodsID, 1);
			}
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
		MyRequestChecker.OnAnswer(true, activityID);
	}

	public	void	On_LS2C_FreshCowryFail(	PtKeyValueInfo errinfo,
												int groupID,
												byte canUseCash,
												int sessionID)
	{
		Debuger.Log("On_LS2C_FreshCowryFail" + ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_FreshCowryOK(	int groupID,
											byte canUseCash,
											int consumedCash,
											int drawedid,
											int awardItemID,
											int awardNum,
											int undrawedCardCount,
											string hasFreshCowryTimeSet,
											int sessionID)
	{
		Debuger.Log("On_LS2C_FreshCowryOK: " + awardItemID);
		
		if (DataAnalysis.GetAwrardNote(awardItemID, awardNum).Length > 1 && UINoteWindow.instance != null)
		{
			global::UINoteWindow note = new UINoteWindow();
			note.note1 = DataAnalysis.GetAwrardNote(awardItemID, awardNum);
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}

		GameData.instance.RoleSelfInfo.HasFreshCowryTimeSet = hasFreshCowryTimeSet;
		if (MyRequestChecker.CurRChecker != null)
			MyRequestChecker.CurRChecker.AnswerNum = undrawedCardCount;
		MyRequestChecker.OnAnswer(true, awardItemID);
	}

	public	void	On_LS2C_LotteryUseGuildScoreFail(	PtKeyValueInfo errinfo,
														int groupID,
														int sessionID)
	{
		Debuger.Log("On_LS2C_LotteryUseGuildScoreFail");
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_LotteryUseGuildScoreOK(	int groupID,
													int consumedGuildScore,
													int drawedid,
													int awardItemID,
													int awardNum,
													int sessionID)
	{
		Debuger.Log("On_LS2C_LotteryUseGuildScoreOK");
		MyRequestChecker.OnAnswer(true, null);
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowAwardNote(awardItemID, awardNum);
		}
	}

	/// <summary>
	/// 显示换卡次数与抽卡次数
	/// OK:领取次数正确
	/// FAIL:领取次数错误
	/// </summary>
	/// <param name="groupID"></param>
	/// <param name="undrawedCardCount"></param>
	/// <param name="sessionID"></param>
	public	void	On_LS2C_GetUndrawedCardCountOK(	int groupID,
													int undrawedCardCount,
													int sessionID)
	{
		Debuger.Log("On_LS2C_GetUndrawedCardCountOK groupID: " + groupID +
			" undrawedCardCount  " + undrawedCardCount);

		MyRequestChecker.OnAnswer(true, undrawedCardCount);
	}

	public	void	On_LS2C_GetUndrawedCardCountFail(	PtKeyValueInfo errinfo,
														int groupID,
														int sessionID)
	{
		Debuger.Log("On_LS2C_GetUndrawedCardCountFail" + errinfo.Value +"..."+groupID);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_ConvertCardFail(	PtKeyValueInfo errinfo,
												int groupID,
												int sessionID)
	{
		Debuger.Log("On_LS2C_ConvertCardFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_ConvertCardOK(	int groupID,
											int convertCardID,
											int giveNum,
											int undrawedCardCount,
											int sessionID)
	{
		Debuger.Log("On_LS2C_ConvertCardOK");
		if (DataAnalysis.GetAwrardNote(convertCardID, giveNum).Length > 1 && UINoteWindow.instance != null)
		{
			global::UINoteWindow note = new UINoteWindow();
			note.note1 = DataAnalysis.GetAwrardNote(convertCardID, giveNum);


			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}

		MyRequestChecker.OnAnswer(true, undrawedCardCount);
	}

	public	void	On_LS2C_UnlockGoodsFail(PtKeyValueInfo errinfo, int goodsid, int sessionID)
	{
		Debuger.Log("On_LS2C_UnlockGoodsFail");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value), true);
		}
	}

	public	void	On_LS2C_UnlockGoodsOK(	int goodsid,
											int consumedCash,
											System.String unlockGoods,
											int sessionID)
	{
		Debuger.Log("On_LS2C_UnlockGoodsOK");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(false, true);
			UIHouse.instance.AfterRuqeustUnlockShopSuccess(goodsid);
			UIHouse.instance.UnLockNewGoodOKNote();
		}
		if (GameData.instance != null)
		{
			GameData.instance.UpdataUnLockGoods(unlockGoods);
		}
	}

	public	void	On_LS2C_UnlockDogsFail(	PtKeyValueInfo errinfo,
											int dogid,
											int sessionID)
	{
		Debuger.Log("On_LS2C_UnlockDogsFail" + errinfo.Key);
		if (UIKennel.instance != null)
			UIKennel.instance.OPCloseConectingWaiting(false, true);
		if (errinfo.Key == "1")
		{
			NetControl.instance.BuyDogFail(DogsGameDefines.BuyDogNoDiamond_INFO);
		}
		else
		{
			NetControl.instance.BuyDogFail(ServerLanguageInfoConfig.ParseInfo(errinfo.Value));
		}
	}

	public	void	On_LS2C_OpenPatternMallResult(	PtCntPatternMallList mallpatternlist,
													int sessionID)
	{
		Debuger.Log("On_LS2C_OpenPatternMallResult");
		if (GameData.instance != null)
		{
			GameData.instance.SetPatternMallList(mallpatternlist);
		}
		
	}

	public	void	On_LS2C_UnlockPatternsFail(	PtKeyValueInfo errinfo,
													int patternid,
													int sessionID)
	{

	}

	public	void	On_LS2C_UnlockPatternsOK(	int patternid,
												int consumedCash,
												System.String unlockPatterns,
												int sessionID)
	{
      
	}

	public	void	On_LS2C_UnlockDogsOK(	int dogid,
											int consumedCash,
											System.String unlockDogs,
											int sessionID)
	{
		Debuger.Log("On_LS2C_UnlockDogsOK");
        if (UIKennel.instance != null)
        {
            UIKennel.instance.OPCloseConectingWaiting(false, true);
        }
		if ( GameData.instance != null)
		{
			GameData.instance.UpdateUnLockDogs(unlockDogs);
		}
		if (UIKennel.instance != null)
		{
			UIKennel.instance.AfterRuqeustUnlockDogSuccess();
		}
	}

	public	void	On_LS2C_OpenDogShowNumFail(	PtKeyValueInfo errinfo,
												int goodsid,
												System.String uniqueid,
												int sessionID)
	{
		Debuger.Log("On_LS2C_OpenDogShowNumFail");
	}

	public	void	On_LS2C_OpenDogShowNumOK(	int goodsid,
												System.String uniqueid,
												byte opennum,
												byte openedDogShowNum,
												byte totalAvailableDogShowNum,
												int sessionID)
	{
		Debuger.Log("On_LS2C_OpenDogShowNumOK");
		if (GameData.instance != null)
		{
			GameData.instance.RoleSelfInfo.OpenedDogShowNum =(byte)(GameData.instance.RoleSelfInfo.OpenedDogShowNum+ 1);
		}

		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.OpenDogNumSucesss + (GameData.instance.RoleSelfInfo.OpenedDogShowNum + 1) + "！");
		}
	}

	public void On_LS2C_ActiveMemberFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID)
	{
		Debuger.Log("On_LS2C_ActiveMemberFail");
	}

	public void On_LS2C_ActiveMemberOK(int goodsid, string uniqueid, string memberExpireTime, int sessionID)
	{
		Debuger.Log("On_LS2C_ActiveMemberOK");

        GameData.instance.RoleInfo.MemberExpireTime = memberExpireTime;
        if (UIHouse.instance != null)
        {
            UIHouse.instance.ClearAllShopData();
        }
		if (UINoteWindow.instance != null)
		{
			UINoteWindow note = new UINoteWindow();
			note.note1 = DogsGameDefines.UseGoodsOkNote;
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
	}

	public	void	On_LS2C_UseVrcameraFail(	PtKeyValueInfo errinfo,
												int goodsid,
												System.String uniqueid,
												int sessionID)
	{
		Debuger.Log("On_LS2C_UseVrcameraFail");
	}

	public	void	On_LS2C_UseVrcameraOK(	int goodsid,
											System.String uniqueid,
											int sessionID)
	{
		Debuger.Log("On_LS2C_UseVrcameraOK");
	}

	public	void	On_LS2C_UseARCardFail(	PtKeyValueInfo errinfo,
												int goodsid,
												System.String uniqueid,
												int sessionID)
	{
	}

	public	void	On_LS2C_UseARCardOK(	int goodsid,
											System.String uniqueid,
											int sessionID)
	{
	}

	public	void	On_LS2C_CntGiveCashFail(	PtKeyValueInfo errinfo,
													int cashnum,
													System.String givefor,
													int sessionID)
	{

	}

	public void On_LS2C_CntGiveCashOK(	int cashnum,
										System.String givefor,
										int addcash,
										int sessionID)
	{
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.TAPJOY_DIAMOND_NOTE);
		}
	}

	public	void	On_LS2C_CashBuyGoldFail(PtKeyValueInfo errinfo, int buygoldnum,
														int sessionID)
	{
		Debuger.Log("On_LS2C_CashBuyGoldFail");
	}

	public	void	On_LS2C_CashBuyGoldOK(	int buygoldnum,
											int addgold,
											int buytimes,
											byte addpowernum,
											int consumedcash,
											int sessionID)
	{
		Debuger.Log("On_LS2C_CashBuyGoldOK   buygoldnum :" + buygoldnum + ", addgold :" + addgold +" , buytimes:"+buytimes);
		GameData.instance.NeverExChangeGoldFlag = false;
		if (MyExceptionManager.instance != null)
		{
			string resultText;
			//	if	 addgold != buygoldnum
			if (buytimes == 1 && addgold - buygoldnum > 0)
			{
                resultText = DogsGameDefines.CashBuyGoldSuccessForFirstBuy.Replace("(0)", buygoldnum.ToString());
				resultText = resultText.Replace("(1)", (addgold-buygoldnum).ToString());
			}
			else
			{
                resultText = DogsGameDefines.CashBuyGoldSuccess.Replace("(0)", buygoldnum.ToString());
			}
			MyExceptionManager.instance.ShowOneMessageToScreen(resultText);
		}
	}

	public	void	On_LS2C_GetLuckyDrawItemListResult(	int groupID,
														PtLuckyDrawItemList luckyDrawItemList,
														int sessionID)
	{
		Debuger.Log("On_LS2C_GetLuckyDrawItemListResult");
		applyluckdrawflag = false;
		TurnplateConfig.ReSetTurnplateFromServer(groupID, luckyDrawItemList);
	}

	public	void	On_LS2C_DogQualityUpCardMixFail(	PtKeyValueInfo errinfo,
														int userdogid,
														int targetCardGoodsID,
														PtIntKeyValueList selectCardList,
														int sessionID)
	{
		Debuger.Log("On_LS2C_DogQualityUpCardMixFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_DogQualityUpCardMixOK(	int userdogid,
													int targetCardGoodsID,
													System.String targetCardUniqueID,
													int sessionID)
	{
		Debuger.Log("On_LS2C_DogQualityUpCardMixOK");
		//获得奖励
		MyRequestChecker.OnAnswer(true, null);
		if (DataAnalysis.GetAwrardNote(targetCardGoodsID, 1).Length > 1 && UINoteWindow.instance != null)
		{
			global::UINoteWindow note = new UINoteWindow();
			note.note1 = DataAnalysis.GetAwrardNote(targetCardGoodsID, 1);
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
	}

	public	void	On_LS2C_QuerySignInTimesResult(	byte hasSignInTimes,
														string lastSignInTime,
														byte awardSignInTimes,
														int sessionID)
	{
		Debuger.Log("On_LS2C_QuerySignInTimesResult" + lastSignInTime);
		// ArrayList转换
		ArrayList param = new ArrayList();
		param.Add(hasSignInTimes);
		param.Add(awardSignInTimes);
		param.Add(lastSignInTime);
		MyRequestChecker.OnAnswer(true, param);
	}

	public	void	On_LS2C_SignInFail(	PtKeyValueInfo errinfo,
												int sessionID)
	{
		Debuger.Log("On_LS2C_SignInFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_SignInOK(	byte hasSignInTimes, string lastSignInTime, byte awardSignInTimes,
		int awardItemID, int awardNum, int sessionID)
	{
		Debuger.Log("On_LS2C_SignInOK");
		ArrayList param = new ArrayList();
		param.Add(hasSignInTimes);
		param.Add(awardSignInTimes);
		param.Add(lastSignInTime);
		MyRequestChecker.OnAnswer(true, param);

        //如果有奖励则显示奖励信息
        MyExceptionManager.instance.ShowAwardNote(awardItemID, awardNum);
        //提示可以签到
        if (hasSignInTimes < awardSignInTimes)
        {
            if (MyExceptionManager.instance != null)
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.CanSignNote);
            }
        }
	}

	public void On_LS2C_TakeDayPresent4ChargeAwardFail(PtKeyValueInfo errinfo,
	int activityID, int sessionID)
	{
		Debuger.Log("On_LS2C_TakeDayPresent4ChargeAwardFail" + errinfo.Value);
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_TakeDayPresent4ChargeAwardOK(int activityID,
	 protocol.PtCntActivityInfo activityinfo, int awardcash, int sessionID)
	{
		Debuger.Log("On_LS2C_TakeDayPresent4ChargeAwardOK");
		
		MyRequestChecker.OnAnswer(true, activityinfo);
		if (MyExceptionManager.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(
				global::DogsGameDefines.ActivityGetBenefit.Replace(
				"X", (awardcash).ToString()
				)
				);
		}
	}
	#endregion
	#region MyMall

	public	void	CntGiveCash(	int cashnum,
									System.String givefor)
	{
		AddProtocolOrder();
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_CntGiveCash(
																	  ProtocolOrder,
																	  GetProtocolIDEncryptDta(GameData.instance.UserEncryptKey),
																	  cashnum,
																	  givefor);
		//不限次
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 类型广告赠送次数查询
	/// </summary>
	/// <param name="givefor">类型</param>
	public void GetCntAdCount(string givefor)
	{
		Debuger.Log("GetCntAdCount");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_GetCntAdCount(givefor);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 玩家类型广告赠送次数增加通知
	/// </summary>
	/// <param name="givefor"></param>
	public void CntAddAdCount(string givefor)
	{
		Debuger.Log("CntAddAdCount");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_CntAddAdCount(++NetControl.instance.netbase.ProtocolOrder,
													GetProtocolIDEncryptDta(GameData.instance.UserEncryptKey),
													newGameMain.instance.selectDogManager.dog_id,
													1,
													givefor);
		SendMsg(m_asSid, dat);
	}

	#region 积分墙
	/// <summary>
	/// 积分墙积分获取信息
	/// </summary>
	/// <param name="scorenum">获取的积分数</param>
	/// <param name="givefor">奖励广告ＩＤ</param>
	public void CntGiveAdScore(int scorenum, string givefor)
	{
		UnityEngine.Debug.Log("CntGiveAdScore");
		UIHouse.instance.OPCloseConectingWaiting(true, true);

		AddProtocolOrder();
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_CntGiveAdScore(NetControl.instance.netbase.ProtocolOrder,
													GetProtocolIDEncryptDta(GameData.instance.UserEncryptKey),
													scorenum,
													givefor);
		SendMsg(m_asSid, dat);
	}
	#endregion
	public	void	On_LS2C_GetPresentActivityInfoFail(	PtKeyValueInfo errinfo,
															byte activityType,
															int sessionID)
	{
		Debuger.Log("On_LS2C_GetPresentActivityInfoFail");
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public	void	On_LS2C_GetPresentActivityInfoOK(	byte activityType,
														PtCntActivityInfo activityInfo,
														int sessionID)
	{
		Debuger.Log("On_LS2C_GetPresentActivityInfoOK" + activityInfo.AwardDescribe 
			+ "..." + activityInfo.AwardDescribe.Length +
			"..." + activityInfo.ActivityName);

		

		MyRequestChecker.OnAnswer(true, activityInfo);
	}


	/// <summary>
	/// 充值目标　  获取充值目标信息
	/// </summary>
	/// <param name="errinfo"></param>
	/// <param name="activityType"></param>
	/// <param name="sessionID"></param>
	public void On_LS2C_GetChargeGoalActivityListFail(PtKeyValueInfo errinfo,
	byte activityType, int sessionID)
	{
		Debuger.Log("On_LS2C_GetChargeGoalActivityListFail");
		MyRequestChecker.OnAnswer(false, errinfo.Value);
	}

	public void On_LS2C_GetChargeGoalActivityListOK(byte activityType,
	PtCntActivityList activityList, int sessionID)
	{
		Debuger.Log("On_LS2C_GetChargeGoalActivityListOK" + activityList.Count);
		MyRequestChecker.OnAnswer(true, activityList);
	}

	public	void	On_LS2C_TakeChargeGoalActivityAwardFail(	PtKeyValueInfo errinfo,
																byte activityType,
																int activityID,
																int sessionID)
	{
		Debuger.Log("On_LS2C_TakeChargeGoalActivityAwardFail");
		MyRequestChecker.OnAnswer(false, errinfo.Value);

	}

	public	void	On_LS2C_TakeChargeGoalActivityAwardOK(byte activityType,
															int activityID,
															int awardcash,
															int awardgold,
															PtCntUserGoodsList awardgoodslist,
															int sessionID)
	{
		Debuger.Log("On_LS2C_TakeChargeGoalActivityAwardOK" + activityType);
		MyRequestChecker.OnAnswer(true, null);
		if (UINoteWindow.instance != null)
		{
			global::UINoteWindow note = new UINoteWindow();
			if (awardcash > 0)
			{
				note.AddAnItemToNoteList((int)protocol.EuiparmentDefine.ED_CASH, awardcash);
			}
			if (awardgold > 0)
			{
				note.AddAnItemToNoteList((int)protocol.EuiparmentDefine.ED_GOLD, awardgold);
			}
			if (awardgoodslist.Count > 0)
			{
				note.AddAnItemToNoteList(awardgoodslist[0].GoodsID, 1);
			}
			note.UINoteWindowShowingDele = UINoteWindow.instance.StarEffectInCostDiamontWindowShow;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
	}



    public	void	On_LS2C_QuickFosterFail(	PtKeyValueInfo errinfo,
	                                                byte forwhat,
	                                                int sessionID)
	{
		Debuger.LogWarning("On_LS2C_QuickFosterFail");

	}


	public	void	On_LS2C_QuickFosterOK(	int consumedCash,
	                                            byte forwhat,
	                                            int destroyDogNum4DogProp,
	                                            byte addPropVal,
	                                            int sessionID)
	{
		Debuger.Log("On_LS2C_QuickFosterOK");
		GameData.instance.UpdateDogsDonationAdd((DatonionDogState)forwhat, addPropVal, destroyDogNum4DogProp);
		InfoExChange.instance.SetPlayerInfo();
		if (EventQuikcFoster != null)
		{
			EventQuikcFoster();
			EventQuikcFoster = null;
		}
        CalneTia.PluginUtils.UMengCountEvent("0236");
	}

	//设置防沉迷相关功能
	public	void	On_LS2C_SetAgeControlFail(	PtKeyValueInfo errinfo,
													byte ageControl,
													int sessionID)
	{
		Debuger.Log("On_LS2C_SetAgeControlFail");
	}

	public	void	On_LS2C_SetAgeControlOK(	byte ageControl,
													int C_MonthBuyCash,
													System.String C_LastBuyCashTime,
													int C_MonthBuyCashLimit,
													int sessionID)
	{
		Debuger.Log("On_LS2C_SetAgeControlOK");
	}

	public	void	On_LS2C_NotifyAgeControl(	byte ageControl,
													int C_MonthBuyCash,
													System.String C_LastBuyCashTime,
													int C_MonthBuyCashLimit,
													int sessionID)
	{
		Debuger.Log("On_LS2C_NotifyAgeControl");
	}

    /// <summary>
    /// 反馈来自服务器的关于次数统计的信息
    /// </summary>
    /// <param name="errinfo">如果有错误返回</param>
    /// <param name="givefor"></param>
    /// <param name="sessionID"></param>
	public void On_LS2C_GetCntAdCountFail(PtKeyValueInfo errinfo,
	                                          System.String givefor,
	                                          int sessionID)
	{
		Debuger.Log("On_LS2C_GetCntAdCountFail, err : " + errinfo.Value+", givefor : "+givefor);
	}

    /// <summary>
    /// 反馈来自服务器的关于次数统计的信息
    /// </summary>
    /// <param name="givefor"></param>
    /// <param name="totaladdcount">总共增加的次数</param>
    /// <param name="totalawardcash">总共增加的钻石</param>
    /// <param name="daytimeslimit">一天最大的增加钻石次数</param>
    /// <param name="todayaddcount">今天增加的钻石次数</param>
    /// <param name="lastaddtime">最后增加时间</param>
    /// <param name="sessionID"></param>
	public void On_LS2C_GetCntAdCountOK(System.String givefor,
		int totaladdcount,
		int totalawardcash,
		int daytimeslimit,
		int todayaddcount,
		System.String lastaddtime,
		int sessionID)
	{
		Debuger.Log("On_LS2C_GetCntAdCountOK:" + totaladdcount+  
			"  todayAddCount:"+ todayaddcount+ 
             " daytimeslimit:" + daytimeslimit+", givefor : "+givefor);
	}

	/// <summary>
	/// 玩家类型广告赠送次数信息增加通知
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="addcount"></param>
	/// <param name="givefor"></param>
	/// <param name="sessionID"></param>
	public void On_LS2C_CntAddAdCountFail(	PtKeyValueInfo errinfo,
													int userdogid,
													int addcount,
													System.String givefor,
													int sessionID)
	{
		Debuger.Log("On_LS2C_CntAddAdCountFail, err : " + errinfo.Value + ", addCount : " + addcount +
			", givefor : " + givefor);

		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(false, false);
		}
	}

	public void On_LS2C_CntAddAdCountOK(	int userdogid,
											int addcount,
											System.String givefor,
											int awardcash,
											int sessionID)
	{
		Debuger.Log("On_LS2C_CntAddAdCountOK, addcount " + addcount + ", givefor : " + givefor+", awardcash : "+awardcash);

	}

	public void On_LS2C_GetRecvBounsDataResult(int todayBounsGold,
		int weekBounsGold,
		int totalBounsGold,
		int sessionID)
	{
		Debuger.Log("today : " + todayBounsGold + ", week : " + weekBounsGold + ", total : " + totalBounsGold);
		GameData.instance.TotalReward = totalBounsGold;
		GameData.instance.WeekReward = weekBounsGold;
		GameData.instance.TodayReward = todayBounsGold;
	}
	#endregion
	#region Community

	public	void	SearchMyPlayerInfo(	System.String match)
	{
		byte[] dat = protocol.SearchProto.ClientCallback.SendCallback.C2RS_SearchPlayer(
                                                                                        0,
                                                                                        0,
                                                                                        0,
                                                                                        0,
                                                                                        0,
                                                                                        0,
                                                                                        match);
		SendMsg(m_asSid, dat);
		Debuger.Log("SearchMyPlayerInfo" + match);
	}

	public	void	GetOnlinePlayerList(	int referuserid,
											byte getupordown)
	{
		byte[] dat = protocol.SearchProto.ClientCallback.SendCallback.
								C2RS_GetOnlinePlayerList(	referuserid,
															getupordown);
		SendMsg(m_asSid, dat);
		Debuger.Log(" GetOnlinePlayerList ");
	}

	public	void	GetOnlineNonfriendsList(	int referuserid,
		byte getupordown)
	{
		Debuger.Log("GetOnlineNonfriendsList");
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		nonfriendsListRequested = true;
		byte[] dat = protocol.SearchProto.ClientCallback.SendCallback.
			C2RS_GetOnlineNonfriendsList(referuserid,
							getupordown);
		SendMsg(m_asSid, dat);
	}


	public	void	On_RS2C_SearchPlayerOK(	PtSearchedUserList searcheduserlist,
												byte cansearchup,
												byte cansearchdown,
												int sessionID)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ReceiverMySearchInfo(searcheduserlist);
		}
		Debuger.Log("On_RS2C_SearchPlayerOK");
	}

	public	void	On_RS2C_SearchPlayerFail(	PtKeyValueInfo errinfo,
													int sessionID)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SearchFailNoteText, false);
		}
		Debuger.Log("On_RS2C_SearchPlayerFail");
	}

	public	void	On_RS2C_GetOnlinePlayerListOK(	PtOnlineUserList onlineuserlist,
														byte cangetup,
														byte cangetdown,
														int sessionID)
	{
		Debuger.Log("  On_RS2C_GetOnlinePlayerListOK   " + onlineuserlist.Count);
	}

	public	void	On_RS2C_GetOnlineNonfriendsListOK(	PtOnlineUserList onlineuserlist,
															byte cangetup,
															byte cangetdown,
															int sessionID)
	{
		Debuger.Log("  On_RS2C_GetOnlineNonfriendsListOK  " + onlineuserlist.Count);
		if (nonfriendsListRequested)
		{
			if (UIHouse.instance != null)
			{
				UIHouse.instance.GetOnlineNonfriendsList(onlineuserlist, cangetup, cangetdown);
			}
			nonfriendsListRequested = false;
		}
	}

	public	void	On_RS2C_LbsSearchFail(	PtKeyValueInfo errinfo,
												int mapScale,
												double lbsX,
												double lbsY,
												int radius,
												int sessionID)
	{
		Debuger.Log(" On_RS2C_LbsSearchFail ");
	}

	public	void	On_RS2C_LbsSearchOK(	int mapScale,
											double lbsX,
											double lbsY,
											int radius,
											PtSearchedUserList searcheduserlist,
											int sessionID)
	{
		Debuger.Log(" On_RS2C_LbsSearchOK ");
	}
	#endregion
	#region Interface

	/// <summary>
	/// 请请求我的狗狗回家
	/// </summary>
	public void GoHome()
	{
		Debuger.Log("GoHome");
		byte[] dat = protocol.InteractionProto.ClientCallback.SendCallback.
														C2LS_GoHome();
		SendMsg(m_asSid, dat);
	}
	/*
	 * 遛狗接口
	 * 如果有玩家乱用请先从客户端处理进行补充
	 */
	public void GoPark(int followuserdogid)
	{
		byte[] dat = protocol.InteractionProto.ClientCallback.SendCallback.C2LS_GoPark(followuserdogid);
		SendMsg(m_asSid, dat);
	}

	public	void	WalkDog(int followuserdogid)
	{
		Debuger.Log("WalkDog, followuserdogid : " + followuserdogid);
		byte[] dat = protocol.InteractionProto.ClientCallback.SendCallback.
									C2LS_WalkDog(followuserdogid);
		SendMsg(m_asSid, dat);
	}
	/*
	 * 结束访问好友
	 */
	public	void	EndVisitFriend()
	{
		byte[] dat = protocol.InteractionProto.ClientCallback.SendCallback.
												C2LS_EndVisitFriend();
		SendMsg(m_asSid, dat);
	}


	/// <summary>
	/// 我要访问好友
	/// </summary>
	/// <param name="visiteduserid"></param>
	/// <param name="isreturnvisit"></param>
	public	void	VisitFriendUser(System.Int32 followuserdogid,
											System.Int32 visiteduserid,
											System.Byte isreturnvisit,
											System.Int16 forcommentid
	)
	{
		byte[] dat = protocol.InteractionProto.ClientCallback.SendCallback.
															C2LS_VisitFriend(	followuserdogid,
																				visiteduserid,
																				isreturnvisit,
																				forcommentid
																				);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 请求其他人或者朋友信息
	/// </summary>
	/// <param name="requestfor"></param>
	/// <param name="targetuserlist"></param>
	public	void	RequestSomeUserData(System.String requestfor,
										protocol.PtIntList targetuserlist)
	{
		byte[] dat = protocol.InteractionProto.ClientCallback.SendCallback.
												C2LS_RequestSomeUserData(	requestfor,
																			targetuserlist);
		SendMsg(m_asSid, dat);
	}


	#endregion
	#region Behavior

	public	void	MyDogFullBloodRandom(	int userdogid,
											int randomgoodsid,
											System.String randomgoodsuniqueid)
	{
		Debuger.Log("MyDogFullBloodRandom");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogFullBloodRandom(	userdogid,
																				randomgoodsid,
																				randomgoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	MyDogTraitsRandom(	int userdogid,
										int randomgoodsid,
										System.String randomgoodsuniqueid)
	{
		Debuger.Log("MyDogTraitsRandom");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogTraitsRandom(	userdogid,
																			randomgoodsid,
																			randomgoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 血统变异 
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="shifteduserdogid"></param>
	public	void	MyAdvanceDogShift(	int userdogid,
										int shifteduserdogid)
	{
		Debuger.Log("MyAdvanceDogShift");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_AdvanceDogShift(	userdogid,
																			shifteduserdogid);
		SendMsg(m_asSid, dat);
	}

    public void QueryAdvanceDogShiftConsume(int userdogid, int shifteduserdogid)
    {
        Debuger.Log("MyAdvanceDogShift");
        byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
                                                    C2LS_QueryAdvanceDogShiftConsume(userdogid,
                                                                                    shifteduserdogid);
        SendMsg(m_asSid, dat);
    }
	/// <summary>
	/// 异血结晶
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="mixeduserdogid"></param>
	public	void	MyStarDogMix(	int userdogid,
										int mixeduserdogid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogQualityMix(	userdogid,
																		mixeduserdogid);
		SendMsg(m_asSid, dat);
	}

    public void QueryDogQualityMixConsume(int userdogid, int mixeduserdogid)
    {
        byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
                                                    C2LS_QueryDogQualityMixConsume(userdogid,
                                                                                    mixeduserdogid);
        SendMsg(m_asSid, dat);
    }

	/// <summary>
	/// 狗狗遗传血统
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="posterityuserdogid"></param>
	public	void	MyDogInherit(	int userdogid,
										int posterityuserdogid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogInherit(	userdogid,
																		posterityuserdogid);
		SendMsg(m_asSid, dat);
	}

	public	void	I_BindGameAccount(	System.String bindaccount,
											System.String bindpass)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_BindGameAccount(	bindaccount,
																			bindpass);
		SendMsg(m_asSid, dat);
	}

	public	void	IChangeMyRoleName(	System.String newrolename)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_ChangeRoleName(newrolename);
		SendMsg(m_asSid, dat);
	}

	public	void	IModifyMyRoleInfo(	protocol.PtUserRoleModifyInfo rolemodify)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_ModifyRoleInfo(rolemodify);
		SendMsg(m_asSid, dat);
	}

	public	void	IChangeMyDogName(	int userdogid,
											System.String newdogname)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_ChangeDogName(	userdogid,
																		newdogname);
		SendMsg(m_asSid, dat);
	}

	public	void	IChangeMyDogGender(	int userdogid,
											byte newgender)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_ChangeDogGender(	userdogid,
																			newgender);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 赞扬一下好友的房子.
	/// </summary>
	/// <param name="visiteduserid"></param>
	public	void	PraiseMyFriendHouse(System.Int32 visiteduserid)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_PraiseHouse(visiteduserid);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 抚摸狗狗请求
	/// </summary>
	public void CaressUpgradeDogProp(int targetuserid, int targetuserdogid, int addedintimacy, int addedmaturity, int addedgold, int addedexp)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_CaressUpgradeDogProp(
			 targetuserid, targetuserdogid, addedintimacy, addedmaturity, addedgold, addedexp);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 调理状态
	/// 1.	0706
	/// 使用道具用来调整狗狗状态
	/// </summary>
	/// <param name="targetuserid"></param>
	/// <param name="targetuserdogid"></param>
	/// <param name="dogrestoregoodsid"></param>
	/// <param name="dogrestoregoodsuniqueid"></param>
	/// <param name="acttimelen"></param>
	/// <param name="addedmaturity"></param>
	/// <param name="addedgold"></param>
	/// <param name="addedexp"></param>
	public	void	UseDogRestoreGoods(	int targetuserid,
										int targetuserdogid,
										int dogrestoregoodsid,
										System.String dogrestoregoodsuniqueid,
										int acttimelen,
										int addedmaturity,
										int addedgold,
										int addedexp)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_UseDogRestoreGoods(	targetuserid,
																				targetuserdogid,
																				dogrestoregoodsid,
																				dogrestoregoodsuniqueid,
																				acttimelen,
																				addedmaturity,
																				addedgold,
																				addedexp);
		SendMsg(m_asSid, dat);
	}

	public	void	TreatDogIllness(	int targetuserid,
										int targetuserdogid,
										int dogmedicgoodsid,
										System.String dogmedicgoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_TreatDogIllness(	targetuserid,
																			targetuserdogid,
																			dogmedicgoodsid,
																			dogmedicgoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	UseDogUpgradeGoods(	int targetuserid,
											int targetuserdogid,
											int dogupgradegoodsid,
											System.String dogupgradegoodsuniqueid)
	{
        byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
                                                    C2LS_UseDogUpgradeGoods(targetuserid,
                                                                            targetuserdogid,
                                                                            dogupgradegoodsid,
                                                                            dogupgradegoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	UseRoleUpgradeGoods(	int roleupgradegoodsid,
											System.String roleupgradegoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_UseRoleUpgradeGoods(	roleupgradegoodsid,
																				roleupgradegoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	UseDogBuffGoods(	int userdogid,
											int dogbuffgoodsid,
											System.String dogbuffgoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_UseDogBuffGoods(	userdogid,
																			dogbuffgoodsid,
																			dogbuffgoodsuniqueid);
		SendMsg(m_asSid, dat);
	}


	public	void	UseRoleBuffGoods(	int rolebuffgoodsid,
											System.String rolebuffgoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_UseRoleBuffGoods(	rolebuffgoodsid,
																			rolebuffgoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	UseDogCareGoods(	int targetuserid,
											int targetuserdogid,
											int dogcaregoodsid,
											System.String dogcaregoodsuniqueid,
											int acttimelen,
											int addedmaturity,
											int addedgold,
											int addedexp)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_UseDogCareGoods(targetuserid,
																		targetuserdogid,
																		dogcaregoodsid,
																		dogcaregoodsuniqueid,
																		acttimelen,
																		addedmaturity,
																		addedgold,
																		addedexp);
		SendMsg(m_asSid, dat);
	}

	public	void	DogWearUp(	int userdogid,
									int weargoodsid,
									System.String weargoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
												C2LS_DogWearUp(	userdogid,
																weargoodsid,
																weargoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	DogWearDown(	int userdogid,
										int weargoodsid,
										System.String weargoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
												C2LS_DogWearDown(	userdogid,
																	weargoodsid,
																	weargoodsuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	DogDrawPattern(	int userdogid,
										int drawgoodsid,
										System.String drawgoodsunique,
										byte resetAll,
										int patternid,
										System.String patternpos)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogDrawPattern(	userdogid,
																			drawgoodsid,
																			drawgoodsunique,
																			resetAll,
																			patternid,
																			patternpos);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomSetSaveAll(	short roomid,
										protocol.PtRoomSetChangeList roomsetchangelist)
	{
		Debuger.Log("RoomSetSaveAll");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomSetSaveAll(roomid,
																			roomsetchangelist);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomSetUp(short roomid,
								int furnitureid,
								System.String furnitureuniqueid,
								int posx,
								int posy,
								int posz,
								byte posforward)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomSetUp(roomid,
																			furnitureid,
																			furnitureuniqueid,
																			posx,
																			posy,
																			posz,
																			posforward);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomSetMove(	short roomid,
										int furnitureid,
										System.String furnitureuniqueid,
										int posx,
										int posy,
										int posz,
										byte posforward)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomSetMove(roomid,
																			furnitureid,
																			furnitureuniqueid,
																			posx,
																			posy,
																			posz,
																			posforward);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomSetDown(	short roomid,
										int furnitureid,
										System.String furnitureuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomSetDown(roomid,
																			furnitureid,
																			furnitureuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomChangeWallpaper(short roomid,
											int wallpaperid,
											System.String wallpaperuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomChangeWallpaper(roomid,
																				wallpaperid,
																				wallpaperuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomChangeCarpet(	short roomid,
											int carpetid,
											System.String carpetuniqueid)
	{
		Debuger.Log("RoomChangeCarpet");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomChangeCarpet(roomid,
																				carpetid,
																				carpetuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	RoomChangeFloor(	short roomid,
										int floorid,
										System.String flooruniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_RoomChangeFloor(roomid,
																				floorid,
																				flooruniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	ChangeHouse(int houseid, System.String houseuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_ChangeHouse(houseid,
																				houseuniqueid);
		SendMsg(m_asSid, dat);
	}

	public	void	TieAndUntieDog(	protocol.PtIntList tieduserdogidlist,
										protocol.PtIntList untieduserdogidlist)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_TieAndUntieDog(tieduserdogidlist,
																				untieduserdogidlist);
		SendMsg(m_asSid, dat);
	}

    public void CallDog(int userdogid)
    {
        byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
                                                            C2LS_CallDog(userdogid);
        SendMsg(m_asSid, dat);
    }

	public	void	AwardForFullStateDog(	int awardgold)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_AwardForFullStateDog(awardgold);
		SendMsg(m_asSid, dat);
	}

    /// <summary>
    /// 家具掉落
    /// </summary>
    /// <param name="userdogid"></param>
    /// <param name="roomid"></param>
    /// <param name="furnitureID"></param>
    /// <param name="uniqueID"></param>
    /// <param name="canUseCash"></param>
    /// <param name="ignoreCoolTime"></param>
    public void FurnitureDrop(int userdogid, short roomid, int furnitureID, string uniqueID,byte canUseCash, byte ignoreCoolTime)
    {
        byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
                                    C2LS_FurnitureDrop(userdogid, roomid, furnitureID, uniqueID, canUseCash, ignoreCoolTime);
        SendMsg(m_asSid, dat);
    }
    /// <summary>
    /// 偷取狂掉落的奖励
    /// </summary>
    /// <param name="frienduserid"></param>
    /// <param name="userdogid"></param>
    /// <param name="roomid"></param>
    /// <param name="furnitureID"></param>
    /// <param name="uniqueID"></param>
    public void StealFurnitureDrop(int frienduserid,int userdogid, short roomid, int furnitureID, string uniqueID)
    {
        byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
                                    C2LS_StealFurnitureDrop(frienduserid,userdogid, roomid, furnitureID, uniqueID);
        SendMsg(m_asSid, dat);
    }

	public	void	PickDropedGold(	int homeuserid,
										int pickedgold,
										int fullstategold,
										int pickedroleexp)
	{
		Debuger.Log("*****C 2 S*****  金币：" + pickedgold + " , 满状态金币：" + fullstategold + " ,经验：" + pickedroleexp);
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_PickDropedGold(	homeuserid,
																			pickedgold,
																			fullstategold,
																			pickedroleexp);
		SendMsg(m_asSid, dat);
	}

	public	void	GoldBagLvlUp()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_GoldBagLvlUp();
		SendMsg(m_asSid, dat);
	}

	public	void	SharePhoto()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_SharePhoto();
		SendMsg(m_asSid, dat);
	}

	public	void	GiveAppScore()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_GiveAppScore();
		SendMsg(m_asSid, dat);
	}

	public	void	MessageInvite()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_MessageInvite();
		SendMsg(m_asSid, dat);
	}

	public	void	FinishOpenCommunityAppTask()
	{
		Debuger.Log("OpenCommunityApp");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_ClientNotify("OpenWePet");
		SendMsg(m_asSid, dat);
	}

	public	void	SetInviteCode(System.String invitecode)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_SetInviteCode(invitecode);
		SendMsg(m_asSid, dat);
	}

	public	void	ChangeMyDogMotion(	int userdogid,
											int cardgoodsid,
											System.String cardgoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
												C2LS_DogBornMotionChange(	userdogid,
																			cardgoodsid,
																			cardgoodsuniqueid
		);
		SendMsg(m_asSid, dat);
	}

	public	void	DogMotionLevelUp(	int userdogid,
											short motionid,
											byte targetlevel)
	{
		Debuger.Log(targetlevel + "....................................................");
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogMotionLevelUp(	userdogid,
																			motionid,
																			targetlevel);
		SendMsg(m_asSid, dat);
	}

	public	void	DogMotionTrain(	int userdogid,
											short motionid,
											int traingoodsid,
											byte trainsucc)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogMotionTrain(	userdogid,
																			motionid,
																			traingoodsid,
																			trainsucc);
		SendMsg(m_asSid, dat);
	}


	public	void DogInteractive(	int myuserdogid,
									int visiteduserid,
									int visiteduserdogid,
									byte canUseCash)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_DogInteractive(myuserdogid,
																		visiteduserid,
																		visiteduserdogid,
																		canUseCash);
		SendMsg(m_asSid, dat);
	}

	public	void	SetIosNotifyPush(	System.String token,
												System.String languageType)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_SetIosNotifyPush(
																	(byte)1,
																	token,
																	languageType);
		SendMsg(m_asSid, dat);
	}

	public	void	CloseIosNotifyPush()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_SetIosNotifyPush(
																	(byte)0,
																	String.Empty,
																	String.Empty);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 狗狗血统升级
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="upgradegoodsid"></param>
	/// <param name="upgradegoodsuniqueid"></param>
	public	void	DogQualityUpgrade(	int userdogid,
											int upgradegoodsid,
											System.String upgradegoodsuniqueid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
										C2LS_DogQualityUpgrade(	userdogid,
																upgradegoodsid,
																upgradegoodsuniqueid
																);
		SendMsg(m_asSid, dat);
	}

	public	void	ShakeDogDrop(	int userdogid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_ShakeDogDrop(	userdogid
																		);
		SendMsg(m_asSid, dat);
	}

	public	void	SetDogFightOrd(	protocol.PtIntKeyValueList fightordlist)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_SetDogFightOrd(	fightordlist
																		);
		SendMsg(m_asSid, dat);
	}

	public	void	GetInviteCodeUsedNum()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_GetInviteCodeUsedNum(
																		);
		SendMsg(m_asSid, dat);
	}


	public	void	ClickReceiveInviteAward(	int invitecodeusednum)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_ClickReceiveInviteAward(	
																		invitecodeusednum);
		SendMsg(m_asSid, dat);
	}


	public	void	GetContinuousLoginNum()

	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_GetContinuousLoginNum(		);
		SendMsg(m_asSid, dat);
	}

	public	void	GetContinuousLoginAward(	int continuousloginnum)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
														C2LS_GetContinuousLoginAward(	
																		continuousloginnum);
		SendMsg(m_asSid, dat);
	}

	public	void	GetDogCanBuyListInfo()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_GetDogCanBuyListInfo();
		SendMsg(m_asSid, dat);
	}

	#endregion
	#region Street

	/// <summary>
	/// 获取街区房子列表
	/// </summary>
	/// <param name="startHouseNo"></param>
	/// <param name="runway"></param>
	public	void	GetStreetLodgerList(	int startHouseNo,
											byte runway
											)
	{
		Debuger.Log("GetStreetLodgerList, startHouseNo : " + startHouseNo + ", runway : "+runway);
	   byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
											C2MS_GetStreetLodgerList(startHouseNo, runway);
		SendMsg(m_asSid, dat);
	}

	public	void	GetSomeStreetDog(byte neednum)
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
											C2MS_GetSomeStreetDog(
											neednum
											);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 刷新街区房子事件
	/// </summary>
	/// <param name="startHouseNo"></param>
	/// <param name="endHouseNo"></param>
	public	void	RefreshStreetEvent(int startHouseNo,
		int endHouseNo
	)
	{
		Debuger.Log("RefreshStreetEvent, startHouseNo : " + startHouseNo + ", endHouseNo : " + endHouseNo);
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
											C2LS_RefreshStreetEvent(
											startHouseNo,
											endHouseNo
											);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 继续街区房子事件
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="houseno"></param>
	/// <param name="eventid"></param>
	/// <param name="canUseCash"></param>
	public	void	TriggerStreetEvent(	int userdogid,
										int houseno,
										int eventid,
										byte canUseCash
										)
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
											C2LS_TriggerStreetEvent(
																	userdogid,
																	houseno,
																	eventid,
																	canUseCash
																	);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 申请街区抢地盘
	/// </summary>
	/// <param name="dstUserID"></param>
	public	void	AskStreetFight(	int dstUserID)
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
											C2LS_AskStreetFight(
																	dstUserID
																	);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 街区抽奖
	/// </summary>
	/// <param name="groupID"></param>
	public void LuckyDraw(int groupID)
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
												C2LS_LuckyDraw(	groupID);
		SendMsg(m_asSid, dat);
	}

	#endregion

	#region explore
	/// <summary>
	/// 获取lbs一键探索列表
	/// </summary>
	public	void	GetLbsAddrExploreList()
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
			C2MS_GetLbsAddrExploredNumList();
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 探测去向
	/// </summary>
	/// <param name="lbsAddrID"></param>
	/// <param name="userdogid"></param>
	/// <param name="canUseCash"></param>
	public	void	LbsAddrExplore(	int lbsAddrID, int userdogid, byte canUseCash)
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
													C2MS_LbsAddrExplore(
													lbsAddrID,
													userdogid,
													canUseCash
													);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 播报一键探测剩余次数
	/// </summary>
	public	void	GetLeftLbsAddrExploreTimes()
	{
		byte[] dat = protocol.StreetProto.ClientCallback.SendCallback.
											C2LS_GetLeftLbsAddrExploreTimes();
		SendMsg(m_asSid, dat);
	}

	#endregion
	#region GameLog

	/// <summary>
	/// 获取游戏日志服务器发送
	/// </summary>
	/// <param name="logtype"></param>
	/// <param name="pageno"></param>
	public	void	GetMyGameLogList(	protocol.EnumGameLogType logtype,
		byte pageno)
	{
		Debuger.Log(logtype + "GetMyGameLogList" + pageno);
		byte[] dat = protocol.GameLogProto.ClientCallback.SendCallback.
	                                              C2BS_GetMyGameLogList(	logtype,
																		pageno);
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region Rank

	/// <summary>
	/// 获取游戏排行榜服务器发送
	/// </summary>
	/// <param name="gameID"></param>
	/// <param name="gameMode"></param>
	/// <param name="pageno"></param>
	public	void	GetMyGameRank(	short gameID,
		byte gameMode,
		int pageno)
	{

		byte[] dat = protocol.RankProto.ClientCallback.SendCallback.
											C2RS_GetGameRank(	gameID,
																gameMode,
																pageno);

		SendMsg(m_asSid, dat);

	}

	/// <summary>
	/// 获取玩家排行榜服务器发送
	/// </summary>
	/// <param name="ranktype"></param>
	/// <param name="pageno"></param>
	public	void	GetMyUserRank(	protocol.EnumUserRankType ranktype,
										int pageno)
	{


		byte[] dat = protocol.RankProto.ClientCallback.SendCallback.
											C2RS_GetUserRank(	ranktype,
																pageno);
		SendMsg(m_asSid, dat);
	

	}

	/// <summary>
	/// 获获取玩家个人排名度送
	/// </summary>
	/// <param name="ranktype"></param>
	public	void	GetMyRankInfo(	protocol.EnumUserRankType ranktype)
	{

		byte[] dat = protocol.RankProto.ClientCallback.SendCallback.
													C2RS_GetMyUserRankNo(	ranktype);
		SendMsg(m_asSid, dat);

	
	}

	/// <summary>
	/// 获取游戏排行榜中个人排名信息度送
	/// </summary>
	/// <param name="gameID"></param>
	/// <param name="gameMode"></param>
	public	void	GetMyGameRankInfo(	short gameID,
		byte gameMode)

	{
		byte[] dat = protocol.RankProto.ClientCallback.SendCallback.
												C2RS_GetMyGameRankNo(	gameID,
																		gameMode);
		SendMsg(m_asSid, dat);

	}

	/// <summary>
	/// 城市打劫排行包括世界和好友
	/// </summary>
	/// <param name="ranktype">0-世界排行,1-好友排行</param>
	/// <param name="pageno"></param>
	public	void	GetMyStreetFightRank(	byte ranktype,
													int pageno)

	{
		byte[] dat = protocol.RankProto.ClientCallback.SendCallback.
												C2RS_GetStreetFightRank(	ranktype,
																				pageno);
		SendMsg(m_asSid, dat);

	}

	/// <summary>
	/// 获取城市打劫中个人排名信息
	/// </summary>
	/// <param name="ranktype">0-世界排行,1-好友排行</param>
	public	void	GetMyStreetFightRankInfo(	byte ranktype)

	{
		byte[] dat = protocol.RankProto.ClientCallback.SendCallback.
												C2RS_GetMyStreetFightRankNo(	ranktype);
		SendMsg(m_asSid, dat);

	}
	#endregion
	#region BroadCast

	/// <summary>
	/// 获取玩家获获取玩家发送的消息
	/// </summary>
	/// <param name="pageno"></param>
	public	void	GetMyBroadList(	byte pageno)

	{
		byte[] dat = protocol.BroadProto.ClientCallback.SendCallback.
												C2RS_GetUserBroadList(LocalizationManager.ChatChannelSign(), 0, pageno);
		SendMsg(m_asSid, dat);

	}

	/// <summary>
	/// 发送广播信息
	/// </summary>
	public	void	SendMyBroad(System.String broadContext)
	{
		byte[] dat = protocol.BroadProto.ClientCallback.SendCallback.
												C2RS_SendUserBroad(LocalizationManager.ChatChannelSign(), broadContext);
		SendMsg(m_asSid, dat);

	}

	/// <summary>
	/// 评论心情
	/// </summary>
	/// <param name="broadid"></param>
	/// <param name="commentContext"></param>
	public	void	CommentMyBroad(	long broadid,

											System.String commentContext)
	{
		Debuger.Log("CommentMyBroad");
		byte[] dat = protocol.BroadProto.ClientCallback.SendCallback.
													C2RS_CommentUserBroad(	broadid,
																			commentContext);
		SendMsg(m_asSid, dat);

	}

	public void GetUserBroadComment(long broadid,
	byte pageno)

	{
		Debuger.Log("GetUserBroadComment" + pageno);
		byte[] dat = protocol.BroadProto.ClientCallback.SendCallback.
													C2RS_GetUserBroadComment(	broadid,
									pageno);
		SendMsg(m_asSid, dat);

	}
	#endregion
	#region privatechat
	public	void	SendMyWorldChat(	System.String chatmsg)

	{
		
		byte[] dat = protocol.ChatProto.ClientCallback.SendCallback.
												C2RS_WorldChat(	chatmsg);
		SendMsg(m_asSid, dat);

	}

	public	void	SendMyPrivateChat(	int tagit_id,
		System.String chatmsg)

	{
		byte[] dat = protocol.ChatProto.ClientCallback.SendCallback.
												C2RS_PrivateChat(tagit_id, chatmsg);
		SendMsg(m_asSid, dat);

	}
	public void SendMyPrivateChatWithName(string tagit_name, string chatmsg)
	{
		byte[] dat = protocol.ChatProto.ClientCallback.SendCallback.
							C2RS_PrivateChatByRoleName(tagit_name, chatmsg);
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region Premier
	/// <summary>
	/// 抢狗
	/// </summary>
	/// <param name="dstUserID"></param>
	public	void	AskRob(	int dstUserID)
	{
		Debuger.Log("AskRob");
		byte[] dat = protocol.PremierProto.ClientCallback.SendCallback.
												C2LS_AskRob(	dstUserID);
		SendMsg(m_asSid, dat);

	}

	#endregion
	#region
	public	void	GetTaskList(	byte tasktype)
	{
		byte[] dat = protocol.TaskProto.ClientCallback.SendCallback.
												C2LS_GetTaskList(tasktype);
		SendMsg(m_asSid, dat);
	}

	public	void	DirectFinishTask(	int taskid)
	{
		byte[] dat = protocol.TaskProto.ClientCallback.SendCallback.
												C2LS_DirectFinishTask(	taskid);
		SendMsg(m_asSid, dat);
	}

	public	void	TakeTaskAward(	int taskid)
	{
		byte[] dat = protocol.TaskProto.ClientCallback.SendCallback.
												C2LS_TakeTaskAward(	taskid);
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region Gather

	/// <summary>
	/// 在公园采集小动物
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="regionID"></param>
	/// <param name="captureToolID"></param>
	/// <param name="canUseCash"></param>
	public	void	CollectSmallAnimalInPark(	int userdogid,
												int regionID,
												int captureToolID,
												byte canUseCash)
	{
		byte[] dat = protocol.GatherProto.ClientCallback.SendCallback.
														C2LS_CollectSmallAnimalInPark(	userdogid,
																regionID,
																captureToolID,
																	canUseCash
																)
		;
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 获取家里可捕捉的小动物请求
	/// </summary>
	public	void	SmallAnimalAppearInHome()
	{
		byte[] dat = protocol.GatherProto.ClientCallback.SendCallback.
											C2LS_GetSmallAnimalAppearInHome();
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 在自己家捕捉小动物请求
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="gatherItemID"></param>
	public	void	CaptureSmallAnimalInHome(	int userdogid,
												int gatherItemID)
	{
		byte[] dat = protocol.GatherProto.ClientCallback.SendCallback.
													C2LS_CaptureSmallAnimalInHome(	userdogid,
																					gatherItemID);
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region Mail
	public	void	GetMyMailList(	byte pageno)
	{
		byte[] dat = protocol.MailProto.ClientCallback.SendCallback.
												C2BS_GetMyMailList(pageno);
		SendMsg(m_asSid, dat);
	}

	public	void	DelMyMail(	long mailid)
	{
		byte[] dat = protocol.MailProto.ClientCallback.SendCallback.
													C2BS_DelMail(mailid);
		SendMsg(m_asSid, dat);
	}

	public	void	ReadMyMail(	long mailid)
	{
		byte[] dat = protocol.MailProto.ClientCallback.SendCallback.
												C2BS_ReadMail(	mailid);
		SendMsg(m_asSid, dat);
	}

	public	void	SendMyMail(	int targetuserid,
							System.String title,
							System.String context,
							protocol.PtCntMailAttachSendList attachsendlist)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.MailProto.ClientCallback.SendCallback.
												C2BS_SendMail(	targetuserid,
																title,
																context,
																attachsendlist);
		SendMsg(m_asSid, dat);
	}

	public	void	IRecvMailAttach(	long mailid,
											byte attachid)
	{
		byte[] dat = protocol.MailProto.ClientCallback.SendCallback.
											C2BS_RecvMailAttach(mailid,
																attachid);
		SendMsg(m_asSid, dat);
	}

	public	void	IRecvMailAllAttach(	long mailid)
	{
		byte[] dat = protocol.MailProto.ClientCallback.SendCallback.
												C2BS_RecvMailAllAttach(mailid);
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region buy
	public	void	BuyCashOnApple(	System.String productID,
									System.String receiptdata)
	{
		Debuger.Log("BuyCashOnApple");
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.
													C2LS_BuyCashOnApple(	productID,
																			receiptdata);
		SendMsg(m_asSid, dat);
	}
	#endregion

	#region photo

	public	void	ApplyUploadPhoto(global::UnityEngine.WWW www)
	{
		if (GameData.instance.set_image != null &&
			GameData.instance.set_image.isDone)
		{
			GameData.instance.set_image.Dispose();
		}
		GameData.instance.set_image = www;

		byte[] dat = protocol.PhotoProto.ClientCallback.SendCallback.
													C2LS_ApplyUploadPhoto(	1,
																			0,
																			www.bytes.Length
																			);
		SendMsg(m_asSid, dat);
	}

	public	void	UploadPhoto(System.String verficode,
		byte[] imagebytes)
	{
		protocol.PtByteList imageByteList = new PtByteList();
		ConvertByteArr2PtByteList(imagebytes, imageByteList);

		int imageLength = imageByteList.Count;
		int cur = 0;
		byte offset = 0;
		while ((cur + 20480) < imageLength)
		{
			protocol.PtByteList chunk = new PtByteList();
			chunk.AddRange(imageByteList.GetRange(cur, 20480));
			byte[] dat = protocol.PhotoProto.ClientCallback.SendCallback.
														C2US_UploadPhoto(	verficode,
																			offset++,
																			0,
																			chunk
																			);
			cur = cur + 20480;
			SendMsg(m_asSid, dat);
		}
		if (cur < imageLength)
		{
			protocol.PtByteList chunk = new PtByteList();
			chunk.AddRange(imageByteList.GetRange(cur, imageLength - cur));
			byte[] dat = protocol.PhotoProto.ClientCallback.SendCallback.   
														C2US_UploadPhoto(	verficode,
																			offset++,
																			1,
																			chunk
																			);
			SendMsg(m_asSid, dat);
		}
	}
	#endregion

	#region Game logic
	//众玩菠菜：只在进入游戏模块前切换，所以需要保持娄城开始游戏时的小游戏ID存在，确定小游戏是否变更
	public	void	GetGameScore(	int userdogid,
									short gameid,
									byte gamemode)
	{
		if (GameData.instance != null)
		{
			GameData.instance.Game_ID = -1;
		}
		byte[] dat = protocol.ToyGameProto.ClientCallback.SendCallback.
									C2LS_GetGameScore(	userdogid,
														gameid,
														gamemode);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 小游戏——玩呼啦圈
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="toygoodsid"></param>
	/// <param name="newscore"></param>
	public	void	PlayJumpRopeGame(	int userdogid,
											int toygoodsid,
											int newscore)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true,true);
		}
		byte[] dat = protocol.ToyGameProto.ClientCallback.SendCallback.
													C2LS_PlayJumpRopeGame(	userdogid,
																			toygoodsid,
																			newscore);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 小游戏——玩扔饼干
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="toygoodsid"></param>
	/// <param name="newscore"></param>
	public	void	PlayThrowCookieGame(	int userdogid,
											int toygoodsid,
											int newscore)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.ToyGameProto.ClientCallback.SendCallback.
													C2LS_PlayThrowCookieGame(	userdogid,
																				toygoodsid,
																				newscore);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 小游戏——顶皮球
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="toygoodsid"></param>
	/// <param name="newscore"></param>
	public	void	PlayHeadBallGame(	int userdogid,
											int toygoodsid,
											int newscore)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.ToyGameProto.ClientCallback.SendCallback.
													C2LS_PlayHeadBallGame(	userdogid,
																			toygoodsid,
																			newscore);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 小游戏——玩猜饼干
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="toygoodsid"></param>
	/// <param name="newscore"></param>
	public	void	PlayGuessCookieGame(	int userdogid,
												int toygoodsid,
												int newscore)
	{
		if (UIHouse.instance != null)
		{
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.ToyGameProto.ClientCallback.SendCallback.
													C2LS_PlayGuessCookieGame(	userdogid,
																				toygoodsid,
																				newscore);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 小游戏——推皮球
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="toygoodsid"></param>
	/// <param name="newscore"></param>
	public	void	PlayPushBallGame(	int userdogid,
											int toygoodsid,
											int newscore)
	{
		if (UIHouse.instance != null)
		{ 
			UIHouse.instance.OPCloseConectingWaiting(true, true);
		}
		byte[] dat = protocol.ToyGameProto.ClientCallback.SendCallback.
													C2LS_PlayPushBallGame(	userdogid,
																			toygoodsid,
																			newscore);
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region Marry
	/// <summary>
	/// 与异性求婚信求
	/// </summary>
	public	void	DogMakeProposal(	int myuserdogid,
											int targetuserid,
											int targetuserdogid)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
													C2LS_DogMakeProposal(	myuserdogid,
																			targetuserid,
																			targetuserdogid);
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 抢婚审批请求
	/// </summary>
	/// <param name="myuserdogid"></param>
	/// <param name="applyuserid"></param>
	/// <param name="applyuserdogid"></param>
	/// <param name="auditresult"></param>
	public	void	AuditMakeProposal(	int myuserdogid,
											int applyuserid,
											int applyuserdogid,
											byte auditresult)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
												C2LS_AuditMakeProposal(	myuserdogid,
																		applyuserid,
																		applyuserdogid,
																		auditresult
																		);
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 与异性做爱请求
	/// </summary>
	/// <param name="myuserdogid"></param>
	/// <param name="targetuserid"></param>
	/// <param name="targetuserdogid"></param>
	/// <param name="philtregoodsid"></param>
	/// <param name="canusecash"></param>
	public	void	DogCopulation(	int myuserdogid,
										int targetuserid,
										int targetuserdogid,
										int philtregoodsid,
										byte canusecash)
	{
		Debuger.Log("...........can use diamond " + canusecash);
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
												C2LS_DogCopulation(	myuserdogid,
																	targetuserid,
																	targetuserdogid,
																	philtregoodsid,
																	canusecash);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 与异性分手请求
	/// </summary>
	/// <param name="myuserdogid"></param>
	/// <param name="targetuserid"></param>
	/// <param name="targetuserdogid"></param>
	public	void	DogBreakMarriage(	int myuserdogid,
											int targetuserid,
											int targetuserdogid)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
												C2LS_DogBreakMarriage(	myuserdogid,
																		targetuserid,
																		targetuserdogid
																		);
		SendMsg(m_asSid, dat);
	}

	public	void	DogMedicineAbortion(	int myuserdogid,
											int targetuserid,
											int targetuserdogid,
											int medicinegoodsid)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.C2LS_DogMedicineAbortion (
																myuserdogid,
																targetuserid,
																targetuserdogid,
																medicinegoodsid);
		SendMsg(m_asSid, dat);
	}


	public	void	GetMyMakeProposalGameLog()
	{

		byte[] dat = protocol.GameLogProto.ClientCallback.SendCallback.
											C2BS_GetMyMakeProposalGameLog();
		SendMsg(m_asSid, dat);

	}

	#region 2014/12/29 幼狗领养中心
	/*GetBabyDog	获取幼狗领养信息
	*1．协议
	*1.1请求	协议
	*C2MS_GetBabyDog
	*1.2  回应	 协议
	*LS2C_GetBabyDogOK
	*LS2C_GetBabyDogFail
	*
	*2．功能
	*客户端请求获取领养幼狗的信息
	*服务器返回幼狗的信息，包括列表PtBabyDogInfoList
	*/

	public	void	GetBabyDog()
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
			C2MS_GetBabyDog();
		SendMsg(m_asSid, dat);
	}

	/* TakeInBabyDog	领养幼狗
	*1．协议
	*1.1请求	协议
	*C2MS_TakeInBabyDog
	*1.2  回应	 协议
	*MS2C_TakeInBabyDogOK
	*MS2C_TakeInBabyDogFail
	*
	*2．功能
	*客户端请求领养某个幼狗
	*服务器返回领养成功或失败的结果
	*/

	public	void	TakeInBabyDog(	long babyDogID)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.C2MS_TakeInBabyDog(babyDogID);
		SendMsg(m_asSid, dat);
	}

	/*ExchangeBabyDog	兑换幼狗
	*1．协议
	*1.1请求	协议
	*C2MS_ExchangeBabyDog
	*1.2  回应	 协议
	*MS2C_ExchangeBabyDogOK
	*MS2C_ExchangeBabyDogFail
	*
	*2．功能
	*客户端请求兑换幼狗
	*服务器先校验每台手机每天最多只能兑换一只宝宝
	*其次校验兑换码是否有效，必须在兑换时间段内的兑换码才是有效的
	*最后返回兑换成功或失败的结果
	*/

	public	void	ExchangeBabyDog(System.String exchangeCode, byte canUseBriritixCard)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.C2MS_ExchangeBabyDog(exchangeCode, canUseBriritixCard);
		SendMsg(m_asSid, dat);
	}

	#endregion

	/// <summary>
	/// 配偶信息狗狗（自己狗狗取配偶详细信息）
	/// </summary>
	public	void	GetMateInfo(	int myuserdogid)
	{

		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
										C2LS_GetMateInfo(myuserdogid);
		SendMsg(m_asSid, dat);

	}
	/// <summary>
	/// 其他人狗取配偶数据（通用）
	/// </summary>
	public	void	GetOthersDogInfo(	int targetuserid,
											int targetuserdogid,
											System.String forwhat)
	{

		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.
											C2LS_GetOthersDogInfo(	targetuserid,
															targetuserdogid,
															forwhat);
		SendMsg(m_asSid, dat);

	}
	#endregion
	#region Guild
	/// <summary>
	/// 创建公会请求
	/// </summary>
	public	void	ICreateGuild(System.String guildName,
		int guildFlag,
		System.String guildPurpose,
		System.String guildBroad)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_CreateGuild(guildName, guildFlag, guildPurpose, guildBroad);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 修改公会信息
	/// </summary>
	public	void	IModifyGuildInfo(int guildID,
		System.String guildName,
		int guildFlag,
		System.String guildPurpose,
		System.String guildBroad)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_ModifyGuildInfo(guildID, guildName, guildFlag, guildPurpose, guildBroad);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 获得公会列表
	/// </summary>
	public	void	IGetGuildList( int pageno, int numperpage)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetGuildList(pageno, numperpage);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 查看公会信息
	/// </summary>
	public	void	IViewGuild(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_ViewGuild(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 搜索公会请求
	/// </summary>
	public	void	ISearchGuild(System.String guildName)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_SearchGuild(guildName);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 申请加入公会请求
	/// </summary>
	public	void	IApplyJoinGuild(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2LS_ApplyJoinGuild(guildID);
		SendMsg(m_asSid, dat);
	}


	/// <summary>
	/// 获取公会申请成员列表请求
	/// </summary>
	public	void	IGetGuildJoinApplyList(int guildID, int pageno, int numperpage)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetGuildJoinApplyList(guildID, pageno, numperpage);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 审批公会申请加入的玩家请求
	/// </summary>
	public	void	IAuditGuildJoinApply(int guildID, int applyUserID, byte auditResult)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_AuditGuildJoinApply(guildID, applyUserID, auditResult);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 查看公会指定成员信息请求
	/// </summary>
	public	void	IViemGuildMember(int guildID, int viewedUserID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_ViewGuildMember(guildID, viewedUserID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 获取公会成员列表请求
	/// </summary>
	public	void	IGetGuildMemberList(int guildID, int pageno, int numperpage)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetGuildMemberList(guildID, pageno, numperpage);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 退出公会请求
	/// </summary>
	public	void	IQuitGuild(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_QuitGuild(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 踢出公会请求
	/// </summary>
	public	void	IKickOffGuild(int guildID, int kickedUserID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_KickOffGuild(guildID, kickedUserID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 会长禅让请求
	/// </summary>
	public	void	IChangeGuildChairman(int guildID, int newChairmanUserID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_ChangeGuildChairman(guildID, newChairmanUserID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 解散公会请求
	/// </summary>
	public	void	IDisbandGuild(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_DisbandGuild(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 公会签到请求
	/// </summary>
	public	void	IGuildSignIn(int guildID, byte signInMode)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GuildSignIn(guildID, signInMode);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 获取公会的据点和保卫时间情况请求
	/// </summary>
	public	void	IGetSpointOccupyInfo()
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetSpointOccupyInfo();
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 获取保卫据点的成员名单记录
	/// </summary>
	public	void	GetGuildSpointVieList(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetSpointVieList(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 公会保卫请求
	/// </summary>
	/// <param name="guildID"></param>
	public	void	GetGuildSpointVie(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetGuildSpointVie(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 查看公会据点捐赠记录请求
	/// </summary>
	/// <param name="guildID"></param>
	public	void	GetSpointContributeList(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetSpointContributeList(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 查询自己所在公会资源库贡献值请求
	/// </summary>
	/// <param name="guildID"></param>
	public	void	IGetMySpointContribute( int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GetMySpointContribute(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 捐赠宝藏请求
	/// </summary>
	public	void	IGuildSpointContribute(	int guildID, int contributeNum)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GuildSpointContribute(guildID, contributeNum);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 领取宝藏请求
	/// </summary>
	public	void	ITakeSpointAward(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_TakeSpointAward(guildID);
		SendMsg(m_asSid, dat);
	}

	/// <summary>
	/// 不领取宝藏请求
	/// </summary>
	public	void	IQuyTakeSpointAward(int guildID)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_QuyTakeSpointAward(guildID);
		SendMsg(m_asSid, dat);
	}
	//公会邮件广播
	public	void	IGuildBroadMail(int guildid, string context)
	{
		byte[] dat = protocol.GuildProto.ClientCallback.SendCallback.
							C2RS_GuildBroadMail(	guildid,
													//title不需要处理
													" 9 ",
													context );
		SendMsg(m_asSid, dat);
	}
	#endregion
	#region Qzone
	public	void	QzoneCheckLogin(System.String callfor,
										System.String openkey)
	{
		byte[] dat = protocol.QzoneProto.ClientCallback.SendCallback.C2BS_QzoneCheckLogin(callfor, openkey);
		SendMsg(m_asSid, dat);
	}

	public	void	QzoneGetInfo(	System.String callfor,
									System.String openkey)
	{
		byte[] dat = protocol.QzoneProto.ClientCallback.SendCallback.
														C2BS_QzoneGetInfo(	callfor,
																			openkey);
		SendMsg(m_asSid, dat);
	}

	public	void	C2BS_QzoneGetMultiInfo(	System.String callfor,
												System.String openkey,
												System.String fopenids)
	{
		byte[] dat = protocol.QzoneProto.ClientCallback.SendCallback.
														C2BS_QzoneGetMultiInfo(	callfor,
																				openkey,
																				fopenids);
		SendMsg(m_asSid, dat);
	}

	public	void	QzoneGetAppFriends(	System.String callfor,
											System.String openkey)
	{
		byte[] dat = protocol.QzoneProto.ClientCallback.SendCallback.
											C2BS_QzoneGetAppFriends(callfor, openkey);
		SendMsg(m_asSid, dat);
	}

	public	void	QzoneCheckIsFriend(	System.String callfor,
											System.String openkey,
											System.String fopenid)
	{
		byte[] dat = protocol.QzoneProto.ClientCallback.SendCallback.
													C2BS_QzoneCheckIsFriend(	callfor,
																				openkey,
																				fopenid);
		SendMsg(m_asSid, dat);
	}
	#endregion

	#region Ad

	public void GetAdList(String adProvider,
	                              String model,
	                              String net,
	                              String mac,
	                              String udid,
	                              String openudid,
	                              String idfa)
	{
		Debuger.Log("GetAdList Start");
		byte[] dat = protocol.AdProto.ClientCallback.SendCallback.C2ADS_GetAdList(
			adProvider,
			model,
			net,
			mac,
			udid,
			openudid,
			idfa);
		SendMsg(m_asSid, dat);
		Debuger.Log("GetAdList End");
	}
	#endregion

	public void On_LS2C_CntGiveAdScoreFail(protocol.PtKeyValueInfo errinfo, int addAdScore, string givefor, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_CntGiveAdScoreFail");
		UnityEngine.Debug.Log("errinfoKey: " + errinfo.Key + "errinfoValue: " + errinfo.Value);
		UIHouse.instance.OPCloseConectingWaiting(false, false);
	}

	public void On_LS2C_CntGiveAdScoreOK(int addAdScore, int totalAdScore, int leftAdScore, string lastGetTime, int addcash, int totalAddCash, int currConvertRate, int nextConvertRate, string givefor,int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_CntGiveAdScoreOK");
		UIHouse.instance.OPCloseConectingWaiting(false, false);
		//初始比例，现在比例，账户中钻石，今日赠送总钻石，最后领取时间
		global::protocol.PtAdScoreList adList = GameData.instance.RoleSelfInfo.C_AdScoreList;
		int pre = 0;
		adList.Add(new protocol.PtAdScoreInfo { AdID = givefor, LeftAdScore = leftAdScore,
		
			TodayAddCash = totalAddCash, LastGetTime = lastGetTime, InitConvertRate = pre, ConvertRate=currConvertRate });
		string currInfo = string.Empty;
		//开始是钻石
		if (addcash != 0)
		{
			currInfo = DogsGameDefines.AdScoreInfo_Cash.Replace("XX", addcash.ToString()).Replace("TT", totalAddCash.ToString());
		}
		else
		{
			currInfo = DogsGameDefines.AdScoreInfo_Score + leftAdScore.ToString() + "/" + currConvertRate.ToString();
		}
        //末尾是消息窗口的提示
		UnityEngine.Debug.Log("info: " + currInfo);
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ExceptionWindowShow(currInfo, true);
		}
		if (UIKennel.instance != null)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(currInfo);
		}
	}
	public	void	UseFurnitureDropCard(int usedgoodsid,
										string goodsuniqueid, short roomid)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
			C2LS_UseFurnitureDropCard(
			usedgoodsid,
			goodsuniqueid,
			roomid
			);
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 收养魂魄，功能同TakeInBabyDog
	/// </summary>
	public void TakeInDogSoul(long babyDogID)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.C2MS_TakeInDogSoul(babyDogID);
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 魂魄兑换　功能同　ExChangeBabyDog
	/// </summary>
	/// <param name="exchangeCode"></param>
	public void ExchangeDogSoul(System.String exchangeCode)
	{
		byte[] dat = protocol.MarryProto.ClientCallback.SendCallback.C2MS_ExchangeDogSoul(exchangeCode);
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 强壮
	/// </summary>
	/// <param name="userdogid"></param>
	/// <param name="motionid"></param>
	/// <param name="targetStrengthLevel"></param>
	public	void	DogMotionStrength(	int userdogid,
											short motionid,
											byte targetStrengthLevel)
	{

		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.
													C2LS_DogMotionStrength(	userdogid,
																			motionid,
																			targetStrengthLevel
																			);
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 玩家进入游戏，查询是否有此卡券的奖励
	/// </summary>
	public void GetBriritixCardAwardInfo()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_GetBriritixCardAwardInfo();
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 玩家领取hgdt领奖信息
	/// </summary>
	public void TakeBriritixCardAward()
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_TakeBriritixCardAward();
		SendMsg(m_asSid, dat);
	}
	/// <summary>
	/// 填写兑换码兑换hgdt领奖信息
	/// </summary>
	/// <param name="usedExchangeCode"></param>
	public void ExchangeBriritixCardAward(string usedExchangeCode)
	{
		byte[] dat = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_ExchangeBriritixCardAward(usedExchangeCode);
		SendMsg(m_asSid, dat);
	}

	public void GetFreshCowryDayLimitNumSet()
	{
		byte[] dat = protocol.MallProto.ClientCallback.SendCallback.C2LS_GetFreshCowryDayLimitNumSet();
		SendMsg(m_asSid, dat);
	}

	public void On_LS2C_GetFreshCowryDayLimitNumSetFail(PtKeyValueInfo errinfo, int sessionID)
	{
		Debuger.Log("On_LS2C_GetFreshCowryDayLimitNumSetFail: " + errinfo.Value);
		UIHouse.instance.ExceptionWindowShow(ServerLanguageInfoConfig.ParseInfo(errinfo.Value), false);
	}

	public void On_LS2C_GetFreshCowryDayLimitNumSetOK(string dayLimitSet, string dayUsedSet, int sessionID)
	{
		Debuger.Log(string.Format("On_LS2C_GetFreshCowryDayLimitNumSetOK dayLimitSet: {0};dayUsedSet: {1}",dayLimitSet, dayUsedSet));
		SwingDogLimitDic = HelperTool.StringSplitReturnDic(dayLimitSet, ';', '=');
	}

	/// <summary>
	/// 玩家登入以后请求服务器当前时间
	/// </summary>
	public void GetCurrSvrTime()
	{
		byte[] dat = protocol.UserLoginProto.ClientCallback.SendCallback.C2LS_GetCurrSvrTime();
		SendMsg(m_asSid, dat);
	}

	public void On_LS2C_GetCurrSvrTimeResult(string currsvrtime, int sessionID)
	{
		if (GameTimeManager.instance != null)
		{
		    GameTimeManager.instance.SetServerTime(currsvrtime,this);
		}
        
	}

	public void On_LS2C_UpdateCurrSvrTime(string currsvrtime, int sessionID)
	{
	}
}
