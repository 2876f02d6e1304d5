using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using protocol;
using UnityEngine;

/// <summary>
/// The house screen's own part: its state, its widgets (children of this object, found by name),
/// the HUD (role name, level, gold, diamonds), the shop tabs and the helpers the other parts call.
/// </summary>
public partial class UIHouse : UIBase
{
	public enum SHOW_STATE { Empty_State = 0, Clothes_State = 1, Message_State, DogTattoo_State, DiamondShop_State, Care_State, Task_State = 11 }
	enum MESSAGE_STATE { Empty = 0, Event = 1, Mate = 2, Message = 3, Record = 4, Consume = 5, Steal = 6 }
	enum MESSAGE_TYPE { RECORD = 4, CONSUME = 5 }
	enum SHOP_STATE { Empty_State, Care_State, Cloth_State, Furni_State, Diamond_State }
	enum SHOP_CARE_STATE { Empty_State, ShopCareFood_State, ShopCareClean_State, ShopCareMedical_State, ShopCareToy_State, ShopCareOther_State, ShopCareChest_State }
	enum SHOP_CLOTH_STATE { Empty_State }
	enum SHOP_FURNI_STATE { Empty_State }
	enum SHOP_DIAMOND_STATE { Empty_State, ShopDiamondDiamond_State, ShopDiamondGold_State, ShopDiamondGiftPack_State, ShopDiamondRight_State, ShopDiamodMine_State }
	public enum UI_TASK_STATE { Empty_State = 0, TaskList_State = 1, TaskDetail_State = 2, TaskFinish_State = 3 }

	class ColorPaletteBorder
	{
		public int left, right, min, max, top, down, len;
		public bool direct;
		public UISlider colorpalette;

		public ColorPaletteBorder(int left, int right, int min, int max, int top, int down, bool direct, UISlider colorpalette)
		{
			this.left = left; this.right = right; this.min = min; this.max = max; this.top = top; this.down = down;
			this.direct = direct; this.colorpalette = colorpalette;
			len = Math.Max(1, max - min);
		}
	}

	class TaskInterInfo
	{
		public string taskname, taskdesc, taskconddesc, taskpreformance;
		public bool isFinished, isAwardTaken;
		public int FinishableCash;
	}

	class BuyInfo
	{
		public int id = -1, mallid, num = 1, itemcost;
		public EnumMoneyType moneytype = EnumMoneyType.EMT_Gold;
	}

	public static UIHouse instance;
	public static SHOW_STATE cur_showstate;
	string cur_showname = string.Empty;
	GameObject go;

	// Messages
	UIPanelObj MessageDetailWindow;
	UIScrollList MessageScrollList;
	UnityEngine.Object Message_BG_L1, FriendRequest, ReturnVisit;
	Texture2D Default_Boy_Image, Default_Girl_Iamge;
	Dictionary<int, UIListItemContainer> MessageList, EventList, RecordList, ConsumeList, MateList, StoleList;
	bool[] MessageFlag;
	MESSAGE_STATE message_state;
	int message_index, event_index, record_index, consume_index, mate_index, stole_index;
	Stack<int> addevent_page, addconsume_page, addmate_page, addstole_page;
	int addevent_page_count, addconsume_page_count, addmate_page_count, addsteal_page_count;
	bool addevent_color;
	int message_photo_apply_id, MessageTbInitCount;
	UIRadioBtn event_rb, consume_rb, mate_rb;

	// Shops
	List<DiamondInfoConfig.DiamondInfo> DiamondInfoList = new List<DiamondInfoConfig.DiamondInfo>();
	UnityEngine.Object Diamond_Item, Gold_Item, empty_item;
	UIListItemContainer shop_mover;
	UIScrollList shopitem_list;
	SHOP_STATE shop_state;
	SHOP_DIAMOND_STATE shopdiamond_state;
	string shopshowname = string.Empty;
	int[] shopdiamond_isload = new int[10], shopcare_isload = new int[10], shopcare_pageindex = new int[10], shopcare_PageNum = new int[10], shopfurni_isload = new int[10], shopcloth_isload = new int[10];
	List<List<UIListItemContainer>> shopdiamond_list = new List<List<UIListItemContainer>>(), shopcare_list = new List<List<UIListItemContainer>>(), shopfurni_list = new List<List<UIListItemContainer>>(), shopcloth_list = new List<List<UIListItemContainer>>();
	GameObject ShopPointerBtnS;
	UIPanelObj ShopWindow, CareShopWindow, ClothShopWindow, DiamondShopWindow, BuyItemComfirmWindow;
	UIPanel SpecialRightWidow;
	GameObject BuyItemBoxBg;
	SpriteText BuyItemNeedLevel, BuyItemName, BuyItemDetail, buy_num, buy_item_cost;
	UIStateToggleBtn buy_item_pay_way, map_btn;
	UIButton ShopBuyCrownSign;
	CountDownText NextBuyCrownText;
	bool IsBuyComFirmShowFlag;
	BuyInfo buyinfo = new BuyInfo();
	int query_id, gold_num;
	DiamondInfoConfig.DiamondInfo m_buyDimondProduct;
	string mCurrentProductID;
	GameObject newerTimedRechargeObj;
	SpriteText newerTimedRechargeTxt;
	UIRadioBtn freeDiamondRadioBtn, shopother_rb;
	static UnityAdsAgent unityAds;

	// Tattoo
	UIPanel TaTTooWindow;
	UISlider PatternSlider_X, PatternSlider_Y, PatternSlider_R, PatternSlider_G, PatternSlider_B;
	UnityEngine.Object PatternItem;
	List<UIListItemContainer> PatternItemList;
	bool PatternItemListFlag;
	GameObject PatternScrollList;
	UIScrollList good_list;
	UIPanelObj PlayerControlWindow;
	int mCurrentPatternID = -1;
	Material mPatternOldMaterial, patternMaterial;
	UIRadioBtn LastCheckIfRb;
	bool ColorPaletteInitFlag, cpb_btn_flag = true, SetPaletteFlag = true;
	List<ColorPaletteBorder> cpb_list;
	int cur_cpb_color;
	Camera EZGUI_Camera;

	// Tasks and daily reward
	public UI_TASK_STATE task_state;
	public bool TaskRecOnce;
	public int LastTaskID = -1;
	public UIButton OneTaskGetAwardBtn;
	UIPanelObj TaskDetailWindow;
	AnimParams taskdetail_bringforward, taskdetail_bringback;
	GameObject OneTaskDetailWindow, TaskProtectWindow, OneTaskAwardContainer;
	UIStateToggleBtn TaskAlert, Singletask;
	UIScrollList TaskDetailList;
	UIButton TaskDetailCloseBtn, TaskDetailReturnBtn, OneTaskUseCashBtn;
	SpriteText TaskNum, Taskcond, OneTaskName, OneTaskDesc, OneTaskCondDesc, OneTaskPreformance;
	SpriteText[] OneTaskAward;
	bool OneTaskWindowInitFlag;
	Dictionary<int, TaskInterInfo> TaskInterInfoList = new Dictionary<int, TaskInterInfo>();
	UnityEngine.Object TaskItemBox1, TaskItemBox2;
	int finishtaskid, task_pre_pristate, task_pre_secstate;
	UINoteWindow.UINoteDelegate ComfirmCostDiamondNoteAction;
	Component HasFriendApply_Window;
	List<string> randomid;
	bool ISdailyrewardshow, IsCollect;
	int finallyrandomid = -1, continuous_day;
	UIPanel login_reward_window, login_reward_scrollist_container;
	UIButton login_reward_collect, login_reward_check, login_reward_itembtn;
	UIScrollList login_reward_scrollist;
	UIListItemContainer login_reward_listcontainer;
	GameObject reward_gem, reward_gold, reward_cash;
	UnityEngine.Object dailyreward_roll;
	ArrayList DailyRewardRandomList, DailyRondomInfo;

	// Paid prompts, photo window
	int note_dogid, note_visiteusrid, note_visitedogid;
	bool mIsIntheDiscover, useMoneyDiscover;
	public UIButton PhotoBG;
	SpriteText hudName, hudLevel, hudGold, hudCash;
	UIStateToggleBtn[] mapRedPoints = new UIStateToggleBtn[2];

	T W<T>(string name, GameObject parent = null) where T : Component
	{
		return HelperTool.GetOrAddComponent<T>(HelperTool.FindChildGameObject(parent ?? gameObject, name));
	}

	UIButton Btn(string name, string method, GameObject parent = null)
	{
		UIButton b = W<UIButton>(name, parent);
		b.scriptWithMethodToInvoke = this;
		b.methodToInvoke = method;
		return b;
	}

	void Awake()
	{
		instance = this;
		cur_showstate = SHOW_STATE.Empty_State;
		ClearAllShopData();
		foreach (DiamondInfoConfig.DiamondInfo info in DiamondInfoConfig.DiamondInfoList.Values)
			DiamondInfoList.Add(info);
	}

	void Start()
	{
		hudName = W<SpriteText>("HUD/RoleName");
		hudLevel = W<SpriteText>("HUD/RoleLevel");
		hudGold = W<SpriteText>("HUD/RoleGold");
		hudCash = W<SpriteText>("HUD/RoleCash");
		Btn("HUD/DiamondShopBtn", "OpenDiamondShop");
		Btn("HUD/CareShopBtn", "Map_Care_Function");
		Btn("HUD/TattooBtn", "Fun_Map_Beauty");
		Btn("HUD/LogOutBtn", "LogOutClick");
		Btn("HUD/PhotoBtn", "TakePhotoClick");
		Btn("HUD/ActivityBtn", "OpenActivity");
		Btn("HUD/GiftBtn", "OpenGift");
		Btn("ActivityPack", "BuyNewTimedRecharge");
		Btn("HUD/DogsActionBtn", "OpenDogsAction");
		Btn("HUD/DogsAttributeBtn", "OpenDogsAttribute");
		Btn("HUD/NoteTextBtn", "OpenNoteText");
		Btn("HUD/GameHelpBtn", "OpenGameHelp");
		map_btn = W<UIStateToggleBtn>("MapBtn");
		mapRedPoints[0] = W<UIStateToggleBtn>("MapRedPoint");
		mapRedPoints[1] = W<UIStateToggleBtn>("ActionRedPoint");
		GameObject cam = GameObject.Find("EZGUI_Camera");
		if (cam != null) EZGUI_Camera = cam.camera;
		Default_Boy_Image = (Texture2D)Resources.Load("01_Arts/Default_Boy_Image", typeof(Texture2D));
		Default_Girl_Iamge = (Texture2D)Resources.Load("01_Arts/Default_Girl_Image", typeof(Texture2D));

		// Shops: the panels, the page list, the tile prefabs and the buy dialog.
		ShopWindow = FindPanel("Shop Window");
		CareShopWindow = FindPanel("CareShop Window");
		ClothShopWindow = FindPanel("ClothShop Window");
		DiamondShopWindow = FindPanel("DiamondShop Window");
		BuyItemComfirmWindow = FindPanel("BuyItemComfirm Window");
		SpecialRightWidow = FindPanel("SpecialRight Window").gameObject.GetComponent<UIPanel>();
		foreach (UIPanelObj p in new[] { ShopWindow, CareShopWindow, ClothShopWindow, DiamondShopWindow, BuyItemComfirmWindow })
			p.uiPanelBase.Dismiss();
		SpecialRightWidow.Dismiss();
		shopitem_list = W<UIScrollList>("ShopItem_List");
		ShopPointerBtnS = HelperTool.FindChildGameObject(gameObject, "ShopPointerBtnS");
		Diamond_Item = Resources.Load("New Prefab/diamond/Diamond_Item");
		Gold_Item = Resources.Load("New Prefab/diamond/Gold_Item");
		empty_item = Resources.Load("New Prefab/diamond/empty_item");
		shop_mover = HelperTool.GetOrAddComponent<UIListItemContainer>((GameObject)Resources.Load("New Prefab/diamond/shop_mover"));
		GameObject dialog = BuyItemComfirmWindow.gameObject;
		BuyItemBoxBg = HelperTool.FindChildGameObject(dialog, "BuyItemBoxBg");
		BuyItemNeedLevel = W<SpriteText>("BuyItemNeedLevel", dialog);
		BuyItemName = W<SpriteText>("BuyItemName", dialog);
		BuyItemDetail = W<SpriteText>("BuyItemDetail", dialog);
		buy_num = W<SpriteText>("BuyNum", dialog);
		buy_item_cost = W<SpriteText>("BuyItemCost", dialog);
		buy_item_pay_way = W<UIStateToggleBtn>("BuyItemPayWay", dialog);
		ShopBuyCrownSign = W<UIButton>("ShopBuyCrownSign", dialog);
		NextBuyCrownText = W<CountDownText>("NextBuyCrownText", dialog);
		foreach (string n in new[] { "AddBuyNum", "PlusBuyNum", "BackToShopBtn", "ComfitBuyBtn" })
			Btn(n, "ShopBuyGoods", dialog);
		freeDiamondRadioBtn = W<UIRadioBtn>("FreeDiamondRadioBtn");
		OpCloseFreeDiamondShop(false);

		// Tattoo, tasks and messages find the rest by their own names; the tattoo window waits where
		// its close puts it.
		W<UIPanel>("TaTToo Window").transform.localPosition = new Vector3(0f, 1000f, 0f);
		good_list = W<UIScrollList>("Goods_List");
		PatternScrollList = good_list.gameObject;
		PlayerControlWindow = FindPanel("PlayerControl Window");
		PlayerControlWindow.uiPanelBase.Dismiss();
		Btn("CommonReturnBtn", "CommonReturnClick").Hide(true);
		Btn("BottomLeftBtn", null);
		Btn("BottomRightBtn", null);
		ShowHideBottomFrameObj(false);
		foreach (string n in new[] { "TaskAlert", "Singletask/Taskcond", "TaskDetailProtectBG", "MessageItem_List" })
			HelperTool.FindChildGameObject(gameObject, n);
		// The task window holds its controls and starts as its close leaves it: dismissed, with no
		// return button and its detail out of sight.
		UIPanelObj taskDetail = FindPanel("TaskDetail Window");
		taskDetail.uiPanelBase.Dismiss();
		foreach (string n in new[] { "TaskDetailCloseBtn", "TaskNum", "OneTaskDetail Window/OneTaskGetAwardBtn" })
			HelperTool.FindChildGameObject(taskDetail.gameObject, n);
		HelperTool.FindChildGameObject(taskDetail.gameObject, "TaskDetailReturnBtn").transform.localScale = Vector3.zero;
		HelperTool.FindChildGameObject(taskDetail.gameObject, "OneTaskDetail Window").transform.localPosition = new Vector3(0f, 1000f, 0f);
		PhotoWindow = FindPanel("Photo Window");
		PhotoWindow.uiPanelBase.Dismiss();
		PhotoBG = Btn("PhotoBG", "ClosePhotoWindow");
		LoadTattooPatternt();
		LoadTaskInit();
		LoadingMessageDetailWindow();
		ShowNewerTimedRechargeBtn();
		// The activity lists of the login come back while the house loads: their red points show now.
		newGameMain.instance.ActivityRedPoint();
		DailyRewardShow();
		NetControl.instance.netbase.CheckNewerTimedRecharge();
	}

	void Update()
	{
		hudName.Text = GameData.instance.RoleInfo.RoleName;
		hudLevel.Text = GameData.instance.RoleInfo.Level.ToString();
		hudGold.Text = GameData.instance.RoleInfo.Gold.ToString();
		hudCash.Text = GameData.instance.AccountInfo.Cash.ToString();
		if (cur_showstate == SHOW_STATE.DogTattoo_State)
			SetColorPaletteUpdate();
		if (message_state != MESSAGE_STATE.Empty)
			DynamicLoadMessageItem();
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	/// <summary>
	/// A message to the player: an error (isError) in the window that waits for its button, else
	/// a passing note.
	/// </summary>
	public void ExceptionWindowShow(string message, bool isError)
	{
		if (isError)
			MyExceptionManager.instance.ExceptWindowShow(message);
		else
			MyExceptionManager.instance.ShowOneMessageToScreen(message);
	}

	void ChangeShowState(SHOW_STATE state)
	{
		cur_showstate = state;
		UITutorial.instance.TutorialTrigger((int)state, -1);
	}

	void ChangeMessageState(MESSAGE_STATE state)
	{
		message_state = state;
	}

	/// <summary>
	/// Closes whatever shop, message or tattoo screen is open before another one opens.
	/// </summary>
	void CheckUIFocus()
	{
		if (shop_state != SHOP_STATE.Empty_State)
			ShopWindowCloseBtnClick(null);
		if (message_state != MESSAGE_STATE.Empty || UIL2TypeWindow.instance.L2TypeWindowShowFlag)
			UIL2TypeWindow.instance.L2WindowClose();
		if (cur_showstate == SHOW_STATE.DogTattoo_State)
			ColseTattTooFun();
	}

	#region shop tabs
	void OpenShop(SHOP_STATE state, string title, string labels, string texts)
	{
		CheckUIFocus();
		shop_state = state;
		OpenCloseShopWindow(true);
		UIL2TypeWindow.instance.Cur_Show_Name = title;
		UIL2TypeWindow.instance.CurShowWindow = ShopWindow.gameObject.GetComponent<UIPanel>();
		UIL2TypeWindow.instance.ColseButtonActionDele += ShopWindowCloseBtnClick;
		UIL2TypeWindow.instance.SetUpRadioButton(ShopRadioButtonSelected, labels, texts);
		UIL2TypeWindow.instance.L2WindowShow();
		UIL2TypeWindow.instance.L2Type_rb[0].Value = true;
	}

	public void OpenDiamondShop()
	{
		OpenShop(SHOP_STATE.Diamond_State, DogsGameDefines.MapDiamondTitile, "ShopLabel_diamond|ShopLabel_gold", DogsGameDefines.DiamondShopLabelText);
		OpenCloseDiamondShopWindow(true);
		FreeDiamondRadioBtnSetting();
		OpCloseFreeDiamondShop(true);
		ChangeShowState(SHOW_STATE.DiamondShop_State);
	}

	// The activities open on their first tab (the mood is the tab index); the gifts on none.
	void OpenActivity()
	{
		CheckUIFocus();
		W<UIActivity>("Activity").Show(0);
	}

	void OpenGift()
	{
		CheckUIFocus();
		W<UIGift>("Gift").Show(null);
	}

	void Map_Care_Function()
	{
		OpenShop(SHOP_STATE.Care_State, DogsGameDefines.MapCareTitile, "ShopLabel_food|ShopLabel_clean|ShopLabel_medical|ShopLabel_toy|ShopLabel_other|ShopLabel_chest", DogsGameDefines.CareShopLabelText);
		shopother_rb = UIL2TypeWindow.instance.L2Type_rb[4];
		OpenCloseCareShopWindow(true);
		ChangeShowState(SHOW_STATE.Care_State);
	}

	void ShopRadioButtonSelected(IUIObject obj)
	{
		UIRadioBtn rb = (UIRadioBtn)obj;
		if (!rb.Value)
			return;
		if (IsBuyComFirmShowFlag)
			BuyComfirmInfoClear();
		shopitem_list.ClearList(false);
		shopshowname = rb.name;
		if (rb == freeDiamondRadioBtn)
			ShowFreeDiamondVideo();
		string tab = rb.name.Substring("ShopLabel_".Length);
		if (shop_state == SHOP_STATE.Diamond_State)
			ChangeShopDiamondState(GetShopDiamondStateByName(tab));
		else
			ChangeShopCareState(GetShopCareStateByName(tab));
	}

	void ChangeShopDiamondState(SHOP_DIAMOND_STATE state)
	{
		shopdiamond_state = state;
		if (state == SHOP_DIAMOND_STATE.ShopDiamondDiamond_State)
			CreateDiamondItem();
		else if (state == SHOP_DIAMOND_STATE.ShopDiamondGold_State)
			CreateGoldItem();
	}

	/// <summary>
	/// Builds the care tab's tiles once, one for each goods of its bag class on sale: a buy button
	/// carrying the goods id and the level text beside it.
	/// </summary>
	void ChangeShopCareState(SHOP_CARE_STATE state)
	{
		if (state == SHOP_CARE_STATE.Empty_State)
			return;
		int tab = (int)state;
		if (shopcare_isload[tab] <= 0)
		{
			string bagClass = shopshowname.Substring("ShopLabel_".Length);
			foreach (int id in GameData.instance.MallInfoList.Keys)
			{
				if (!GoodsManager.instance.Good_IsExistDictInfo(id) || GoodsManager.instance.Good_GetDictInfo(id).BagClass != bagClass)
					continue;
				GameObject tile = new GameObject("ShopItem_" + id);
				UIListItemContainer item = tile.AddComponent<UIListItemContainer>();
				new GameObject("Item_Buffer_1").AddComponent<SpriteText>().transform.parent = tile.transform;
				UIButton buy = new GameObject("ShopItemBuyBtn").AddComponent<UIButton>();
				buy.transform.parent = tile.transform;
				buy.Text = GoodsManager.instance.GetItemName(id);
				buy.Data = id;
				buy.scriptWithMethodToInvoke = this;
				buy.methodToInvoke = "ShopBuyGoods";
				shopcare_list[tab].Add(item);
				shopcare_isload[tab]++;
			}
		}
		foreach (UIListItemContainer item in shopcare_list[tab])
			shopitem_list.AddItem(item);
		shopcare_PageNum[tab] = (shopcare_isload[tab] + 7) / 8;
		SetPagesShowNum(shopcare_PageNum[tab]);
	}

	void ChangeShopClothState(SHOP_CLOTH_STATE state)
	{
	}

	void ChangeShopFurniState(SHOP_FURNI_STATE state)
	{
	}

	void UNLockShopItemComfirm(int goodsId)
	{
		UINoteWindow note = new UINoteWindow();
		note.note1 = DogsGameDefines.UnLockGoodsNote.Replace("X", GoodsManager.instance.GetItemName(goodsId));
		note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
		note.UINoteWindowComFirmDele = delegate
		{
			OPCloseConectingWaiting(true, true);
			NetControl.instance.netbase.UnlockBuyGoods(goodsId);
		};
		UINoteWindow.instance.AddOneShowToNoteList(note);
	}

	void ClothAndFuriShopUnLockSucess()
	{
	}

	public void UnLockNewGoodOKNote()
	{
		ExceptionWindowShow(DogsGameDefines.UnLockGoodsSucess, false);
	}

	/// <summary>
	/// The bought goods go into the bag.
	/// </summary>
	public void BuyClothesSucess(PtCntUserGoodsList goodslist)
	{
		foreach (PtCntUserGoodsInfo goods in goodslist)
			GameData.instance.UpdateUserGoods(goods);
	}

	/// <summary>
	/// The diamond packs' bonus changed (first charge): the diamond tab is built again.
	/// </summary>
	public void EmptyAccountBuyDiamondFun()
	{
		int tab = (int)SHOP_DIAMOND_STATE.ShopDiamondDiamond_State;
		shopdiamond_isload[tab] = 0;
		shopdiamond_list[tab].Clear();
		shopitem_list.ClearList(false);
		ChangeShopDiamondState(SHOP_DIAMOND_STATE.ShopDiamondDiamond_State);
	}

	/// <summary>
	/// The free-diamond tab shows a video through the one ads agent; AdsManager takes its result.
	/// </summary>
	void ShowFreeDiamondVideo()
	{
		if (unityAds == null)
		{
			unityAds = new UnityAdsAgent();
			unityAds.Inity_UnityAds();
		}
		unityAds.ShowAds();
	}

	void OpCloseFreeDiamondShop(bool isshow)
	{
		if (freeDiamondRadioBtn != null)
			freeDiamondRadioBtn.Hide(!isshow);
	}

	void ShowHideShopItemList(bool isshow)
	{
		shopitem_list.gameObject.SetActive(isshow);
	}

	void ShowHideShopSlider(bool isshow)
	{
		ShopPointerBtnS.SetActive(isshow);
	}

	void SetPointPageSlider(GameObject pointer)
	{
		pointer.SetActive(true);
	}

	/// <summary>
	/// Shows one page dot a page (children of ShopPointerBtnS, grown as needed); 0 hides them.
	/// </summary>
	void SetPagesShowNum(int pages)
	{
		for (int i = 0; i < Math.Max(pages, ShopPointerBtnS.transform.childCount); i++)
		{
			Transform dot = ShopPointerBtnS.transform.Find("Page" + i) ?? new GameObject("Page" + i).transform;
			dot.parent = ShopPointerBtnS.transform;
			dot.gameObject.SetActive(i < pages);
		}
	}
	#endregion

	#region photo (its share buttons are UIBase's)
	/// <summary>
	/// The HUD's photo button: the scene's ScreenShot takes the picture and opens the photo window.
	/// </summary>
	void TakePhotoClick()
	{
		GameObject.Find("ScreenShot").GetComponent<ScreenShot>().takePhoto();
	}

	/// <summary>
	/// Tapping the photo's frame closes the window; the picture and its share buttons go.
	/// </summary>
	void ClosePhotoWindow()
	{
		PhotoWindow.uiPanelBase.Dismiss();
		GameObject.Find("ScreenShot").GetComponent<ScreenShot>().DestoryPhoto();
	}
	#endregion

	#region HUD, bottom bar, common return
	void ShowHideAllWindow(bool isshow)
	{
		HelperTool.FindChildGameObject(gameObject, "HUD").SetActive(isshow);
	}

	EZAnimDelegate commonReturnAction;
	delegate void EZAnimDelegate();

	void CommonReturnBtnShow(EZAnimDelegate action)
	{
		commonReturnAction = action;
		ShowHideCommonReturn(true);
	}

	void ShowHideCommonReturn(bool isshow)
	{
		W<UIButton>("CommonReturnBtn").Hide(!isshow);
	}

	void Reset_CommonReturn()
	{
		commonReturnAction = null;
		ShowHideCommonReturn(false);
	}

	void CommonReturnClick()
	{
		if (commonReturnAction != null)
			commonReturnAction();
	}

	void ResetBottomFrameSideObj(bool left, bool right)
	{
		W<UIButton>("BottomLeftBtn").gameObject.SetActive(left);
		W<UIButton>("BottomRightBtn").gameObject.SetActive(right);
	}

	void SetBottomFrameSideMethod(string left, string right)
	{
		W<UIButton>("BottomLeftBtn").methodToInvoke = left;
		W<UIButton>("BottomRightBtn").methodToInvoke = right;
	}

	void SetBottomFrameShowText(string left, string right)
	{
		W<UIButton>("BottomLeftBtn").Text = left;
		W<UIButton>("BottomRightBtn").Text = right;
	}

	void ShowHideBottomFrameObj(bool isshow)
	{
		W<UIButton>("BottomLeftBtn").Hide(!isshow);
		W<UIButton>("BottomRightBtn").Hide(!isshow);
	}

	/// <summary>
	/// Close-up on the selected dog while tattooing; the camera goes back on leaving.
	/// </summary>
	void OpCloseOneDogFocusMood(bool isfocus)
	{
		DogsCameraContorl.instance.IsCameraMoveDirectly = isfocus;
	}

	/// <summary>
	/// The tile's toggle: true when it was already the selected one, else it becomes the selected one.
	/// </summary>
	bool CheckIfSelect(UIButton button)
	{
		UIRadioBtn rb = HelperTool.GetOrAddComponent<UIRadioBtn>(button.gameObject);
		bool selected = rb == LastCheckIfRb && rb.Value;
		if (LastCheckIfRb != null && LastCheckIfRb != rb)
			LastCheckIfRb.Value = false;
		rb.Value = !selected;
		LastCheckIfRb = selected ? null : rb;
		return selected;
	}

	/// <summary>
	/// Red points on the map button (0) and the action button (1).
	/// </summary>
	public void MapbtnShowRed(int which)
	{
		mapRedPoints[which].SetState(1);
	}

	public void MapbtnShowRed(TipBtn which)
	{
		MapbtnShowRed(1);
	}

	/// <summary>
	/// The selected dog's trick list.
	/// </summary>
	void OpenDogsAction()
	{
		BaseUIContent.SelectOne("DogsAction");
	}

	/// <summary>
	/// The selected dog's attribute sheet: open, it is refreshed with the other open dog panels.
	/// </summary>
	void OpenDogsAttribute()
	{
		W<UIDogsAttribute>("DogsAttribute").gameObject.SetActive(true);
		InfoExChange.instance.SetDogsInfo();
	}

	/// <summary>
	/// The game's tips in the note-text list (shown afresh, so its one row is not added twice).
	/// </summary>
	void OpenNoteText()
	{
		UINoteTextContent content = W<UINoteTextContent>("NoteText Window");
		content.Hide(null);
		content.Show(string.Join("\n", GameStrategyConfig.StrategyList.ToArray()));
	}

	/// <summary>
	/// The game help from the web server; its answer closes the connecting overlay.
	/// </summary>
	void OpenGameHelp()
	{
		UIGameSupport.instance.gameObject.SetActive(true);
		OPCloseConectingWaiting(true, true);
		NetControl.instance.GetGameHelp();
	}

	/// <summary>
	/// The close buttons of the attribute sheet and the game help, which have no Hide of their own.
	/// </summary>
	void CloseDogsAttribute()
	{
		W<UIDogsAttribute>("DogsAttribute").gameObject.SetActive(false);
	}

	void CloseGameHelp()
	{
		UIGameSupport.instance.gameObject.SetActive(false);
	}

	void LogOutClick()
	{
		UINoteWindow note = new UINoteWindow();
		note.note1 = DogsGameDefines.LogOutNoteText;
		note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
		note.UINoteWindowComFirmDele = CostDiamondToEnergyAction_LogOutFunctionComfirm;
		UINoteWindow.instance.AddOneShowToNoteList(note);
	}
	#endregion

	#region tasks
	/// <summary>
	/// One row a task of the list the server sent, those whose award is taken last: a button to its
	/// detail; the details kept for it (a detail shown before is made again from them).
	/// </summary>
	public void CreateTaskItem()
	{
		TaskDetailList.ClearList(true);
		TaskInterInfoList.Clear();
		LastTaskID = -1;
		foreach (PtCntUserTaskInfo task in GameData.instance.PlayerTaskList.Concat(GameData.instance.TakenTaskList))
		{
			TaskManager.TaskInfo info = TaskManager.TaskInfo_List[task.TaskID];
			TaskInterInfo inter = new TaskInterInfo();
			inter.taskname = info.TaskName;
			inter.taskdesc = info.TaskDesc;
			inter.taskconddesc = TaskManager.TaskCondInfo_List[task.TaskID].CondDesc;
			inter.isFinished = task.State == (int)EnumUserTaskState.USER_TASK_STATE_COMPLETED;
			inter.isAwardTaken = task.State > (int)EnumUserTaskState.USER_TASK_STATE_COMPLETED;
			inter.taskpreformance = inter.isFinished || inter.isAwardTaken ? DogsGameDefines.Task_Had_Finish : string.Empty;
			inter.FinishableCash = info.TaskType == 0 ? DogsGameDefines.DirectFinishTaskCash : 0;
			TaskInterInfoList[task.TaskID] = inter;
			GameObject row = (GameObject)Instantiate(inter.isFinished || inter.isAwardTaken ? TaskItemBox2 : TaskItemBox1);
			row.name = task.TaskID.ToString();
			HelperTool.GetOrAddComponent<SpriteText>(HelperTool.FindChildGameObject(row, "TaskName")).Text = info.TaskName;
			UIButton btn = HelperTool.GetOrAddComponent<UIButton>(HelperTool.FindChildGameObject(row, "TaskBtn"));
			btn.Data = task.TaskID;
			btn.scriptWithMethodToInvoke = this;
			btn.methodToInvoke = "OpenOneTaskDetailInfo";
			TaskDetailList.AddItem(HelperTool.GetOrAddComponent<UIListItemContainer>(row));
		}
		SetTaskNum(GameData.instance.PlayerTaskNum);
	}

	void ProtectWindowShow(bool isshow)
	{
		TaskProtectWindow.transform.localPosition = new Vector3(0f, isshow ? 1f : -2000f, -120f);
	}

	void InstantiateLoginItem()
	{
	}

	void CollectLoginReward(UIButton btn)
	{
	}

	public void PracticeCheckFrist()
	{
		GameData.instance.CheckFinishTask();
	}
	#endregion

	#region replies of other screens' requests
	public void DiscoverWinBonus()
	{
		mIsIntheDiscover = false;
		useMoneyDiscover = false;
	}

	public void MyLevelUpNote()
	{
		ExceptionWindowShow(DogsGameDefines.LevelUpNoteText + GameData.instance.RoleInfo.Level, false);
	}

	public void HasNewDogUnLock(byte level)
	{
	}

	public void ServerCommitUseChest(int kind, PtCntUserDogInfo dog, object unused)
	{
	}

	public void RefleshExchangeAfterServer(int goodsid)
	{
	}

	public void ExchangeSucessShowNote(int goodsid)
	{
		ExceptionWindowShow(DogsGameDefines.ExchangeSucess_Info1 + GoodsManager.instance.GetItemName(goodsid) + "!", false);
	}

	public void ConsumeGoodsForSell(string uniqueid, int backnum)
	{
	}

	public void RenewGoodsForRepair(string uniqueid)
	{
	}

	public void ReceiverMySearchInfo(PtSearchedUserList list)
	{
	}

	public void GetOnlineNonfriendsList(PtOnlineUserList list, byte cangetup, byte cangetdown)
	{
	}

	/// <summary>The visits to this house the server told of while the house was open.</summary>
	public List<PtCntUserVisitedLogInfo> NoticeInfoArrey = new List<PtCntUserVisitedLogInfo>();

	public void ReceiveNoticeInfoToArrey(PtCntUserVisitedLogInfo visitedlog, int followuserdogid)
	{
		NoticeInfoArrey.Add(visitedlog);
	}

	public void ReFreshCollectMoneyCard()
	{
	}

	public void BackyardGameAward(int game, int maturity, int health, int exp, int gold)
	{
		ExceptionWindowShow(DogsGameDefines.BackyardGameAwardText.Replace("X", exp.ToString()).Replace("Y", gold.ToString()), false);
	}

	/// <summary>
	/// The invite tab's button: the invitation goes as a text share through the share agent of the
	/// game's version, as the photo window picks its share buttons (WeChat in the CN version, else
	/// Facebook, whose text share is an invite).
	/// </summary>
	public void OpInviteFun(UIButton btn)
	{
		if (LocalizationManager.LanguageSign == LocalizationManager.LanguageType.CN)
			WeiXinBehavior.Instance.ShareText(DogsGameDefines.Friend_Invite_Share_Text);
		else
			FacebookAgent.Instance.ShareText(DogsGameDefines.Friend_Invite_Share_Text);
	}

	void ViewRoleInfoClick(UIButton btn)
	{
		NetControl.instance.netbase.VisitFriendUser(newGameMain.instance.selectDogManager.dog_id, (int)btn.Data, 0, 0);
	}
	#endregion
}
