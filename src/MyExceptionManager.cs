using UnityEngine;

/// <summary>
/// The common UI kept across scenes: the toast ("MessageText"), the connecting overlay
/// ("ConectingWaiting", with its background "ConectingBackground") and the error window
/// ("ExceptWindow" with "ExceptText" and "ExceptOkBtn"). It also times out the waiting request.
/// </summary>
public class MyExceptionManager : MonoBehaviour
{
	public const float MessageShowSeconds = 2f;

	public static MyExceptionManager instance;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		UIButton ok = HelperTool.GetOrAddComponent<UIButton>(transform.Find("ExceptWindow/ExceptOkBtn").gameObject);
		ok.scriptWithMethodToInvoke = this;
		ok.methodToInvoke = "CloseExceptWindow";
		OPCloseConectingWaiting(false);
		CloseExceptWindow();
	}

	void Update()
	{
		MyRequestChecker.CheckTimeOut();
	}

	SpriteText Text(string path)
	{
		return HelperTool.GetOrAddComponent<SpriteText>(transform.Find(path).gameObject);
	}

	/// <summary>
	/// Shows the message for a moment.
	/// </summary>
	public void ShowOneMessageToScreen(string message)
	{
		Text("MessageText").Text = message;
		CancelInvoke("HideMessage");
		Invoke("HideMessage", MessageShowSeconds);
	}

	/// <summary>
	/// Shows the award of num of this item (gold, diamonds or goods) for a moment.
	/// </summary>
	public void ShowAwardNote(int itemid, int num)
	{
		ShowOneMessageToScreen(DataAnalysis.GetAwrardNote(itemid, num));
	}

	void HideMessage()
	{
		Text("MessageText").Text = string.Empty;
	}

	public void OPCloseConectingWaiting(bool show, bool withBackground = false)
	{
		transform.Find("ConectingWaiting").gameObject.SetActive(show);
		transform.Find("ConectingBackground").gameObject.SetActive(show && withBackground);
	}

	/// <summary>
	/// Shows the message in the error window, which stays until its button is pressed.
	/// </summary>
	public void ExceptWindowShow(string message)
	{
		Text("ExceptWindow/ExceptText").Text = message;
		transform.Find("ExceptWindow").gameObject.SetActive(true);
	}

	void CloseExceptWindow()
	{
		transform.Find("ExceptWindow").gameObject.SetActive(false);
	}

	/// <summary>
	/// Whether the player holds num of the money (0 diamonds, else gold); if not, says so.
	/// </summary>
	public bool CheckAccountNum(int moneyType, int num)
	{
		bool enough = moneyType == 0 ? GameData.instance.AccountInfo.Cash >= num : GameData.instance.RoleInfo.Gold >= num;
		if (!enough)
		{
			ShowOneMessageToScreen(moneyType == 0 ? DogsGameDefines.HAVENOT_ENOUGH_JEWEL : DogsGameDefines.HAVENOT_ENOUGH_GOLD);
		}
		return enough;
	}

	public bool HasToolInPackage(SpecialTool tool)
	{
		foreach (protocol.PtCntUserGoodsInfo goods in GameData.instance.RoleInfo.GoodsBag)
		{
			if (goods.GoodsID == (int)tool && goods.Num > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Buying this much gold: whether the diamonds its gold-mall price asks are held.
	/// </summary>
	public bool CheckBuyGoldAcount(int goldNum)
	{
		MallGoldInfoConfig.MallGoldInfo info = MallGoldInfoConfig.MallGoldInfoList.Find(g => g.GoldNum == goldNum);
		return info != null && CheckAccountNum(0, info.GoldPrice);
	}

	/// <summary>
	/// Buying one of the goods at its mall price: diamonds when it has a diamond price, else gold
	/// (a member pays the discounted gold price).
	/// </summary>
	public bool CheckRoleAccount(int goodsId)
	{
		protocol.PtCntGoodsMallInfo mall;
		if (!GameData.instance.MallInfoList.TryGetValue(goodsId, out mall))
		{
			return false;
		}
		return CheckPrice(mall.CurrCashPrice, GameData.instance.CheckUserMember() ? (int)(mall.CurrGoldPrice * DogsGameDefines.MEMBERSHIP_LEVEL_DISCOUNT) : mall.CurrGoldPrice);
	}

	public bool CheckPatternAcc(int patternId)
	{
		protocol.PtCntPatternMallInfo mall;
		return GameData.instance.PatternMallList.TryGetValue(patternId, out mall) && CheckPrice(mall.CurrCashPrice, mall.CurrGoldPrice);
	}

	bool CheckPrice(int cash, int gold)
	{
		return cash > 0 ? CheckAccountNum(0, cash) : CheckAccountNum(1, gold);
	}

	/// <summary>
	/// Asks to confirm the tattoo: its price, or taking the tattoo off when no pattern is chosen.
	/// </summary>
	public void NoteAccountBuyPattern(int patternId, UINoteWindow.UINoteDelegate comfirm, UINoteWindow.UINoteDelegate cancel)
	{
		protocol.PtCntPatternMallInfo mall;
		UINoteWindow note = new UINoteWindow();
		note.note1 = !GameData.instance.PatternMallList.TryGetValue(patternId, out mall) ? DogsGameDefines.NoTattoo_Btn_Show_Text
			: DogsGameDefines.BuyShowText + " " + (mall.CurrCashPrice > 0 ? mall.CurrCashPrice + DogsGameDefines.DiamondName : mall.CurrGoldPrice + DogsGameDefines.GoldName);
		note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
		note.UINoteWindowComFirmDele = comfirm;
		note.UINoteWindowCancelDele = cancel;
		UINoteWindow.instance.AddOneShowToNoteList(note);
	}

	/// <summary>
	/// Removes the common UI before the game restarts from its first scene.
	/// </summary>
	public void DelCommonUI()
	{
		instance = null;
		Destroy(gameObject);
	}
}
