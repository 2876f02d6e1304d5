using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The GameStart screen. Its controls are children found by name: "ServerText" and "ServerBtn"
/// (the chosen server, the server list), "GuestLoginBtn", "RegisterBtn", "FindPasswordBtn",
/// "NoticeBtn"; the panels "RegisterPanel" ("AccountField", "PasswordField", "InviteCodeField",
/// "RegisterOkBtn", "RegisterCancelBtn"), "FindPasswordPanel" ("FindAccountField", "FindOkBtn",
/// "FindCancelBtn"), "NoticePanel" ("NoticeText", "NoticeCloseBtn"), "ReturnInfoWindow"
/// ("ReturnInfoText", "ReturnInfoOkBtn") and "UpdateWindow" ("UpdateText", no button: a forced
/// update ends the way in).
/// A login is watched: each message of it restarts the timer, and LogInTimeOut seconds without
/// one, or an enter-game end before its EnterGameMessages counted messages, is a login error.
/// </summary>
public class UILogin : MonoBehaviour
{
	public const float LogInTimeOut = 20f;
	/// <summary>The enter-game messages that must come before its end: the role and the dogs.</summary>
	public const int EnterGameMessages = 2;

	public static UILogin instance;

	bool logInTiming;
	float lastLogInMessage;
	int messageCount;

	void Awake()
	{
		instance = this;
		Button("ServerBtn", "ChooseServer");
		Button("GuestLoginBtn", "GuestLogin");
		Button("RegisterBtn", "OpenRegister");
		Button("RegisterOkBtn", "Register");
		Button("RegisterCancelBtn", "CloseRegister");
		Button("FindPasswordBtn", "OpenFindPassword");
		Button("FindOkBtn", "FindPassword");
		Button("FindCancelBtn", "ReponseServer_FindMyPassword");
		Button("NoticeBtn", "OpenNotice");
		Button("NoticeCloseBtn", "CloseNotice");
		Button("ReturnInfoOkBtn", "CloseReturnInfoWindow");
		foreach (string panel in new[] { "RegisterPanel", "FindPasswordPanel", "NoticePanel", "ReturnInfoWindow", "UpdateWindow" })
		{
			Child(panel).SetActive(false);
		}
		if (ChooseServerItem.CurChooseServerItem != null)
		{
			SetServerChoice(ChooseServerItem.CurChooseServerItem);
		}
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Update()
	{
		if (logInTiming && Time.realtimeSinceStartup - lastLogInMessage > LogInTimeOut)
		{
			LoginError();
		}
	}

	GameObject Child(string childName)
	{
		return HelperTool.FindChildGameObject(gameObject, childName);
	}

	T Control<T>(string childName) where T : Component
	{
		return HelperTool.GetOrAddComponent<T>(Child(childName));
	}

	void Button(string childName, string method)
	{
		UIButton btn = Control<UIButton>(childName);
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = method;
	}

	static NetBase Net
	{
		get { return NetControl.instance.netbase; }
	}

	void Connect(byte connectFor)
	{
		messageCount = 0;
		Net.m_NetConnectFor = connectFor;
		MyExceptionManager.instance.OPCloseConectingWaiting(true);
		NetControl.instance.ConnectAgent();
	}

	#region buttons

	/// <summary>
	/// Logs in as a guest, known to the server by this device's code.
	/// </summary>
	void GuestLogin()
	{
		DogsGameDefines.loginMode = DogsGameDefines.LoginMode.游客模式;
		Net.SetANMac_Code(DogsGameDefines.CurMac_Code);
		GameData.instance.isguest_login = true;
		GameData.instance.m_Maccode = DogsGameDefines.CurMac_Code;
		Connect(0);
	}

	void OpenRegister()
	{
		Child("RegisterPanel").SetActive(true);
	}

	void CloseRegister()
	{
		Child("RegisterPanel").SetActive(false);
	}

	/// <summary>
	/// Registers the account typed in: the connection made for it sends the registration.
	/// </summary>
	void Register()
	{
		string account = Control<UITextField>("AccountField").Text.Trim();
		string password = Control<UITextField>("PasswordField").Text;
		if (account.Length == 0 || password.Length == 0)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.InputCannotBeEmpty);
			return;
		}
		Net.SetUserAccount(account, password, Control<UITextField>("InviteCodeField").Text.Trim());
		Connect(1);
	}

	void OpenFindPassword()
	{
		Child("FindPasswordPanel").SetActive(true);
	}

	void FindPassword()
	{
		string account = Control<UITextField>("FindAccountField").Text.Trim();
		if (account.Length == 0)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.InputCannotBeEmpty);
			return;
		}
		NetControl.instance.FindMyPassWord(account);
	}

	void OpenNotice()
	{
		Child("NoticePanel").SetActive(true);
	}

	void CloseNotice()
	{
		Child("NoticePanel").SetActive(false);
	}

	/// <summary>
	/// Asks the web server for the server list, then shows it to choose from.
	/// </summary>
	void ChooseServer()
	{
		MyRequestChecker.AddOneRequest(RequestServerList);
	}

	IEnumerable<bool> RequestServerList(MyRequestChecker checker)
	{
		NetControl.instance.GetServerList();
		yield return false;
		if (checker.IsSucess && UIChooseServer.instance != null)
		{
			UIChooseServer.instance.Show(checker.ReData);
		}
	}

	void CloseReturnInfoWindow()
	{
		OpenCloseReturnInfoWindow(false, false, string.Empty);
	}

	#endregion buttons

	#region called by the network

	/// <summary>
	/// Opens or closes the message window; unless waiting, the connecting overlay closes.
	/// </summary>
	public void OpenCloseReturnInfoWindow(bool open, bool waiting, string text)
	{
		Control<SpriteText>("ReturnInfoText").Text = text;
		Child("ReturnInfoWindow").SetActive(open);
		MyExceptionManager.instance.OPCloseConectingWaiting(waiting);
	}

	/// <summary>
	/// Names the chosen server and points the login (and the password recovery) at it.
	/// </summary>
	public void SetServerChoice(ChooseServerItem item)
	{
		ChooseServerItem.CurChooseServerItem = item;
		NetControl.instance.SetIPPath(item.IP, item.Port);
		Control<SpriteText>("ServerText").Text = item.Server;
	}

	/// <summary>
	/// The notice opens as it arrives.
	/// </summary>
	public void SetBroadContent(string text)
	{
		Control<SpriteText>("NoticeText").Text = text;
		OpenNotice();
	}

	public void ReponseServer_FindMyPassword()
	{
		Child("FindPasswordPanel").SetActive(false);
	}

	public void ReturnInformation(bool ok, string text)
	{
		OpenCloseReturnInfoWindow(true, false, text);
	}

	/// <summary>
	/// The registration was refused; the panel stays for another try.
	/// </summary>
	public void CreateRoleFail(string text)
	{
		OpenCloseReturnInfoWindow(true, false, text);
	}

	/// <summary>
	/// The account exists; the next connection logs in again.
	/// </summary>
	public void RegisterSucessUpdate()
	{
		Net.m_NetConnectFor = 0;
		CloseRegister();
	}

	public void UpdateVersion(string version)
	{
		MyExceptionManager.instance.OPCloseConectingWaiting(false);
		Control<SpriteText>("UpdateText").Text = DogsGameDefines.NETWORK_RETURN_WRONG_VERSION + " (" + version + ")";
		Child("UpdateWindow").SetActive(true);
	}

	/// <summary>
	/// The login is accepted: the game data comes next, watched by the login timer.
	/// </summary>
	public void LoginSucessUpdate(bool isGuest)
	{
		GameData.instance.isguest_login = isGuest;
		StartLogInTimer();
	}

	public void LoginFailUpdate()
	{
		logInTiming = false;
		MyExceptionManager.instance.OPCloseConectingWaiting(false);
	}

	public void StartLogInTimer()
	{
		logInTiming = true;
		ResetLogInTime();
	}

	public void ResetLogInTime()
	{
		lastLogInMessage = Time.realtimeSinceStartup;
	}

	public void IncreaseMessageCount()
	{
		messageCount++;
	}

	/// <summary>
	/// At the end of the enter-game messages: whether all that must come before it came.
	/// </summary>
	public bool ReceiveMessage()
	{
		logInTiming = false;
		return messageCount >= EnterGameMessages;
	}

	/// <summary>
	/// The way into the game broke off: the player is told and may log in again.
	/// </summary>
	public void LoginError()
	{
		logInTiming = false;
		messageCount = 0;
		OpenCloseReturnInfoWindow(true, false, DogsGameDefines.NETWORK_INTERRUPT_RELOGIN);
	}

	#endregion called by the network
}
