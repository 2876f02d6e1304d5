/*
 * Keeps one network controller alive across scenes, pumps its NetBase socket wrapper every frame,
 * and runs the login bootstrap. A timer polls once a second until the device can reach the
 * network; on the start scene it then fetches a default server index and then the server list over
 * HTTP. That work advances the byte GetNewServerIP (0 none, 1 fetching, 2 forced update, 3 ready),
 * which ConnectAgent, the AutoLink step in Update and FindMyPassWord read to choose between an
 * error window, a deferred connect or a direct policy connection. Notice, help and password
 * requests each use a bool that is cleared while their request is in flight. Init must run before
 * Update, because Update and the interrupt methods dereference netbase.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using CalneTia.MiniJSON;
using protocol;

public class NetControl : MonoBehaviour
{
    private static NetControl sInstance = null;
    /// <summary>
    /// Looks up the GameObject named "Net_Control" the first time and caches its component; it
    /// returns null while no such object exists, so callers must check.
    /// </summary>
    public static NetControl instance
    {
        get
        {
            if (sInstance == null)
            {
                GameObject gameobject = GameObject.Find("Net_Control");
                if(gameobject != null)
                {
                    sInstance = gameobject.GetComponent<NetControl>();
                }
            }
            return sInstance;
        } 
    }

    public NetBase netbase;

    public PtCntUserRoleInfo RoleInfo;//服务器返回的玩家角色信息
	public PtCntUserInfo AccountInfo;
    public bool choosedog;  //是否选中了某条狗

    //登陆连接IP
    byte GetNewServerIP = 0;   //0:获取失败, 1:获取成功 ,2:需要强制版本更新

    string GamePhoneType;   //环境类型
    byte GameLanguage;      //语言类型

    bool Check_NetworkSituation;    //检查是否有网络晚，是否获得服务器IP和port
    float checktime;

    bool Check_NetworkIP = false;
    bool Check_GameNotice = false;
    public bool Check_GameHelp = true;
    bool FindPassWord = true;
    bool AutoLink;


    string GAME_APPLY_NEW_LAP_TYPE = string.Empty;

    public bool StartCheckNI;

    /// <summary>
    /// Init runs first because NetworkSituationInit and StartCheckNIInit need the NetBase it
    /// creates; ReStartGame calls this again to reset the controller.
    /// </summary>
    void Start()
    {
        if (sInstance == null)
        {
            sInstance = this.gameObject.GetComponent<NetControl>();
        }
        Init();
        NetworkSituationInit();
        StartCheckNIInit();
    }

    void Update()
    {
        // Only a connected NetBase is pumped, but checkUpdate runs on every frame whatever the
        // state, followed by the poll, interrupt and reconnect checks.
        if (netbase.netstate == NetState.Connect)
        {
            netbase.update();
        }
        netbase.checkUpdate();

        CheckNetworkSituation();
        CheckNIForStartUpdate();
        CheckSleepToConnectAgent();

        // AutoLink is armed by ConnectAgent while the list is still being fetched (state 1); the
        // connect fires on the first frame after GetServerListInfo reaches state 3, and runs only
        // once because the flag is cleared.
        if (AutoLink && GetNewServerIP == 3)
        {
            netbase.ConnectPolicy(DogsGameDefines.LAST_GAME_NETWORK_IP, 843);
            AutoLink = false;
        }
    }

    void Init()
    {
        choosedog = false;
        netbase = new NetBase();
        RoleInfo = new PtCntUserRoleInfo();
        AccountInfo = new PtCntUserInfo();

        //跨场景共享
        DontDestroyOnLoad(gameObject.transform.gameObject);
    }

    /// <summary>
    /// 连接服务器代理，获取登陆服务器IP PORT
    /// </summary>
    public void ConnectAgent()
    {
        // Values other than 0 to 3 fall through and do nothing.
        switch (GetNewServerIP)
        {
            case 0://检测网络连接断开
                Debuger.Log("ConnectAgent : " + GetNewServerIP.ToString());
                UILogin.instance.OpenCloseReturnInfoWindow(true, false, DogsGameDefines.LOGIN_CHECK_NETWORK_LINK);
                break;
            case 1://正在获得登陆服务器IP
                Debuger.Log("ConnectAgent : " + GetNewServerIP.ToString());
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    UILogin.instance.OpenCloseReturnInfoWindow(true, false, DogsGameDefines.LOGIN_CHECK_NETWORK_LINK);
                }
                else
                {
                    // Nothing connects here; Update opens the connection once the server list
                    // arrives.
                    AutoLink = true;
                    
                }
                break;
            case 2://Web服务器得到的版本信息，与游戏内部版本信息不符，要求强制版本更新
                Debuger.Log("ConnectAgent : " + GetNewServerIP.ToString());
                UILogin.instance.OpenCloseReturnInfoWindow(true, false, DogsGameDefines.NETWORK_RETURN_WRONG_VERSION);
                break;
            case 3://网络连接正常，进行主机登陆服务器
                Debuger.Log("ConnectAgent : " + GetNewServerIP.ToString() + ", IP : " + DogsGameDefines.LAST_GAME_NETWORK_IP + ", Port : " + 18000);
                // Opens the policy connection to the stored address on port 843.
                netbase.ConnectPolicy(DogsGameDefines.LAST_GAME_NETWORK_IP, 843);
                break;
        }
    }

    /// <summary>
    /// 连接登陆服务器
    /// </summary>
    void CheckSleepToConnectAgent()
    {
        // The flag is cleared before the coroutine starts, so each time NetBase raises it exactly
        // one delayed reconnect is scheduled.
        if (netbase.SleepToConnectFlag)
        {
            netbase.SleepToConnectFlag = false;
            StartCoroutine(WaiteConnectAgent());
        }
    }

    IEnumerator WaiteConnectAgent()
    {
        // Waits three seconds before asking NetBase to reconnect.
        yield return new WaitForSeconds(3);
        netbase.SleepToConnectAgent();
    }

    void NetworkSituationInit()
    {
        // Starts at state 0, so ConnectAgent reports a network problem until a fetch begins.
        GetNewServerIP = 0;

        //设置网络语言环境
        if (LocalizationManager.LanguageSign == LocalizationManager.LanguageType.EN)
        {
            // EN maps to 1, TW to 3 and any other language to 2; the code is later posted as the
            // SvrPort field of the notice and help requests.
            GameLanguage = 1;
        }
        else if (LocalizationManager.LanguageSign == LocalizationManager.LanguageType.TW)
        {
            GameLanguage = 3;
        }
        else
        {
            GameLanguage = 2;
        }

        // All three branches set the same type strings and allow the IP fetch; only the non-mobile
        // branch skips the fetch, going straight to state 3 with the default address on port
        // 18000.
        if (Application.platform == RuntimePlatform.Android)
        {
            Check_NetworkIP = true;
            GamePhoneType = "SGDogTAPTAP";
            GAME_APPLY_NEW_LAP_TYPE = "SGDogTAPTAP";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Check_NetworkIP = true;
			GamePhoneType = "SGDogTAPTAP";
            GAME_APPLY_NEW_LAP_TYPE = "SGDogTAPTAP";
        }
        else
        {
			GamePhoneType = "SGDogTAPTAP";
			GAME_APPLY_NEW_LAP_TYPE = "SGDogTAPTAP";
            Check_NetworkIP = true;

            GetNewServerIP = 3;
            //服务器登陆IP
            SetIPPath(DogsGameDefines.GAME_NETWORK_PATH(), 18000);
        }
        //如果是服务器IP列表界面，不做网络切断监控
        if (Application.loadedLevelName == "LoadingLevel")
        {
            // Returning here leaves the poll, notice and AutoLink flags as they were, which is
            // false on a first start.
            return;
        }

        AutoLink = false;
        Check_NetworkSituation = true;
        Check_GameNotice = true;

        // Starting at 1 makes the first CheckNetworkSituation call pass its one-second test at
        // once, since any positive deltaTime pushes the total above 1.
        checktime = 1f;
    }

    /// <summary>
    /// 设置当前服务器IP地址
    /// </summary>
    /// <param name="serverpath"></param>
    /// <param name="port"></param>
    public void SetIPPath(string serverpath, short port)
    {
        // Writes the shared address and port that ConnectAgent and the password request read
        // later.
        DogsGameDefines.LAST_GAME_NETWORK_IP = serverpath;
        DogsGameDefines.LAST_GAME_PORT = port;

        ServerAddAdptionSetting(serverpath);
    }

    void ServerAddAdptionSetting(string serverpath)
    {
        DogsGameDefines.LAST_GAME_FINDPASSWORD_PATH = string.Format("{1}://{0}/GameUserAbout/DogPassFetch.aspx", serverpath, DogsGameDefines.ProtocolName(serverpath));
    }

    void CheckNetworkSituation()
    {
        if (Check_NetworkSituation)
        {
            // Time adds up until it passes one second; then it resets to 0, so reachability is
            // tested about once a second.
            checktime += Time.deltaTime;
            if (checktime > 1)
            {
                checktime = 0;
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    switch (newGameMain.instance.curScene)
                    {
                        case newGameMain.GameScene._GAMESTART:
                            GetSeverIP_Port();
                            GetGameNotice();
                            break;
                        default:
                            break;
                    }
                    // This is switched off even outside the _GAMESTART scene, so reaching the network
                    // in another scene ends the poll without fetching.
                    Check_NetworkSituation = false;
                    // Setting it back to 1 means that if a later failure re-arms the poll, it
                    // tests on the very next frame.
                    checktime = 1f;
                }
            }
        }
    }

    /// <summary>
    /// 获得服务器IP与Port
    /// </summary>
    void GetSeverIP_Port()
    {
        // Only the editor and mobile players fetch here; other platforms already hold state 3 from
        // NetworkSituationInit.
        if (Application.isEditor ||Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // GetServerListInfo clears Check_NetworkIP once its request starts and sets it again
            // only on failure, so a re-armed poll does not fetch again after a list has been
            // received.
            if (Check_NetworkIP)
            {
                GetNewServerIP = 1;
                GetServerList();
            }
        }
    }

    /// <summary>
    /// 获得服务器登陆IP地址
    /// </summary>
    public void GetServerList()
    {
        // Public entry that starts the fetch without the Check_NetworkIP guard.
        StartCoroutine(GetCurServerList());
    }

    /// <summary>
    /// 通过页面判断获得真正战斗服务器IP地址
    /// </summary>
    /// <returns></returns>
    IEnumerator GetCurServerList()
    {
        //远程访问登陆服务器列表
        WWW www = new WWW(DogsGameDefines.REQUEST_GAME_UPDATE_URL(), Encoding.UTF8.GetBytes("server"));
        yield return www;
        // Each failure below leaves the poll re-armed, so the fetch is tried again as a failed
        // server list is; only the default server's arrival switches it off.
        Check_NetworkSituation = true;

        // null means download was okay, otherwise it's an error
        if (string.IsNullOrEmpty(www.error))
        {
            // The body is URL-unescaped before JSON parsing; anything that does not parse to a
            // JSON object gives null.
            string Response = WWW.UnEscapeURL(www.text);
            Dictionary<string, object> Result = Json.Deserialize(Response) as Dictionary<string, object>;
            if (Result == null && MyExceptionManager.instance != null)
            {
                LogUtil.SendLogToServer(string.Format("Msg : {0}, URL : {1}, Result:{2}", DogsGameDefines.GET_GAME_DEFAULT_SERVER_INDEX_FAIL, DogsGameDefines.REQUEST_GAME_UPDATE_URL(), Response));
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GET_GAME_DEFAULT_SERVER_INDEX_FAIL);
                yield break;
            }
            // With no exception manager a null result ends the coroutine with no log or message.
            if (Result == null)
            {
                yield break;
            }
            string ResultCode = (string)Result["Result"];
            if (ResultCode.Equals("OK"))
            {
                // Only an "OK" result stops the poll; DownAddr goes to ChooseServerItem, then the
                // server list request is chained.
                Check_NetworkSituation = false;
                ChooseServerItem.SetGameServerDefaultSelectOptions((string)Result["DownAddr"]);

                StartCoroutine(GetServerListInfo());
            }
            else if (MyExceptionManager.instance != null)
            {
                LogUtil.SendLogToServer(string.Format("Msg : {0}, URL : {1}, Result:{2}, ResultCode : {3}", DogsGameDefines.GET_GAME_DEFAULT_SERVER_INDEX_FAIL, DogsGameDefines.REQUEST_GAME_UPDATE_URL(), Response, ResultCode));
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GET_GAME_DEFAULT_SERVER_INDEX_FAIL);
            }
        }
        else if (MyExceptionManager.instance != null)
        {
            LogUtil.SendLogToServer(string.Format("Msg : {0}, URL : {1}, Error : {2}", DogsGameDefines.GET_GAME_DEFAULT_SERVER_INDEX_FAIL, DogsGameDefines.REQUEST_GAME_UPDATE_URL(), www.error));
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GET_GAME_DEFAULT_SERVER_INDEX_FAIL);
        }
    }


    /// <summary>
    /// 获得战斗服务器IP地址
    /// </summary>
    /// <returns></returns>
    IEnumerator GetServerListInfo()
    {
        //远程访问登陆服务器列表
        WWWForm form = new WWWForm();
        // The list request posts the platform type string and a fixed client version of "1.0.2".
        form.AddField("CntType", GAME_APPLY_NEW_LAP_TYPE);
        form.AddField("CntVersion", "1.0.2");

        WWW www = new WWW(DogsGameDefines.GAME_LOGIN_SERVER_LIST(), form);
        // Cleared before the yield so a poll during the request cannot start another list fetch.
        Check_NetworkIP = false;
        yield return www;

        // null means download was okay, otherwise it's an error
        if (www.error == null)
        {
            Debuger.Log("GetCurServerList : " + www.text);
            //返回0表示客户端需要强制版本更新,详细看登陆表Cnt_newVersionInfo
            if (www.text == "0")
            {
                LogUtil.SendLogToServer(string.Format("获取服务器信息失败, URL : {0}, CntType : {1}", DogsGameDefines.GAME_LOGIN_SERVER_LIST(), GAME_APPLY_NEW_LAP_TYPE));

                // State 2 makes later ConnectAgent calls show the wrong-version window; the poll
                // is not re-armed and Check_NetworkIP stays false, so no retry follows.
                GetNewServerIP = 2;//Web服务器得到的版本信息，与游戏内部版本信息不符，要求强制版本更新

                MyRequestChecker.OnAnswer(false, null);

                if (UILogin.instance != null)
                {
                    UILogin.instance.OpenCloseReturnInfoWindow(true, false, DogsGameDefines.NETWORK_RETURN_WRONG_VERSION);
                }
            }
            else//获得服务器地址成功
            {
                // The unescaped body goes both to the request checker and to ChooseServerItem,
                // which picks the newest server.
                MyRequestChecker.OnAnswer(true, WWW.UnEscapeURL(www.text));
                //得到最新服务器IP 和 Port
                ChooseServerItem.SetNewerstServer(WWW.UnEscapeURL(www.text));

                if (ChooseServerItem.CurChooseServerItem != null)
                {
                    if (UILogin.instance != null)
                    {
                        UILogin.instance.SetServerChoice(ChooseServerItem.CurChooseServerItem);
                    }
                }

                // Rebuilds the password URL from whatever address LAST_GAME_NETWORK_IP holds once
                // the list has been applied.
                ServerAddAdptionSetting(DogsGameDefines.LAST_GAME_NETWORK_IP);
                // State 3 lets Update's AutoLink connect and lets FindMyPassWord send requests.
                GetNewServerIP = 3;
            }
        }
        else
        {
            // On a transport error all three guards are restored, so the poll retries about a
            // second later and goes through GetSeverIP_Port again.
            Check_NetworkIP = true;
            Check_NetworkSituation = true;
            GetNewServerIP = 1;//正在获得服务器IP
            MyRequestChecker.OnAnswer(false, null);

            LogUtil.SendLogToServer(string.Format("获取服务器信息失败, URL : {0}, Error : {1}", DogsGameDefines.GAME_LOGIN_SERVER_LIST(), www.error));
        }
    }

    void GetGameNotice()
    {
        if (Check_GameNotice)
        {
            // Runs only while Check_GameNotice is set, which NetworkSituationInit does when the
            // scene is not "LoadingLevel".
            StartCoroutine(GetCurGameNotice());
        }
    }

    IEnumerator GetCurGameNotice()
    {
        WWWForm form = new WWWForm();
        // The SvrIP and SvrPort fields carry the platform type string and the language code.
        form.AddField("SvrIP", GamePhoneType);
        form.AddField("SvrPort", GameLanguage);
        WWW www = new WWW(DogsGameDefines.GAME_BROAD_PATH(), form);
        // Cleared before the request, so the notice is asked for once; a successful but empty
        // reply leaves it off.
        Check_GameNotice = false;
        yield return www;
        if (www.error == null && www.text != null)
        {
            if (www.text.Length > 0)
            {
                if (UILogin.instance != null)
                {
                    UILogin.instance.SetBroadContent(www.text);
                }
            }
        }
        else
        {
            // A failure re-arms the poll and the help guard, but Check_GameNotice stays false, so
            // the notice is not requested again.
            Check_GameHelp = true;
            Check_NetworkSituation = true;
        }
    }

    /// <summary>
    /// Public and guarded by Check_GameHelp, so a tap while a help request is in flight is ignored.
    /// </summary>
    public void GetGameHelp()
    {
        if (Check_GameHelp)
        {
            StartCoroutine(GetCurGameHelp());
        }
    }

    IEnumerator GetCurGameHelp()
    {
        WWWForm form = new WWWForm();
        form.AddField("SvrIP", GamePhoneType);
        form.AddField("SvrPort", GameLanguage);
        WWW www = new WWW(DogsGameDefines.GAME_HELP_ADDR_PROT_URL(), form);
        Check_GameHelp = false;
        yield return www;
        if (www.error == null && www.text != null)
        {
            if (www.text.Length > 0 )
            {
                if (UIGameSupport.instance != null)
                {
                    UIGameSupport.instance.HelpShow(www.text);
                }
            }
        }

        // The guard is restored and the house waiting panel closed whether or not the request
        // succeeded.
        Check_GameHelp = true;
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false, false);
        }
    }
    #region 找回密码
    /// <summary>
    /// Needs no password request in flight and state 3, the state in which the password URL has
    /// been built from the chosen server.
    /// </summary>
    public void FindMyPassWord(string acc)
    {
        if (FindPassWord)
        {
            if (GetNewServerIP == 3)
            {
                StartCoroutine(GetCurPassworde(acc));
                if (MyExceptionManager.instance != null)
                {
                    // Opens the waiting overlay, which the coroutine closes when the reply comes.
                    MyExceptionManager.instance.OPCloseConectingWaiting(true);
                }
            }
            else
            {
                if (UILogin.instance != null)
                {
                    UILogin.instance.OpenCloseReturnInfoWindow(true, false, DogsGameDefines.LOGIN_CHECK_NETWORK_LINK);
                }
            }
        }
    }
    IEnumerator GetCurPassworde(string acc)
    {
        WWWForm form = new WWWForm();
        form.AddField("Account", acc);
        WWW www = new WWW(DogsGameDefines.LAST_GAME_FINDPASSWORD_PATH, form);
        // Cleared before the yield so repeated taps cannot send parallel requests.
        FindPassWord = false;
        yield return www;
        if (www.error == null && www.text != null)
        {
            if (www.text.Length > 0)
            {
                if (UILogin.instance != null)
                {
                    // A body of exactly "1" means success; any other text is unescaped and turned
                    // into a message through ServerLanguageInfoConfig.
                    if (www.text == "1")
                    {

                        MyExceptionManager.instance.ExceptWindowShow(DogsGameDefines.FindPWSucessText);
                        MyExceptionManager.instance.OPCloseConectingWaiting(false);
                        if (UILogin.instance != null)
                        {
                            UILogin.instance.ReponseServer_FindMyPassword();
                        }
                    }
                    else
                    {
                        MyExceptionManager.instance.ShowOneMessageToScreen(ServerLanguageInfoConfig.GetWebErrParseText(WWW.UnEscapeURL(www.text)));
                        MyExceptionManager.instance.OPCloseConectingWaiting(false);
                    }
                }
            }

            // Any successful reply, empty or not, allows a new request.
            FindPassWord = true;
        }
        else
        {
            // A transport error also re-arms the network poll and closes the waiting overlay.
            FindPassWord = true;
            Check_NetworkSituation = true;
            MyExceptionManager.instance.OPCloseConectingWaiting(false);
        }
    }
    #endregion
    #region 中断状态处理


    /// <summary>
    /// The three NI methods all set StartNIState to true and differ only in StartCheckNI; checking
    /// is off after start-up until BeginStartCheckNI is called.
    /// </summary>
    public void StartCheckNIInit()
    {
        StartCheckNI = false;
        netbase.StartNIState = true;
    }

    public void BeginStartCheckNI()
    {
        StartCheckNI = true;
        netbase.StartNIState = true;
    }

    public void EndStartCheckNI()
    {
        StartCheckNI = false;
        netbase.StartNIState = true;
    }

    /// <summary>
    /// 检查网络中断 开始恢复网络
    /// </summary>
    public void CheckNIForStartUpdate()
    {
        // When checking is on and NetBase has cleared StartNIState, the game main is told to wait
        // and then restart, once, since checking is switched off afterwards.
        if (StartCheckNI == true)
        {
            if (netbase.StartNIState == false)
            {
                newGameMain.instance.NetworkInterruptForWaite();
                newGameMain.instance.NetworkInterruptForReStart();
                StartCheckNI = false;
            }
        }
    }

    #endregion




    #region 注册返回信息

    /// <summary>
    /// 返回注册信息
    /// </summary>
    /// <param name="issuccee"></param>
    /// <param name="returnInfo"></param>
    public void ReturnInformation(bool issuccee, string returnInfo)
    {
        //关闭返回等待界面
        if (MyExceptionManager.instance != null)
        {
            // The waiting overlay is closed before the login UI shows the result.
            MyExceptionManager.instance.OPCloseConectingWaiting(false);
        }

        //打开创建成功界面
        if (UILogin.instance != null)
        {
            UILogin.instance.ReturnInformation(issuccee, returnInfo);
        }
    }

    /// <summary>
    /// Closes the waiting overlay, then passes the server's error text to the login UI.
    /// </summary>
    public void CreateRoleFail(string ErrorMsg)
    {
        if (MyExceptionManager.instance != null)
        {
            MyExceptionManager.instance.OPCloseConectingWaiting(false);
        }

        if (UILogin.instance != null)
        {
            UILogin.instance.CreateRoleFail(ErrorMsg);
        }
    }
    #endregion

    public void BuyDogFail(string ErrorMsg)
    {
        if (UIKennel.instance != null)
        {
            UIKennel.instance.BuyDogFail(ErrorMsg);
        }
    }

    public void GetOnlinePlayerList()
    {
        // Asks NetBase for the online player list with both arguments set to 0.
        netbase.GetOnlinePlayerList(0, 0);
    }

    public void GetOnlineNonfriendsList(int id, byte flag)
    {
        netbase.GetOnlineNonfriendsList(id, flag);
    }

    /// <summary>
    /// Tears down the socket wrapper and then the GameObject; Unity's overloaded null check then
    /// treats the destroyed component as null, so the instance getter searches again.
    /// </summary>
    public void DestoryForReStartGame()
    {
        netbase.Destroy();
        DestroyImmediate(gameObject.transform.gameObject);
    }

    /// <summary>
    /// Destroys the current NetBase and runs Start again; fields that Init and NetworkSituationInit
    /// do not reset keep their values.
    /// </summary>
    public void ReStartGame()
    {
        netbase.Destroy();
        netbase = new NetBase();
        Start();
    }
}
