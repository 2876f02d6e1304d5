/*
 * Drives the house screen's task interface. A toggle, either TaskAlert or Singletask, opens a task
 * panel whose list is requested from the server, and a task can then be opened into a detail view
 * that shows its rewards. From there, a finished task's award can be claimed, or an unfinished one
 * completed by paying diamonds. Shared fields (task_state, LastTaskID, TaskRecOnce, finishtaskid)
 * carry state between handlers. LoadTaskInit must run first because it resolves the scene objects
 * the other methods use, and OneTaskWindowInit lazily resolves the single-task widgets. Requests
 * go out through NetControl and are not waited on here. Widgets are hidden by zero scale or by
 * moving them far away, never by deactivation.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class UIHouse : UIBase {
		
	/// <summary>
	/// The tutorial is given the current show state and the new task state before task_state is
	/// overwritten, so it sees both ends of the change.
	/// </summary>
	private void ChangeTaskState(UI_TASK_STATE state){

		UITutorial.instance.TutorialTrigger((int)cur_showstate, (int)state);

		task_state = state;
		
		
	}
	
	/// <summary>
	/// Resolves the task widgets by scene name and wires the button callbacks.
	/// </summary>
	public void LoadTaskInit(){
		
		task_state = UI_TASK_STATE.Empty_State;
		
		TaskDetailWindow = FindPanel("TaskDetail Window");

		// Transition 0 slides the panel in and transition 1 slides it out. Their vec targets are
		// rewritten before each StartTransition elsewhere in this file.
		taskdetail_bringforward = TaskDetailWindow.uiPanelBase.Transitions.list[0].animParams[0];
		taskdetail_bringback = TaskDetailWindow.uiPanelBase.Transitions.list[1].animParams[0];
		
		OneTaskDetailWindow = TaskDetailWindow.transform.FindChild("OneTaskDetail Window").gameObject;
		
		//TaskAlert is App UI  cover the other window.

		TaskAlert = GameObject.Find("TaskAlert").GetComponent<UIStateToggleBtn>();
		TaskAlert.controlIsEnabled = true;
		// Singletask shares this handler, which tells the two toggles apart by obj.name.
		TaskAlert.SetValueChangedDelegate(OpCloseDailyWishWindow);
		
		TaskProtectWindow = GameObject.Find("TaskDetailProtectBG");
	
		
		
		TaskDetailList = TaskDetailWindow.transform.FindChild("TaskDetailList").GetComponent<UIScrollList>();
		
		TaskDetailCloseBtn = GameObject.Find("TaskDetailCloseBtn").GetComponent<UIButton>();
		// The callback is bound by method name as a string, so renaming TaskDetailCloseBtnFunction
		// would silently break this button.
		TaskDetailCloseBtn.scriptWithMethodToInvoke = this;
		TaskDetailCloseBtn.methodToInvoke = "TaskDetailCloseBtnFunction";
		
		OneTaskGetAwardBtn = GameObject.Find("OneTaskGetAwardBtn").GetComponent<UIButton>();
		OneTaskGetAwardBtn.scriptWithMethodToInvoke = this;
		OneTaskGetAwardBtn.methodToInvoke = "GetAwardForOneTask";
		
		TaskNum = GameObject.Find("TaskNum").GetComponent<SpriteText>();
		
		TaskDetailReturnBtn = GameObject.Find("TaskDetailReturnBtn").GetComponent<UIButton>();
		TaskDetailReturnBtn.scriptWithMethodToInvoke = this;
		TaskDetailReturnBtn.methodToInvoke = "TaskDetailReturnBtnFunc";
		
		Singletask = GameObject.Find("Singletask").GetComponent<UIStateToggleBtn>();
		Singletask.controlIsEnabled = true;
		Singletask.SetValueChangedDelegate(OpCloseDailyWishWindow);
				
		Taskcond = GameObject.Find("Taskcond").GetComponent<SpriteText>();
		TaskRecOnce = false;
		
		// The task list is requested at startup. Meanwhile a cached count above zero is shown at
		// once, while zero leaves the badge as it was.
		FirstToShowTaskNum();
		
		{
			if (GameData.instance.PlayerTaskNum > 0)
			{
				SetTaskNum(GameData.instance.PlayerTaskNum);
			}
		}
		
		// A LastTaskID of -1 is the "nothing shown yet" marker, so the first task opened is always
		// built.
		OneTaskWindowInitFlag = false;
		LastTaskID = -1;
	}
	
	public void IsShowSingletask(){
		// Hides the floating task button whenever a friend request, new chat or new mail popup is
		// active. Otherwise the button is shown only outside the tutorial. Each chat widget is
		// null-checked, so a missing UIChatBroad simply counts as "no popup".
		if (((HasFriendApply_Window != null) && HasFriendApply_Window.gameObject.activeInHierarchy)
			|| ((UIChatBroad.instance != null) && (UIChatBroad.instance.HasOneNewChatNote != null) && UIChatBroad.instance.HasOneNewChatNote.gameObject.activeInHierarchy)
			|| ((UIChatBroad.instance != null) && (UIChatBroad.instance.Has_NewMailWindow != null) && UIChatBroad.instance.Has_NewMailWindow.gameObject.activeInHierarchy))
		{
			ShowSingletask(false);
		}
		else
		{
			if (!UITutorial.instance.ShowTutorial)
			{
				ShowSingletask(true);
			}
			else
			{
				ShowSingletask(false);
			}
		}
	}		
	
	public void ShowSingletask(bool showit){
		if (Singletask != null)
		{
			if (showit)
			{
				Singletask.transform.localPosition = new Vector3(26, 6, 5);
			}
			else
			{
				// Hiding moves the world position to x=10000, while showing sets a local position.
				Singletask.transform.position = new Vector3(10000, 0, 0);	
			}
		}
	}
	
	
	private void OneTaskWindowInit()
	{
		// Because of this flag the lookups below run once. Later calls return immediately.
		if (OneTaskWindowInitFlag)
		{
			return;
		}
		else
		{
			OneTaskWindowInitFlag = true;
		}
		
		OneTaskName = OneTaskDetailWindow.transform.FindChild("OneTaskName").GetComponent<SpriteText>();
		OneTaskDesc = OneTaskDetailWindow.transform.FindChild("OneTaskDesc").GetComponent<SpriteText>();
		OneTaskCondDesc = OneTaskDetailWindow.transform.FindChild("OneTaskCondDesc").GetComponent<SpriteText>();
		OneTaskPreformance = OneTaskDetailWindow.transform.FindChild("OneTaskcPreformance").GetComponent<SpriteText>();
		
		// The array has four slots but only 1 to 3 are filled, so award slots use 1-based indices
		// that match the child names OneTaskAward1 to OneTaskAward3.
		OneTaskAward = new SpriteText[4];
		for (int i = 1; i <= 3; i ++)
		{
			OneTaskAward[i] = OneTaskDetailWindow.transform.FindChild("OneTaskAward" + i).GetComponent<SpriteText>();
		}
		
		OneTaskUseCashBtn = OneTaskDetailWindow.transform.FindChild("OneTaskUseCashBtn").GetComponent<UIButton>();
		OneTaskUseCashBtn.scriptWithMethodToInvoke = this;
		OneTaskUseCashBtn.methodToInvoke = "FinishTaskUseCash";

		if (GameData.instance.PlayerTaskNum > 0)
		{
			SetTaskNum(GameData.instance.PlayerTaskNum);
		}
	}
		
	
	
	/// <summary>
	/// Puts both toggles back to state 0, the state that OpCloseDailyWishWindow treats as closing,
	/// and then unloads textures if a TextureManager exists.
	/// </summary>
	public void TaskDetailCloseBtnFunction(UIButton btn){

		TaskAlert.SetToggleState(0);
		Singletask.SetToggleState(0);		
		
		if(TextureManager.instance != null){
			TextureManager.instance.UnLoadTexture();
		}
		
	}

					
	/// <summary>
	/// Shared handler for both toggles. State 0 closes the task panel and state 1 opens it. Banner
	/// ads are touched only when the sender is one of those two named objects.
	/// </summary>
	public void OpCloseDailyWishWindow (IUIObject obj)
	{
		
		UIStateToggleBtn toggleBtn = (UIStateToggleBtn)obj;
		switch ( toggleBtn.StateNum )
		{	
			case 0:
			{
				if ((obj.name == "TaskAlert") || (obj.name == "Singletask"))
				{
					PluginAgent.Instance.HideBannerAds();
				}
			
				// If a single task's detail was open, the list layout is restored, so the next
				// opening starts on the list.
				if (task_state == UI_TASK_STATE.TaskDetail_State)
				{
					TaskDetailReturnBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			
					OneTaskDetailWindow.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
					TaskDetailList.transform.localPosition = new Vector3(0.0f, -11.0f, -10.0f);
				}
				
				ChangeTaskState(UI_TASK_STATE.Empty_State);
				LastTaskID = -1;
				ShowHideAllWindow(true);
				
				
				// The slide-out target is set to y=1657 before the transition starts.
				// AfterGetAwardForOneTask uses a different z (-250).
				taskdetail_bringback.vec = new Vector3(0.0f,1657.0f,-135.0f);
				
				TaskDetailWindow.uiPanelBase.StartTransition( UIPanelManager.SHOW_MODE.SHOW_MODE_BRINGBACK );
				
				TaskProtectWindow.transform.localPosition = new Vector3(1.0f, -2000.0f, -120.0f);
				
				TaskDetailList.ClearList(true);
				
				ChangeShowState(SHOW_STATE.Empty_State);
				
				cur_showname = string.Empty;
				
				TaskRecOnce = false;
				
				// Half a second after closing, GameData checks for finished tasks, which may raise
				// the finish popup.
				StartCoroutine(WaiteForCheckFinishTask(0.5f));
			
				break;
			}
			case 1:
			{
				if ((obj.name == "TaskAlert") || (obj.name == "Singletask"))
				{
					PluginAgent.Instance.ShowBannerAds();
				}
			
				{
					ChangeTaskState(UI_TASK_STATE.TaskList_State);
					
					// The protect background is brought in front of the screen while the panel is
					// open. On close it goes back to y=-2000.
					TaskProtectWindow.transform.localPosition = new Vector3(0.0f, 1.0f, -120.0f);
					
					LastTaskID = -1;
					
					TaskDetailList.ClearList(true);
					
					CheckUIFocus();
			
					taskdetail_bringforward.vec = new Vector3(0.0f,0.0f,-135.0f);
					
					TaskDetailWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_MODE_BRING);
					
					ShowHideAllWindow(false);
			
					// Both item box prefabs load once and stay cached in their fields on later
					// openings.
					if (TaskItemBox1 == null)
					{
						TaskItemBox1 = Resources.Load("New Prefab/Goods/TaskItemBox1");
					}
					
					if (TaskItemBox2 == null)
					{
						TaskItemBox2 = Resources.Load("New Prefab/Goods/TaskItemBox2");
					}
					
					NetControl.instance.netbase.GetTaskList(0);
					
					// This flag is set with each list request here and in DirectFinishTask, and
					// cleared by LoadTaskInit and on close.
					TaskRecOnce = true;
								
					OPCloseConectingWaiting(true, true);
					
					ChangeShowState(SHOW_STATE.Task_State);
					
					// Remembers which toggle opened the panel. Closing resets it to empty.
					cur_showname = obj.name;
				} 
			
				break;
			}
		}
	}
	
	
	private void FirstToShowTaskNum() {
		NetControl.instance.netbase.GetTaskList(0);
	}
	
	public void SetTaskNum(int n){
		
		// Zero hides the badge by scaling it to nothing and leaves its old text. For example, n=3
		// shows "3" at full scale.
		if(n == 0){
			TaskNum.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		}
		else{
			TaskNum.transform.localScale = new Vector3(1f,1f,1f);
			TaskNum.Text = n.ToString();	
		}
		
	}
	
	
	
	/// <summary>
	/// Walks PlayerTaskList in order. The first task with TaskType 0 and an id strictly between
	/// 1018 and 9000 puts its condition text on Singletask and stops the loop. Each non-matching
	/// task met before it hides Singletask.
	/// </summary>
	public void QuickTask(){

		//把没有完成的任务添加到界面上。
		foreach (protocol.PtCntUserTaskInfo oneTask in GameData.instance.PlayerTaskList)
		{	
			TaskManager.TaskInfo taskInfo = TaskManager.TaskInfo_List[oneTask.TaskID];
			
			TaskManager.TaskCondInfo taskCondinfo = TaskManager.TaskCondInfo_List[oneTask.TaskID];

			if (taskInfo.TaskType == 0)
			{
				if (taskInfo.TaskID < 9000 && taskInfo.TaskID > 1018)
				{
					Taskcond.Text = taskCondinfo.CondDesc;
	
					float charCount = Taskcond.Text.Length;
		
					// The width grows by 22 per character from a base of 70. A 10-character
					// condition gives 70 + 220 = 290 by 45.
					Singletask.SetSize(70f + charCount*22f, 45f);
	
					break;
				}
				else
				{
					ShowSingletask(false);
				}
			}
			else
			{
				ShowSingletask(false);
			}
		
		}
		

	}
	
	
	public void QuickOpenOneTask(UIButton btn){
		// btn.Data holds the task id. Reopening the same task skips the rebuild and reuses its
		// widgets, but still shows the detail view.
		int taskid = (int)btn.Data;
		TaskDetailList.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		
		if (taskid != LastTaskID)
		{
			CreateOneTaskDetailInfo(taskid);
			LastTaskID = taskid;
		}
		else
		{
			//Nothing to do.
		}
		
		OneTaskDetailWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
		TaskDetailReturnBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		ChangeTaskState(UI_TASK_STATE.TaskDetail_State);
		
	}
	

	
	public void OpenOneTaskDetailInfo(UIButton btn){
		
		// Same steps as QuickOpenOneTask. The list is moved out of view and the detail window
		// moved in.
		int taskid = (int)btn.Data;
		
		TaskDetailList.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		
		if (taskid != LastTaskID)
		{
			CreateOneTaskDetailInfo(taskid);
			LastTaskID = taskid;
		}
		else
		{
			//Nothing to do.
		}
		
		OneTaskDetailWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
		TaskDetailReturnBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		ChangeTaskState(UI_TASK_STATE.TaskDetail_State);
	}
	
	/// <summary>
	/// Fills the detail view from TaskInterInfoList and the task's award list, then chooses which
	/// action button to show.
	/// </summary>
	private void CreateOneTaskDetailInfo(int taskid)
	{
		OneTaskWindowInit();
		
		TaskInterInfo iTaskInfo = TaskInterInfoList[taskid];
		
		OneTaskName.Text = iTaskInfo.taskname;
		OneTaskDesc.Text = iTaskInfo.taskdesc;
		OneTaskCondDesc.Text = iTaskInfo.taskconddesc;
		OneTaskPreformance.Text = iTaskInfo.taskpreformance;
		
		ArrayList awardlist = TaskManager.TaskAwardInfo_List[taskid];
		
		if (OneTaskAwardContainer != null)
		{
			// DestroyImmediate removes the old icons right away, so they are gone before the new
			// container and icons are parented in the same frame.
			DestroyImmediate(OneTaskAwardContainer);
		}
		
		OneTaskAwardContainer = new GameObject();
		OneTaskAwardContainer.name = "OneTaskAwardContainer";
		OneTaskAwardContainer.transform.parent = OneTaskDetailWindow.transform;
		OneTaskAwardContainer.transform.localPosition = new Vector3(-278.0f, -162.0f, -10.0f);
		
		int i = 1;
		foreach (TaskManager.TaskAwardInfo info in awardlist)
		{
			GameObject goods = GetTaskAwardGoods(info.GoodsID);
			goods.transform.parent = OneTaskAwardContainer.transform;
			// Icons are spaced 120 units apart, so three awards sit at x = 0, 120 and 240.
			goods.transform.localPosition = new Vector3(120 * (i - 1), 0.0f, 0.0f);
			
			OneTaskAward[i].Text = "+" + info.Num;
			
			i ++;
		}
		
		// Clears the text of any slot beyond the last award. With one award, slots 2 and 3 become
		// empty.
		for (; i <= 3; i ++)
		{
			OneTaskAward[i].Text = string.Empty;
		}
		
		//Check if the task can be finished.
		if (iTaskInfo.isFinished)
		{
			OneTaskGetAwardBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			OneTaskUseCashBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			
			// The task id travels in the button's Data and is read back by GetAwardForOneTask.
			OneTaskGetAwardBtn.Data = taskid;
		}
		else if (iTaskInfo.isAwardTaken)
		{
			// Done and its award taken: nothing more to take or to buy.
			OneTaskGetAwardBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			OneTaskUseCashBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else
		{
			OneTaskGetAwardBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			OneTaskUseCashBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			// The task id goes in the button's name and the diamond cost in its Data.
			// FinishTaskUseCash reads both back.
			OneTaskUseCashBtn.name = taskid.ToString();
			OneTaskUseCashBtn.Data = iTaskInfo.FinishableCash;
		}
	}
	
	/// <summary>
	/// Same layout as CreateOneTaskDetailInfo, but the texts come from TaskManager's tables and the
	/// status line is always Task_Had_Finish. Buttons are left alone because HasOneTaskFinish sets
	/// them itself.
	/// </summary>
	private void CreateOneTaskDetailInfoForFinish(int taskid)
	{
		OneTaskWindowInit();
		
		TaskManager.TaskInfo taskInfo = TaskManager.TaskInfo_List[taskid];
		OneTaskName.Text = taskInfo.TaskName;
		OneTaskDesc.Text = taskInfo.TaskDesc;
		
		
		TaskManager.TaskCondInfo taskcondinfo = TaskManager.TaskCondInfo_List[taskid];
		OneTaskCondDesc.Text = taskcondinfo.CondDesc;
		
		OneTaskPreformance.Text = DogsGameDefines.Task_Had_Finish;
		
		ArrayList awardlist = TaskManager.TaskAwardInfo_List[taskid];
		
		if (OneTaskAwardContainer != null)
		{
			DestroyImmediate(OneTaskAwardContainer);
		}
		
		OneTaskAwardContainer = new GameObject();
		OneTaskAwardContainer.name = "OneTaskAwardContainer";
		OneTaskAwardContainer.transform.parent = OneTaskDetailWindow.transform;
		OneTaskAwardContainer.transform.localPosition = new Vector3(-278.0f, -162.0f, -10.0f);
		
		int i = 1;
		foreach (TaskManager.TaskAwardInfo info in awardlist)
		{
			GameObject goods = GetTaskAwardGoods(info.GoodsID);
			goods.transform.parent = OneTaskAwardContainer.transform;
			goods.transform.localPosition = new Vector3(120 * (i - 1), 0.0f, 0.0f);
			
			OneTaskAward[i].Text = "+" + info.Num;
			
			i ++;
		}
		
		for (; i <= 3; i ++)
		{
			OneTaskAward[i].Text = string.Empty;
		}
	}
	
	
	/// <summary>
	/// Returns from one task's detail view to the list, applying the same layout that closing uses.
	/// </summary>
	public void TaskDetailReturnBtnFunc (UIButton btn)
	{
		ChangeTaskState(UI_TASK_STATE.TaskList_State);
	
		TaskDetailReturnBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		OneTaskDetailWindow.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		TaskDetailList.transform.localPosition = new Vector3(0.0f, -11.0f, -10.0f);
	}
	
	
	public void FinishTaskUseCash (UIButton btn)
	{
		// A cost of 0 marks a task that cannot be bought. Any cost at or above the player's cash
		// is refused. For example, a cost of 50 with 50 cash shows the not-enough-diamonds note.
		int diamondForFinish = (int)btn.Data;

		if (diamondForFinish == 0) {
			ExceptionWindowShow(DogsGameDefines.TASK_NOTE_CANNOTUSEMONEY, true);
			return;
		}
		
		if (diamondForFinish >= GameData.instance.AccountInfo.Cash)
		{
			ExceptionWindowShow(DogsGameDefines.HAVENOT_DIA_TO_TASK_FINISH, true);
		}
		else
		{
			UINoteWindow note = new UINoteWindow ();
			
			// Any "xx" in the confirm text is replaced by the cost. Confirming calls
			// UseDiamondToFinishTask.
			note.note1 = DogsGameDefines.TASK_FINISH_USE_DIS_TILE.Replace("xx", diamondForFinish.ToString());
			
			note.UINoteWindowComFirmDele = UseDiamondToFinishTask;
			
			note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
		
			ComfirmCostDiamondNoteAction = UseDiamondToFinishTask;
			
			// Parses the task id stored in the button name by CreateOneTaskDetailInfo.
			// UseDiamondToFinishTask later sends it.
			finishtaskid = Convert.ToInt32(btn.name);
		
			UINoteWindow.instance.AddOneShowToNoteList(note);
			
		}
	}
	
	public void GetAwardForOneTask(UIButton btn){
		
		int taskid = (int)btn.Data;
		
		// Inside the finish popup opened by HasOneTaskFinish the waiting window is called without
		// arguments. From the list it gets (true, true).
		if (task_state == UI_TASK_STATE.TaskFinish_State)
		{
			
			//Do not show the background note window.
			OPCloseConectingWaiting();
		}
		else
		{
			//Need show the background note window.
			OPCloseConectingWaiting(true, true);
		}
		
		NetControl.instance.netbase.TakeTaskAward(taskid);
	}
	
	
	/// <summary>
	/// Runs after an award is taken. From the detail view it simply refreshes the list. Otherwise
	/// it is leaving the finish popup: it restores the tutorial states saved by HasOneTaskFinish,
	/// slides the panel out and refreshes the task list. It also rechecks for more finished tasks
	/// after half a second.
	/// </summary>
	public void AfterGetAwardForOneTask()
	{
		//The task has been finished.
		if (task_state == UI_TASK_STATE.TaskDetail_State)
		{
			DirectFinishTask();
		}
		else
		{
			UITutorial.instance.OverTheTask();
			// task_state is set directly rather than through ChangeTaskState, so the tutorial
			// trigger below fires with the saved states instead of this change.
			task_state = UI_TASK_STATE.Empty_State; 
			
			ChangeShowState((SHOW_STATE)(task_pre_pristate));
			UITutorial.instance.TutorialTrigger(task_pre_pristate, task_pre_secstate);

			FinishTaskBehaviour();
			
			taskdetail_bringback.vec = new Vector3(0.0f,1657.0f,-250.0f);
			
			TaskDetailWindow.uiPanelBase.StartTransition( UIPanelManager.SHOW_MODE.SHOW_MODE_BRINGBACK );
			
			TaskProtectWindow.transform.position = new Vector3(1.0f, -2000.0f, -120.0f);
			
			NetControl.instance.netbase.GetTaskList(0);
			
			StartCoroutine(WaiteForCheckFinishTask(0.5f));
		}
		
	}
	
	private IEnumerator WaiteForCheckFinishTask(float t)
	{
		yield return new WaitForSeconds(t);
		
		GameData.instance.CheckFinishTask();
	}
	
	/// <summary>
	/// Resets the buttons and views to the list layout. Each widget is null-checked, so this can
	/// run before LoadTaskInit or OneTaskWindowInit has resolved them.
	/// </summary>
	public void FinishTaskBehaviour()
	{
		if (TaskDetailCloseBtn != null)
		{
			TaskDetailCloseBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		
		if (OneTaskGetAwardBtn != null)
		{
			OneTaskGetAwardBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		}
		
		if (OneTaskUseCashBtn != null)
		{
			OneTaskUseCashBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		
		if (TaskDetailReturnBtn != null)
		{
			TaskDetailReturnBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		}
		
		if (OneTaskDetailWindow != null)
		{
			OneTaskDetailWindow.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		}
		
		if (TaskDetailList != null)
		{
			TaskDetailList.transform.localPosition = new Vector3(0.0f, -11.0f, -10.0f);
		}
	}
	
	
	
	/// <summary>
	/// Goes back to a cleared list and requests a fresh task list.
	/// </summary>
	public void DirectFinishTask()
	{
		ChangeTaskState(UI_TASK_STATE.TaskList_State);
		
		TaskDetailList.ClearList(true);
		
		FinishTaskBehaviour();
		
		TaskDetailList.UpdateCamera();
		
		TaskRecOnce = true;
		
		NetControl.instance.netbase.GetTaskList(0);
	}
	
	public void UseDiamondToFinishTask ()
	{
		OPCloseConectingWaiting(true, true);
		// finishtaskid was set by FinishTaskUseCash before the confirm note was shown.
		NetControl.instance.netbase.DirectFinishTask(finishtaskid);
	}
	
	/// <summary>
	/// Ids below 10 map to fixed prefabs: 1, 2 and 9 each have one. Any other small id is logged
	/// and gets an empty GameObject, so the caller can still parent it.
	/// </summary>
	private GameObject GetTaskAwardGoods(int goodid)
	{
		if (goodid < 10)
		{
			switch (goodid)
			{
				case 1:
				{
					return HelperTool.NewGameObject("New Prefab/property Task/diamond");
				}
				case 2:
				{
					return HelperTool.NewGameObject("New Prefab/property Task/gold");
				}
				
				 case 9:
                {
                    return HelperTool.NewGameObject("New Prefab/property Task/heartexp");
                }
			
				default:
					Debuger.Log(goodid + "物品不属于任何类型！");
					return new GameObject();
			}
		}
		
		// Ids of 10 and above are looked up in the goods, furniture and clothes tables, in that
		// order, loading the matching icon material first. An id found in none of them falls back
		// to the collect table.
		string path;
		if (GoodsManager.instance.Good_IsExistDictInfo(goodid))
		{
			if (TextureManager.instance != null) {
				TextureManager.instance.LoadTexture("Icon_Goods Material");
			}
			
			path = "New Prefab/Goods/" + GoodsManager.instance.Good_GetDictInfo(goodid).Icon;
		}
		else if (GoodsManager.instance.Furni_IsExistDictInfo(goodid))
		{
			if (TextureManager.instance != null) {
				TextureManager.instance.LoadTexture("Icon_Furniture Material");
			}
			
			path = "New Prefab/furniture/" + GoodsManager.instance.Furni_GetDictInfo(goodid).Icon;
		}
		else if (GoodsManager.instance.Cloth_IsExistDictInfo(goodid))
		{
			if (TextureManager.instance != null) {
				TextureManager.instance.LoadTexture("Icon_Clothes Material");
			}
			
			path = "New Prefab/clothes/" + GoodsManager.instance.Cloth_GetDictInfo(goodid).Icon;
		}
		else
		{
			path = "New Prefab/Collect/" + GoodsManager.instance.Collect_GetDictInfo(goodid).Icon;
		}
		
		GameObject icon = HelperTool.NewGameObject(path);
		
		if (null != icon) {
			// Only these catalog icons are scaled to 0.6. The fixed prefabs above keep their own
			// scale.
			icon.transform.localScale = new Vector3(0.6f, 0.6f);
		}

		return icon;
	}


#region -------------HasOneTaskFinish------
	/// <summary>
	/// Opens the panel straight onto a finished task, with only the get-award button visible. The
	/// tutorial states saved here are restored by AfterGetAwardForOneTask once the award is taken.
	/// </summary>
	public void HasOneTaskFinish(int taskid)
	{
		OneTaskWindowInit();
		
		task_pre_pristate = UITutorial.instance.mPrimaryState;
		task_pre_secstate = UITutorial.instance.mSecondaryState;

		Debuger.Log(""+cur_showstate + "  "+(SHOW_STATE)UITutorial.instance.mPrimaryState);		
		
		// The show state is forced to Task_State before ChangeTaskState, so the tutorial trigger
		// is given Task_State as the current state.
		cur_showstate = SHOW_STATE.Task_State;
		
		ChangeTaskState(UI_TASK_STATE.TaskFinish_State);
		
		TaskProtectWindow.transform.localPosition = new Vector3(0.0f, 1.0f, -120.0f);

		OneTaskDetailWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
		
		TaskDetailList.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		
		TaskDetailCloseBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		TaskDetailReturnBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		OneTaskGetAwardBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		OneTaskUseCashBtn.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		CreateOneTaskDetailInfoForFinish(taskid);
		
		taskdetail_bringforward.vec = new Vector3(0.0f,0.0f,-250.0f);
		
		TaskDetailWindow.uiPanelBase.StartTransition( UIPanelManager.SHOW_MODE.SHOW_MODE_BRING );

		OneTaskGetAwardBtn.Data = taskid;

		StartCoroutine(HasOneTaskFinishPS());
		
		// Task 9016 alone also reports a count event through the analytics plugin.
		if(taskid == 9016){
			CalneTia.PluginUtils.UMengCountEvent("0219");
		}
	}
	
	private IEnumerator HasOneTaskFinishPS()
	{
		// The particle effect starts 0.4 seconds after the panel begins sliding in.
		yield return new WaitForSeconds(0.4f);
		
		CreateTaskFinishPS();
	}
	
	private void CreateTaskFinishPS()
	{
		GameObject nguiParticS = HelperTool.NewGameObject("01_Particles/UI/TaskFinish");
		nguiParticS.transform.position = new Vector3(10000.0f, 10200.0f, 10300.0f);
		// The effect object is destroyed two seconds after it is spawned.
		Destroy(nguiParticS, 2.0f);
	}
	#endregion
	
	
#region -------------DailyReward------
	/// <summary>
	/// A positive day count shows that day once and then becomes -1, so later calls only close the
	/// window. A value of 0, or any negative other than -1, does nothing.
	/// </summary>
	public void DailyRewardShow()
	{
		//Check if today had show the daily window Or not.
		if (GameData.instance.continuedays > 0)
		{
			if (UIDailyReward.instance != null)
			{
				UIDailyReward.instance.ShowDay(GameData.instance.continuedays);
			}
			
			GameData.instance.continuedays = -1;
		}
		else if (GameData.instance.continuedays == -1)
		{
			if (UIDailyReward.instance != null)
			{
				UIDailyReward.instance.CloseDay();
			}
		}
	}
	
	/// <summary>
	/// Resolves the login reward widgets by scene name, builds fresh reward lists, creates the
	/// items and slides the window in.
	/// </summary>
	public void DailyRewardWindow(int player_days)
	{
		randomid = new List<string>();
		ISdailyrewardshow = true;
		IsCollect = false;
		
		
		
		finallyrandomid = -1;
		
		
		GameObject.Find("Login Reward Title").GetComponent<SpriteText>().Text = DogsGameDefines.UIDailyWishTitile;
		
		login_reward_window = (UIPanel)GameObject.Find("Login Reward Window").GetComponent("UIPanel");
		login_reward_collect = (UIButton)GameObject.Find("Login Reward Collect").GetComponent("UIButton");
		login_reward_collect.scriptWithMethodToInvoke = this;
		login_reward_collect.methodToInvoke = "CollectLoginReward";
		
		login_reward_scrollist_container = (UIPanel)GameObject.Find("Login Reward ScrollList Container").GetComponent("UIPanel");
		login_reward_scrollist = (UIScrollList)GameObject.Find("Login Reward ScrollList").GetComponent("UIScrollList");
		login_reward_scrollist.touchScroll = false;
		
		login_reward_listcontainer = (UIListItemContainer)GameObject.Find("Login Reward ListContainer").GetComponent("UIListItemContainer");
		login_reward_check = (UIButton)GameObject.Find("Login Reward Check").GetComponent("UIButton");
		login_reward_itembtn = (UIButton)GameObject.Find("Login Reward Itembtn").GetComponent("UIButton");
		
		reward_gem = GameObject.Find("Login Reward Gem");
		reward_gold = GameObject.Find("Login Reward Gold");
		reward_cash = GameObject.Find("Login Reward Cash");
		
		dailyreward_roll = Resources.Load("01_Particles/UI/dailyreward_roll");
		
		// Days above 5 are capped, so 8 becomes 5 while 3 stays 3.
		if(player_days > 5){
			continuous_day = 5;
		}
		else{
			continuous_day = player_days;
		}
		
		DailyRewardRandomList = new ArrayList();//每日任务奖励
		
		DailyRondomInfo = new ArrayList();//随机点击金币等道具的列表
		
		InstantiateLoginItem();
		
		ProtectWindowShow(true);
		
		login_reward_window.StartTransition(UIPanelManager.SHOW_MODE.SHOW_MODE_BRING );
	}
	#endregion
}
