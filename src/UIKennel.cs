using UnityEngine;

/// <summary>
/// The kennel screen: the player pages through the dog mall, the dog on show standing in the
/// scene, names it and picks its gender; a player without a role names the role too and gets the
/// dog with it, others buy it with gold or diamonds, or unlock it. Its controls are children found
/// by name: "DogNameText", "DogPriceText", "DogPrevBtn", "DogNextBtn", "NickNameField",
/// "GenderBtn" (state 0 male, 1 female), "RoleNameField" and "CreateRoleBtn" (shown only without a
/// role), "BuyGoldBtn", "BuyCashBtn" and "UnlockBtn" (shown only with one).
/// </summary>
public class UIKennel : MonoBehaviour
{
	public static UIKennel instance;

	int dogIndex;
	int shownDogItemId;

	void Awake()
	{
		instance = this;
		Button("DogPrevBtn", "PrevDog");
		Button("DogNextBtn", "NextDog");
		Button("CreateRoleBtn", "CreateRole");
		Button("BuyGoldBtn", "BuyDogWithGold");
		Button("BuyCashBtn", "BuyDogWithCash");
		Button("UnlockBtn", "UnlockDog");
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Start()
	{
		bool hasRole = HasRole;
		Control<UITextField>("RoleNameField").Hide(hasRole);
		Control<UIButton>("CreateRoleBtn").Hide(hasRole);
		foreach (string name in new[] { "BuyGoldBtn", "BuyCashBtn", "UnlockBtn" })
		{
			Control<UIButton>(name).Hide(!hasRole);
		}
		ShowDog();
	}

	/// <summary>
	/// The dog mall may arrive after the screen opens.
	/// </summary>
	void Update()
	{
		if (shownDogItemId == 0 && GameData.instance.DogMallList.Count > 0)
		{
			ShowDog();
		}
	}

	static bool HasRole
	{
		get { return GameData.instance.RoleInfo.UserID > 0; }
	}

	T Control<T>(string childName) where T : Component
	{
		return HelperTool.GetOrAddComponent<T>(HelperTool.FindChildGameObject(gameObject, childName));
	}

	void Button(string childName, string method)
	{
		UIButton btn = Control<UIButton>(childName);
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = method;
	}

	protocol.PtCntDogMallInfo CurMallDog
	{
		get { return GameData.instance.DogMallList.Count == 0 ? null : GameData.instance.DogMallList[dogIndex]; }
	}

	/// <summary>
	/// Shows the mall dog at dogIndex: its texts, and its model in place of the one shown before.
	/// </summary>
	void ShowDog()
	{
		protocol.PtCntDogMallInfo dog = CurMallDog;
		if (dog == null)
		{
			return;
		}
		Control<SpriteText>("DogNameText").Text = DogsShowInfo.GetDogsBreed(dog.DogItemID);
		Control<SpriteText>("DogPriceText").Text = dog.CurrGoldPrice + DogsGameDefines.GoldName + " / " + dog.CurrCashPrice + DogsGameDefines.DiamondName;
		Control<UIButton>("UnlockBtn").Hide(!HasRole || IsUnlocked(dog.DogItemID));
		if (shownDogItemId != dog.DogItemID)
		{
			int userId = GameData.instance.RoleInfo.UserID;
			newGameMain.instance.RemoveDogInScene(0, userId);
			newGameMain.instance.AddDogInScene(dog.DogItemID, 0, userId);
			newGameMain.instance.SetSelectPet(0, userId);
			shownDogItemId = dog.DogItemID;
		}
	}

	static bool IsUnlocked(int dogItemId)
	{
		return System.Array.IndexOf(GameData.instance.UnLockDogs.Split(',', '|', ';'), dogItemId.ToString()) >= 0;
	}

	void PrevDog()
	{
		int count = GameData.instance.DogMallList.Count;
		dogIndex = count == 0 ? 0 : (dogIndex + count - 1) % count;
		ShowDog();
	}

	void NextDog()
	{
		int count = GameData.instance.DogMallList.Count;
		dogIndex = count == 0 ? 0 : (dogIndex + 1) % count;
		ShowDog();
	}

	byte DogGender
	{
		get { return (byte)(Control<UIStateToggleBtn>("GenderBtn").StateNum == 0 ? 1 : 2); }
	}

	/// <summary>
	/// The typed nickname, or the breed's name when none is typed.
	/// </summary>
	string DogNickName
	{
		get
		{
			string nick = DataAnalysis.CheckSpechars(Control<UITextField>("NickNameField").Text).Trim();
			return nick.Length > 0 ? nick : DogsShowInfo.GetDogsBreed(CurMallDog.DogItemID);
		}
	}

	/// <summary>
	/// Creates the role with the typed name and the dog on show.
	/// </summary>
	void CreateRole()
	{
		string roleName = DataAnalysis.CheckSpechars(Control<UITextField>("RoleNameField").Text).Trim();
		if (CurMallDog == null || roleName.Length == 0)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.InputCannotBeEmpty);
			return;
		}
		NetControl.instance.netbase.CreateUserRole(roleName, 1, string.Empty, DataAnalysis.GetGameTime().ToString("yyyy-MM-dd"),
			roleName, 0, (short)CurMallDog.DogItemID, DogNickName, DogGender);
	}

	void BuyDog(protocol.EnumMoneyType money)
	{
		if (CurMallDog != null)
		{
			NetControl.instance.netbase.BuyDog(CurMallDog.DogItemID, DogNickName, DogGender, money);
		}
	}

	void BuyDogWithGold()
	{
		BuyDog(protocol.EnumMoneyType.EMT_Gold);
	}

	void BuyDogWithCash()
	{
		BuyDog(protocol.EnumMoneyType.EMT_Cash);
	}

	void UnlockDog()
	{
		if (CurMallDog != null)
		{
			NetControl.instance.netbase.UnlockBuyDogs(CurMallDog.DogItemID);
		}
	}

	#region called by the network

	public void OPCloseConectingWaiting(bool show = false, bool withBackground = false)
	{
		MyExceptionManager.instance.OPCloseConectingWaiting(show, withBackground);
	}

	public void BuyDogFail(string text)
	{
		MyExceptionManager.instance.ShowOneMessageToScreen(text);
	}

	/// <summary>
	/// The dog is the player's: the game goes on in the house.
	/// </summary>
	public void BuyDogSuccee(int userDogId, string getTime, byte state)
	{
		OPCloseConectingWaiting(false, false);
		GameData.instance.choosedog = false;
		LoadingLevelControl.instance.StartToLoading();
		newGameMain.instance.ChangeGameScene(newGameMain.GameScene._GAMEHOUSE);
	}

	public void AfterRuqeustUnlockDogSuccess()
	{
		ShowDog();
	}

	/// <summary>
	/// Diamonds were bought: the prices are shown again.
	/// </summary>
	public void EmptyAccountBuyDiamondFun()
	{
		ShowDog();
	}

	#endregion called by the network
}
