/*
 * Runs the message-detail window of the house screen. LoadingMessageDetailWindow must run first
 * because it creates the prefabs, dictionaries, page stacks and flags the rest use. Opening the
 * window sets up the tabbed L2 window and selects the Event tab after a delay. Each tab choice
 * clears the scroll list and rebuilds it from ClientMessageManager logs. Event and Steal page
 * through ten entries at a time, with a stack of page start ids. Message and Record build their
 * rows once, cache them by log id, and re-add the cached rows on later visits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using protocol;
using UnityEngine;

public partial class UIHouse : UIBase
{
	private void LoadingMessageDetailWindow()
	{
		// FindPanel and GameObject.Find resolve scene objects by name, so both objects must exist
		// under these names when this runs, or later calls hit null references.
		MessageDetailWindow = FindPanel("MessageDetail Window");
		MessageScrollList = GameObject.Find("MessageItem_List").GetComponent<UIScrollList>();

		//Message Whole Radio UIStateToggleBtn obj
		if(newGameMain.instance.curScene!=newGameMain.GameScene._FRIENDSHOUSE)
			SetStateToggleMedthod("MessageWindowOpenBtn", MessageWindowOpenWindowBtnFunc);

		// These are templates loaded once; the Create*Item methods clone Message_BG_L1 for each
		// row and FriendRequest for friend-apply rows.
		Message_BG_L1 = Resources.Load("New Prefab/Goods/Message_BG_L1");
		FriendRequest = Resources.Load("New Prefab/public/FriendRequest");
		ReturnVisit = Resources.Load("New Prefab/public/ReturnVisit");

		//List Item List
		MessageList = new Dictionary<int, UIListItemContainer>();
		EventList = new Dictionary<int, UIListItemContainer>();
		RecordList = new Dictionary<int, UIListItemContainer>();
		ConsumeList = new Dictionary<int, UIListItemContainer>();
		MateList = new Dictionary<int, UIListItemContainer>();
		StoleList = new Dictionary<int, UIListItemContainer>();

		//Load Count
		message_index = 0;
		event_index = 0;
		record_index = 0;
		consume_index = 0;
		mate_index = 0;
		stole_index = 0;
		addevent_page_count = 0;
		addevent_page = new Stack<int>();
		addmate_page = new Stack<int>();
		addconsume_page = new Stack<int>();
		addstole_page = new Stack<int>();

		// One flag per category, indexed by the MESSAGE_STATE value cast to int, so those values
		// must stay below 6. A false flag means the category has not been built and cached yet.
		MessageFlag = new bool[6];
		for (int i = 0; i < 6; i++)
		{
			MessageFlag[i] = false;
		}
		
		message_state=MESSAGE_STATE.Empty;
	}
	
	/// <summary>
	/// Index 0 is taken as the event tab, 1 as consume and 2 as mate, matching the label order
	/// passed just above. Tab clicks go to MessageRadioButtonSelected, and the window's close
	/// button goes to CloseMessageDetailBtnFunc.
	/// </summary>
	private void MessageSetUpL2()
	{
		UIL2TypeWindow.instance.Cur_Show_Name = DogsGameDefines.MessageTitile;
		UIL2TypeWindow.instance.CurShowWindow = MessageDetailWindow.gameObject.GetComponent<UIPanel>();
		UIL2TypeWindow.instance.ColseButtonActionDele += CloseMessageDetailBtnFunc;
		UIL2TypeWindow.instance.SetUpRadioButton(MessageRadioButtonSelected, 
		@"Label_Event|Label_Consume|Label_Mate|Label_Steal", DogsGameDefines.MessageLabelText);
		this.consume_rb = UIL2TypeWindow.instance.L2Type_rb[1];
		this.event_rb = UIL2TypeWindow.instance.L2Type_rb[0];
		this.mate_rb = UIL2TypeWindow.instance.L2Type_rb[2];
		UIL2TypeWindow.instance.L2WindowShow();
	}
	// UIButton Event
	public void MessageWindowOpenWindowBtnFunc(IUIObject obj)
	{
		// While the counter is negative, each click only moves it one step toward zero and does
		// nothing else. For example, a value of -1 swallows exactly one call.
		if(MessageTbInitCount<0){
			MessageTbInitCount++;
			return;
		}

		var btn = (UIStateToggleBtn)obj;
		CheckUIFocus(); //检查管理家界面是否打开
		MessageSetUpL2(); //UIL2Window Panel Open
		// ApplyFirstPages runs before any tab fills, and cur_showname is set to the Event button's
		// name before it is selected.
		ChangeShowState(SHOW_STATE.Message_State);
		ClientMessageManager.ApplyFirstPages();
		cur_showname = event_rb.name;
		addevent_color=true;

		//select event in UIL2TypeWindow
		StartCoroutine(MessageStartSlowly());
	}
	
	/// <summary>
	/// Waits half a second, then sets the Event tab to false and back to true. This makes it end up
	/// selected even if it already was, since MessageRadioButtonSelected ignores calls where the
	/// button value is false.
	/// </summary>
	private IEnumerator MessageStartSlowly()
	{
		yield return new WaitForSeconds(0.5f);
		event_rb.Value = false;
		event_rb.Value = true;
	}
	
	/// <summary>
	/// Empties the list, stops photo loads started under the current apply id, and resets both the
	/// message state and the show state. A later open therefore starts from a blank list.
	/// </summary>
	public void CloseMessageDetailBtnFunc(IUIObject btn)
	{
		MessageScrollList.ClearList(true);
		LoadPhotoManager.instance.OverTheEnumerator(message_photo_apply_id);
		ChangeMessageState(MESSAGE_STATE.Empty);

		ChangeShowState(SHOW_STATE.Empty_State); //状态返回到 空
		cur_showname = string.Empty;
	}
	
	private IEnumerator WaiteForClearMessagePhoto()
	{
		yield return new WaitForSeconds(0.6f);
	}
	
	/// <summary>
	/// Runs on every radio change, so it returns early for the button being turned off. Only the
	/// newly selected button rebuilds the list.
	/// </summary>
	private void MessageRadioButtonSelected(IUIObject obj)//Whole list View
	{
		UIRadioBtn select_btn = (UIRadioBtn)obj;
		if (!select_btn.Value)
			return;
		
		//Overtime debug see LoadPhotoManager : Vloat stop
		if(message_state!=MESSAGE_STATE.Empty)
			LoadPhotoManager.instance.OverTheEnumerator(message_photo_apply_id);

		message_photo_apply_id = LoadPhotoManager.instance.GetApplyEnumeratorID();
		if(message_state==MESSAGE_STATE.Mate)
			MessageScrollList.ClearList(true);
		else
			MessageScrollList.ClearList(true);
		// The state comes from the button name after its first six characters. A button named
		// Label_Event gives "Event". The match is case-sensitive, and a name with no matching
		// MESSAGE_STATE makes Enum.Parse throw.
		ChangeMessageState((MESSAGE_STATE)Enum.Parse(typeof(MESSAGE_STATE),select_btn.name.Substring(6),false));
		cur_showname = obj.name;

		// Row shading restarts from the same colour on every tab.
		addevent_color=true;

		switch(message_state)
		{
		case MESSAGE_STATE.Message:
			MessageCreateMessage();
			break;
		case MESSAGE_STATE.Event:
			MessageCreateEvent();
			break;
		case MESSAGE_STATE.Record:
			MessageCreateRecord();
			break;
		case MESSAGE_STATE.Consume:
			MessageCreateConsume();
			break;
		case MESSAGE_STATE.Mate:
			MessageCreateMate();
			break;
		case MESSAGE_STATE.Steal:
			MessageCreateSteal();
			break;
		}
	}

	//Steal Create
	private void MessageCreateSteal()
	{
		// Starts the Steal category at its first id with a fresh page stack holding only that
		// start. The fill counter is reset so the first fill can add the previous-page row.
		stole_index = ClientMessageManager.instance.Steal_Message.start_id;
		addsteal_page_count=0;
		addstole_page.Clear();
		addstole_page.Push(stole_index);
		CreateStealFunction(10);
	}

	/// <summary>
	/// Adds rows for up to num existing logs, counting only ids that exist, so missing ids do not
	/// use up the page. On return, stole_index is one past the last id scanned, which is where the
	/// next page starts.
	/// </summary>
	private void CreateStealFunction(int num)
	{
		UIListItemContainer item;
		// The previous-page row is only added on a page's first fill (counter 0) and only when the
		// stack holds more than one start, so the first page never gets one.
		if(this.addsteal_page_count==0)
		{
			if(this.addstole_page.Count>1) //不是开始页
			{
				item = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
				HelperTool.FindChildTransform(item.gameObject,"ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.PRE_PAGE_TEXT;
				var btn = HelperTool.FindChildTransform(item.gameObject,"ChartMoverBG").GetComponent<UIButton>();
				btn.scriptWithMethodToInvoke = this;
				btn.methodToInvoke = "AddStealPrevNextPage";
				btn.Data = -1;
				MessageScrollList.AddItem(item);
				// addevent_color flips after every added row, so rows alternate shading. Steal
				// shares this flag with Event.
				addevent_color=!addevent_color;
			}
		}
		this.addsteal_page_count++;
		int count=0; //已经加载的数目
		while (count<num && stole_index <= ClientMessageManager.instance.Steal_Message.max_id)
		{
			if (!ClientMessageManager.instance.Steal_IsExistDictInfo(stole_index))
			{
				//不存在
			}
			else
			{
				var log_info = ClientMessageManager.instance.Steal_Message.message_list[stole_index];
				item = CreateStealItem(log_info);
				item.name = stole_index.ToString();
				
				SetMoverBGColorHelper(item.gameObject,"AddFriendMoverBG",addevent_color);
				
				MessageScrollList.AddItem(item);
				addevent_color=!addevent_color;
				count++;
			}
			stole_index++;
		}
		// The next-page row appears only once the fill counter has reached 3 and the index has not
		// passed max_id + 1.
		if(this.addsteal_page_count>=3 && stole_index<=ClientMessageManager.instance.Steal_Message.max_id+1) //达到页数限制
		{
			//添加下一页 Button
			if(addevent_color)
			{
				item = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
				HelperTool.FindChildTransform(item.gameObject,"ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
			}else{
				item = HelperTool.NewGameObject("New Prefab/Goods/HouseValue NextPage").GetComponent<UIListItemContainer>();
				HelperTool.FindChildTransform(item.gameObject,"ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
			}
			
			var btn = HelperTool.FindChildTransform(item.gameObject,"ChartMoverBG").GetComponent<UIButton>();
			btn.scriptWithMethodToInvoke = this;
			btn.methodToInvoke = "AddStealPrevNextPage";
			// Data -2 marks next and -1 marks previous; AddStealPrevNextPage branches on these
			// values.
			btn.Data = -2;
			MessageScrollList.AddItem(item);
			addevent_color=!addevent_color;
		}
	}
	
	private UIListItemContainer CreateStealItem(PtCntUserGameLogInfo log_info)
	{
		go = (GameObject)Instantiate(Message_BG_L1);
		var item = go.GetComponent<UIListItemContainer>();
		var avatar = HelperTool.FindChildGameObject(go,"Message_PlayerImage").GetComponent<SimpleSprite>();
		// Steal rows show a default avatar chosen by gender, where 1 means boy. Both size vectors
		// use the girl image's dimensions, whichever texture is set.
		avatar.SetTexture(log_info.RelatedGender==1 ? Default_Boy_Image : Default_Girl_Iamge);
		avatar.Setup(92,92,new Vector2(Default_Girl_Iamge.width,Default_Girl_Iamge.height),new Vector2(Default_Girl_Iamge.width,Default_Girl_Iamge.height));
		
		var time = HelperTool.FindChildGameObject(go,"Message_Time").GetComponent<SpriteText>();
		time.Text = DataAnalysis.GetMessageTime(log_info.LogTime);
		var level = HelperTool.FindChildGameObject(go,"Message_BG_L1_Text").GetComponent<SpriteText>();
		level.Text = Convert.ToString(log_info.RelatedLevel);
		var message_text = HelperTool.FindChildGameObject(go,"Message_Text").GetComponent<SpriteText>();
		var btn = HelperTool.FindChildGameObject(go,"Message_BG_L1_Level").GetComponent<UIButton>();
		btn.scriptWithMethodToInvoke = this;
		// The button calls ViewRoleInfoClick by name with the related user id as its data. The
		// method name string must match a method on this object.
		btn.methodToInvoke = "ViewRoleInfoClick";
		btn.Data = log_info.RelatedUserID;
		btn.name = MessageDetailWindow.panelName;

		Debuger.Log("log_info..."+log_info.LogContext);
		// Only Robed and TakeGold entries get text here. Any other context keeps whatever text the
		// prefab holds.
		switch (log_info.LogContext)
		{
		case EnumGameLogContext.EGLC_Robed:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_Rob, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_TakeGold:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Take_Gold, log_info.LogParam, false, false, false);
			break;
		}
		return item;
	}

	//For Message Steal Pre & Next Button Event
	public void AddStealPrevNextPage(UIButton btn)
	{
		MessageScrollList.ClearList(true);
		this.addsteal_page_count = 0;
		addevent_color = true;

		// For previous, popping removes the current page's start and Peek returns the one before
		// it. This is safe because that button only exists when the stack holds at least two
		// starts. For example, a stack of 13 over 0 pops 13 and restarts at 0. For next, the
		// current stole_index, one past the last scanned id, becomes the new top.
		if((int)btn.Data == -1)
		{
			//prev
			addstole_page.Pop();
			stole_index = addstole_page.Peek();
		}else {

			addstole_page.Push(stole_index);
		}
		
		CreateStealFunction(10);
	}

	//Message Create
	private void MessageCreateMessage()
	{
		// The first visit builds and caches rows. Later visits re-add cached rows from start_id up
		// to max_id, capped at MESSAGE_UI_MAX_COUNT. That loop indexes MessageList directly, so an
		// id the manager reports as present must already be cached.
		if (!MessageFlag[(int)message_state])
		{
			message_index = ClientMessageManager.instance.Message_Message.start_id;
			CreateMessageFunction();
			
			MessageFlag[(int)message_state] = true;
		}
		else
		{
			int count = 0; //实际载入
			for (int i = ClientMessageManager.instance.Message_Message.start_id; (i <= ClientMessageManager.instance.Message_Message.max_id) && count<DogsGameDefines.MESSAGE_UI_MAX_COUNT; i++)
			{
				if (ClientMessageManager.instance.Message_IsExistDictInfo(i))
				{
					MessageScrollList.AddItem(MessageList[i]);
					count++;
				}
			}
		}
	}
	
	private void CreateMessageFunction()
	{
		// Here i counts ids scanned, not rows added, so missing ids use up the MESSAGE_LOAD_COUNT
		// budget. With a budget of 5 and ids 3 and 4 missing, scanning from 0 adds three rows.
		for (int i = 0; (i <DogsGameDefines.MESSAGE_LOAD_COUNT) && (message_index <= ClientMessageManager.instance.Message_Message.max_id); i++)
		{
			if (!ClientMessageManager.instance.Message_IsExistDictInfo(message_index))
			{
				//不存在 当作删除处理
			}
			else
			{
				var log_info = ClientMessageManager.instance.Message_Message.message_list[message_index];
				var item = CreateMessageItem(log_info);
				item.name = message_index.ToString();
				MessageScrollList.AddItem(item);
				// Caches the row under its log id so MessageCreateMessage can replay it without
				// rebuilding.
				MessageList.Add(message_index, item);
			}
			message_index++;
		}
	}

	private UIListItemContainer CreateMessageItem(PtCntUserGameLogInfo log_info)
	{
		go = (GameObject)Instantiate(Message_BG_L1);
		var item = go.GetComponent<UIListItemContainer>();
		var avatar = HelperTool.FindChildGameObject(go,"Message_PlayerImage").GetComponent<SimpleSprite>();
		avatar.SetTexture(log_info.RelatedGender==1 ? Default_Boy_Image : Default_Girl_Iamge);
		avatar.Setup(92,92,new Vector2(Default_Girl_Iamge.width,Default_Girl_Iamge.height),new Vector2(Default_Girl_Iamge.width,Default_Girl_Iamge.height));

		var time = HelperTool.FindChildGameObject(go,"Message_Time").GetComponent<SpriteText>();
		time.Text = DataAnalysis.GetMessageTime(log_info.LogTime);
		var level = HelperTool.FindChildGameObject(go,"Message_BG_L1_Text").GetComponent<SpriteText>();
		level.Text = Convert.ToString(log_info.RelatedLevel);
		var message_text = HelperTool.FindChildGameObject(go,"Message_Text").GetComponent<SpriteText>();
		var btn = HelperTool.FindChildGameObject(go,"Message_BG_L1_Level").GetComponent<UIButton>();
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = "ViewRoleInfoClick";
		btn.Data = log_info.RelatedUserID;
		btn.name = MessageDetailWindow.panelName;

		// Only comment-on-me logs set text. Other contexts leave the prefab's text.
		switch (log_info.LogContext)
		{
		case EnumGameLogContext.EGLC_SendCommentMe:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Send_Comment_Me, log_info.LogParam, false, false, false);
			break;
		}
		return item;
	}
	
	/// <summary>
	/// 增加消息项（message）
	/// </summary>
	/// <param name="log_info"></param>
	public void AddMessageItem(PtCntUserGameLogInfo log_info)
	{
		// Does nothing until the Message tab has been built once; before that, the new log appears
		// when the tab is first built from the manager. The row is keyed by the manager's current
		// start_id. It goes to the top of the list only while the Message tab is showing;
		// otherwise it is only cached and shows on the next visit.
		if(MessageFlag[(int)MESSAGE_STATE.Message]==true)
		{//已经读取过Message Category
		var item = CreateMessageItem(log_info);
		item.name = ClientMessageManager.instance.Message_Message.start_id.ToString();
		if(message_state==MESSAGE_STATE.Message)
			MessageScrollList.InsertItem(item,0);
		// Dictionary.Add throws if start_id is already cached, for example if two new messages
		// arrive without start_id changing.
		MessageList.Add(ClientMessageManager.instance.Message_Message.start_id,item);
		}
	}
	
	//Event Create
	private void MessageCreateEvent()
	{
		// Same paging scheme as Steal, using the Event counters, stack and AddEventPrevNextPage.
		event_index = ClientMessageManager.instance.Event_Message.start_id;
		this.addevent_page_count=0;
		addevent_page.Clear();
		addevent_page.Push(event_index);
		CreateEventFunction(10);
	}
	
	private void CreateEventFunction(int num)
	{
		UIListItemContainer item;
		if(this.addevent_page_count==0)
		{
			if(addevent_page.Count>1) //不是开始页
			{
				item = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
				HelperTool.FindChildTransform(item.gameObject,"ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.PRE_PAGE_TEXT;
				var btn = HelperTool.FindChildTransform(item.gameObject,"ChartMoverBG").GetComponent<UIButton>();
				btn.scriptWithMethodToInvoke = this;
				btn.methodToInvoke = "AddEventPrevNextPage";
				btn.Data = -1;
				MessageScrollList.AddItem(item);
				addevent_color=!addevent_color;
			}
		}
		this.addevent_page_count++;
		int count=0; //已经加载的数目
		while (count<num && event_index <= ClientMessageManager.instance.Event_Message.max_id)
		{
			if (!ClientMessageManager.instance.Event_IsExistDictInfo(event_index))
			{
				//不存在
			}
			else
			{
				var log_info = ClientMessageManager.instance.Event_Message.message_list[event_index];
				item = CreateEventItem(log_info);
				item.name = event_index.ToString();
				SetMoverBGColorHelper(item.gameObject,"AddFriendMoverBG",addevent_color);

				MessageScrollList.AddItem(item);
				addevent_color=!addevent_color;
				count++;
			}
			event_index++;
		}
		if(this.addevent_page_count>=3 && event_index<=ClientMessageManager.instance.Event_Message.max_id+1) //达到页数限制
		{
			//添加下一页 Button
			if(addevent_color){
				item = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
				HelperTool.FindChildTransform(item.gameObject,"ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
			}else{
				item = HelperTool.NewGameObject("New Prefab/Goods/HouseValue NextPage").GetComponent<UIListItemContainer>();
				HelperTool.FindChildTransform(item.gameObject,"ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
			}
			
			var btn = HelperTool.FindChildTransform(item.gameObject,"ChartMoverBG").GetComponent<UIButton>();
			btn.scriptWithMethodToInvoke = this;
			btn.methodToInvoke = "AddEventPrevNextPage";
			btn.Data = -2;
			MessageScrollList.AddItem(item);
			addevent_color=!addevent_color;
		}
	}
	
	private UIListItemContainer CreateEventItem(PtCntUserGameLogInfo log_info)
	{
		go = (GameObject)Instantiate(Message_BG_L1);
		var item = go.GetComponent<UIListItemContainer>();
		var avatar = HelperTool.FindChildGameObject(go,"Message_PlayerImage").GetComponent<SimpleSprite>();
		//添加到相应list中
		List<SimpleSprite> avatars =new List<SimpleSprite>();
		avatars.Add (avatar);
		// Event rows load the player's photo asynchronously at 86×86 under the current apply id.
		// Switching tabs or closing cancels that id, which stops pending loads for rows that have
		// been cleared.
		LoadPhotoManager.instance.ApplyPhoto( message_photo_apply_id,log_info.RelatedIcon,avatars, 86, 86, log_info.RelatedGender);
		
		var time = HelperTool.FindChildGameObject(go,"Message_Time").GetComponent<SpriteText>();
		time.Text = DataAnalysis.GetMessageTime(log_info.LogTime);
		var level = HelperTool.FindChildGameObject(go,"Message_BG_L1_Text").GetComponent<SpriteText>();
		level.Text = Convert.ToString(log_info.RelatedLevel);
		var message_text = HelperTool.FindChildGameObject(go,"Message_Text").GetComponent<SpriteText>();
		var btn = HelperTool.FindChildGameObject(go,"Message_BG_L1_Level").GetComponent<UIButton>();
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = "ViewRoleInfoClick";
		btn.Data = log_info.RelatedUserID;
		btn.name = MessageDetailWindow.panelName;

		switch (log_info.LogContext)
		{
		// Friend-apply rows get a FriendRequest overlay parented to the row at z -10. Its yes and
		// no buttons send their calls to this object.
		case EnumGameLogContext.EGLC_FriendApply:
			var request = (GameObject)Instantiate(FriendRequest);
			request.transform.parent = go.transform;
			request.transform.localPosition = new Vector3(0,0,-10);
			HelperTool.FindChildGameObject(request,"FriendsRequestNO").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			HelperTool.FindChildGameObject(request,"FriendsRequestYES").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_FRIEND_APPLY,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_CaressDog:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Caress_Dog,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_FoodDog:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Food_Dog,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_WaterDog:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Water_Dog,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_WashDog:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Wash_Dog,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_TakeGold:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Take_Gold,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_PraiseHouse:
			// Praise entries are the related role name followed by a fixed suffix, without going
			// through GetMessageText.
			message_text.Text = log_info.RelatedRoleName+ DogsGameDefines.MESSAGE_PraiseHouse;
			break;
		case EnumGameLogContext.EGLC_MatchRec:
			message_text.Text = DataAnalysis.GetMessageText_Context(log_info.LogParam);
			break;
		case EnumGameLogContext.EGLC_Robed:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_Rob, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_RoomBonusGoods:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_RoomBoundGoods, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_CreateGuild:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_CreatClan, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_DisbandGuild:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_DisbandClan, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_JoinGuild:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_JoinClan, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_KickoffGuild:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_KickClan, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_QuitGuild:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_QuitClan, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_SpointContribute:
				Debuger.Log(log_info.LogParam);
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.ClanFeed_Message, log_info.LogParam, false, false, false); //使用灵兽粮食!!
			break;
		case EnumGameLogContext.EGLC_TakeSpointAward:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_TakeSpointAward, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_BriritixCardExchanged:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_ExchangeCard, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_MotionStrength:
		{
			// LogParam is split on '|'. Field 2 is the motion type id and field 5 picks one of two
			// wordings. A short parameter string or a non-numeric type throws, is logged, and
			// leaves the row's text unchanged.
			Color colorTxt = new Color(0.3568628f, 0.1372549f, 0.09803922f);
			string[] arrLogParam = log_info.LogParam.Split('|');
			try
			{
				int motionType = int.Parse(arrLogParam[2]);
				string sMotionName = PtDogMotionInfoConfig.GetMotionDescribe(motionType);

				//默认 motionType必然存在, 异常报错
				string setMsg = DogsGameDefines.MotionStrengthEventResult;

				int indexOpen = setMsg.IndexOf('[');
				int indexClose = setMsg.IndexOf(']');
				int indexBar = setMsg.IndexOf('|');

				// The template holds two choices in the form [first|second]. With "1", the code
				// removes from '|' through ']' and then the '[' to keep the first; otherwise it
				// removes '[' through '|' and then the ']' to keep the second. For example, "x
				// [a|b] y" becomes "x a y" or "x b y".
				if(arrLogParam[5]=="1"){
					setMsg = setMsg.Remove(indexBar,indexClose-indexBar+1);
					indexOpen= setMsg.IndexOf('[');
					setMsg = setMsg.Remove(indexOpen,1);
				}
				else {
					setMsg = setMsg.Remove(indexOpen,indexBar-indexOpen+1);
					indexClose = setMsg.IndexOf(']');
					setMsg = setMsg.Remove(indexClose,1);
				}

				setMsg = DataAnalysis.GetMessageText(setMsg, log_info.LogParam, false, false, false);
				// After the log parameters are filled in, placeholder {0} gets the motion name
				// between Color.white and colorTxt. Any other braces left in the text would make
				// string.Format throw.
				setMsg = string.Format(setMsg, Color.white+sMotionName+colorTxt);

				//sMotionName 格式为 [00AEFF]goodName 本句含有color格式， 使用系统函数需要注意。
				message_text.Text = setMsg;
			}catch(Exception ex)
			{
				Debug.LogError(ex.Message);
			}

			break;
		}
		case EnumGameLogContext.EGLC_GuildSignIn:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Event_GuildSignIn, log_info.LogParam, false, false, false);
			break;
		case EnumGameLogContext.EGLC_OpenChest:
			// The parameters are split on both '|' and '='. Fields 0 and 1 are parsed as item ids
			// before the length check, so fewer than two fields throws here. Text is set only when
			// a third field exists.
			string[] logParam = log_info.LogParam.Split('|', '=');
			string chestName = GoodsManager.instance.GetItemName(int.Parse(logParam[0]));
			string itemName = GoodsManager.instance.GetItemName(int.Parse(logParam[1]));
			if (logParam.Length >= 3)
			{
				message_text.Text = string.Format(DogsGameDefines.OpenChestLogInfo, chestName, logParam[2], itemName);
			}
			break;
		case EnumGameLogContext.EGLC_OneQuitGuild:
			// Unlike the other contexts, this one passes the related role name instead of
			// LogParam.
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Event_OneQuitGuildMessage, log_info.RelatedRoleName, false, false, false);
			break;
		}
		return item;
	}
	
	//For Message Event Pre & Next Button Event
	public void AddEventPrevNextPage(UIButton btn)
	{
		// Same stack paging as AddStealPrevNextPage. The list is cleared, shading restarts, and
		// the fill counter is reset, so the refill can add a previous-page row.
		MessageScrollList.ClearList(true);
		this.addevent_page_count = 0;
		addevent_color = true;

		if((int)btn.Data == -1)
		{
			//prev
			addevent_page.Pop();
			event_index = addevent_page.Peek();
		}else {

			addevent_page.Push(event_index);
		}
		CreateEventFunction(10);
	}
	
	//Record Create
	private void MessageCreateRecord()
	{
		// Same build-once, replay-later scheme as Message. The replay also checks
		// RecordList.ContainsKey, so ids the manager holds but that were never built are skipped
		// instead of throwing.
		if (!MessageFlag[(int)message_state])
		{
			record_index = ClientMessageManager.instance.Record_Message.start_id;
			CreateRecordFunction();
			
			MessageFlag[(int)message_state] = true;
		}
		else
		{
			int count = 0;//实际载入

			for (int i = ClientMessageManager.instance.Record_Message.start_id; (i <= ClientMessageManager.instance.Record_Message.max_id) && count<DogsGameDefines.MESSAGE_UI_MAX_COUNT; i++)
			{
				if (ClientMessageManager.instance.Record_IsExistDictInfo(i) && RecordList.ContainsKey(i))
				{
					MessageScrollList.AddItem(RecordList[i]);
					count++;
				}
			}
		}
	}
	
	private void CreateRecordFunction()
	{
		// As in CreateMessageFunction, the budget counts ids scanned, including missing ones. Each
		// built row is cached under its id.
		for (int i = 0; (i <DogsGameDefines.MESSAGE_LOAD_COUNT) && (record_index <= ClientMessageManager.instance.Record_Message.max_id); i++)
		{
			if (!ClientMessageManager.instance.Record_IsExistDictInfo(record_index))
			{
				//不存在
			}
			else
			{
				var log_info = ClientMessageManager.instance.Record_Message.message_list[record_index];
				var item = CreateRecordItem(log_info);
				item.name = record_index.ToString();
				MessageScrollList.AddItem(item);
				RecordList.Add(record_index, item);
			}
			record_index++;
		}
	}
	
	private UIListItemContainer CreateRecordItem(PtCntUserGameLogInfo log_info)
	{
		Debuger.Log("!!!!"+log_info.CommentID);
		go = (GameObject)Instantiate(Message_BG_L1);
		var item = go.GetComponent<UIListItemContainer>();
		var avatar = HelperTool.FindChildGameObject(go,"Message_PlayerImage").GetComponent<SimpleSprite>();

		// Record rows use default gender avatars rather than loaded photos, so they register
		// nothing with LoadPhotoManager.
		avatar.SetTexture(log_info.RelatedGender==1 ? Default_Boy_Image : Default_Girl_Iamge);
		avatar.Setup(92,92,new Vector2(Default_Girl_Iamge.width,Default_Girl_Iamge.height),new Vector2(Default_Girl_Iamge.width,Default_Girl_Iamge.height));
		
		var time = HelperTool.FindChildGameObject(go,"Message_Time").GetComponent<SpriteText>();
		time.Text = DataAnalysis.GetMessageTime(log_info.LogTime);
		var level = HelperTool.FindChildGameObject(go,"Message_BG_L1_Text").GetComponent<SpriteText>();
		level.Text = Convert.ToString(log_info.RelatedLevel);
		var message_text = HelperTool.FindChildGameObject(go,"Message_Text").GetComponent<SpriteText>();
		var btn = HelperTool.FindChildGameObject(go,"Message_BG_L1_Level").GetComponent<UIButton>();
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = "ViewRoleInfoClick";
		btn.Data = log_info.RelatedUserID;
		btn.name = MessageDetailWindow.panelName;
		// Friend-apply rows get the same request overlay as event rows. The challenge and
		// dog-level contexts only set text, and any other context keeps the prefab's text.
		switch (log_info.LogContext)
		{
		case EnumGameLogContext.EGLC_FriendApply:
			var request = (GameObject)Instantiate(FriendRequest);
			request.transform.parent = go.transform;
			request.transform.localPosition = new Vector3(0,0,-10);
			HelperTool.FindChildGameObject(request,"FriendsRequestNO").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			HelperTool.FindChildGameObject(request,"FriendsRequestYES").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_FRIEND_APPLY,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_LoseLbsChallenged:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_LoseLbsChallenged,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_WinLbsChallenged:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_WinLbsChallenged,log_info.LogParam,false,false,false);
			break;
		case EnumGameLogContext.EGLC_DogLevelUp:
			message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_DogLevelUp,log_info.LogParam,false,false,false);
			break;
		}
		return item;
	}

}
