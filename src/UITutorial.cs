/*
 * Drives the step-by-step tutorial overlay for the player's current task. ReSetCurTutorial picks a
 * task from the server task list that has tutorial data and loads its entries. After that,
 * interface changes reported through TutorialTrigger show the first entry matching the scene and
 * the primary and secondary state. Showing an entry places a swinging arrow and/or prompt text
 * under UI Container, and it may arm an attribute check that CheckCurAttribute completes later.
 * FinishCurTutorial advances through consecutive entries of the same interface, while a separate
 * hand animation loops between two points whenever MTU_Flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITutorial : MonoBehaviour{

    private static UITutorial sInstance;
    public static UITutorial instance{
        get{
            // Falls back to looking up the UI Container object when Start has not registered the
            // instance yet. Returns null if that object or its component is missing.
            if (sInstance == null)
            {
                GameObject container = GameObject.Find("UI Container");
                if (container != null)
                {
                    sInstance = container.GetComponent<UITutorial>();
                }
            }
            return sInstance;
        }
    }

    /// <summary>
    /// ID of the task whose tutorial is loaded; 0 means none, and both OverTheTask and
    /// ReSetCurTutorial set it back to 0.
    /// </summary>
    private int CurTask;
    /// <summary>
    /// Tutorial entries for CurTask, kept in list order. ShowListIndex points into this list, and
    /// FinishCurTutorial relies on that order.
    /// </summary>
    private List<TUTORIAL_INFO>  cur_tutorial;
    /// <summary>
    /// Set only while cur_tutorial holds entries for a listed task. TutorialTrigger and
    /// GoToAssignStepTutorial do nothing without it.
    /// </summary>
    private bool HaveTutorial;
    public bool ShowTutorial;
    private bool ShowTutorialArrow;         //Flag for the arrow(grab icon) is showing
    private bool ShowTutorialWord;          //Flag of prompt words are displayed
    /// <summary>
    /// Loader type of the entry on screen, reset to TUTORIAL_NONE whenever the overlay is hidden.
    /// </summary>
    private byte ShowTutorialType;
    private Vector3 ShowTutorialPosi;
    private byte ShowStep;                  //Current Step of teaching
    private int ShowListIndex;              //Number of rows showing tutorial in tutorial list
    private bool CurTaskFinish;             //Flag of current task finished
    private int mScene;
    /// <summary>
    /// Last interface state reported through TutorialTrigger. The step methods and
    /// ReCurStateTutorialTrigger match entries against it.
    /// </summary>
    public int mPrimaryState;
    /// <summary>
    /// -1 marks an interface with no secondary state, and such a state never matches a wildcard
    /// entry.
    /// </summary>
    public int mSecondaryState = -1;
    private UIButton TutorialArrow;
    private SpriteText TutorialWord;
    private Color curcolor;
    private int color_a;                    //Current transparency
    private bool CheckAttribute;
    /// <summary>
    /// Property and minimum percent that CheckCurAttribute compares reports against while
    /// CheckAttribute is armed.
    /// </summary>
    private protocol.EnumDogProp CheckAttributeType;
    private int CheckPrecent;
    private Vector3 DeltaPos = new Vector3(0f,0f,0f);     //Change in the location
    private int delta_posi;                 //The location of change
    /// <summary>
    /// Swing counter for the arrow, stepped by 5 each frame and wrapped from 100 back to -100.
    /// </summary>
    private int cal_pos_num;
    /// <summary>
    /// Task window and the arrow position derived from it. Both are looked up once and then reused.
    /// </summary>
    private GameObject TaskIcon;
    private Vector3 TaskIconPosi;
    private bool MTU_Flag;   //Motion tutorial
    /// <summary>
    /// Endpoints of the hand animation; ShowMotionTutorial gives both the same z value.
    /// </summary>
    private Vector3 MTU_StartPosi;
    private Vector3 MTU_EndPosi;
    private Transform TutorialHand; //Hand icon
    /// <summary>
    /// Distance the hand moves per second in world units.
    /// </summary>
    private float HandMoveSpeed = 200f;

	// Use this for initialization
	void Start () {
        // Registers itself unless the instance getter has already found it.
        if (sInstance == null)
        {
            sInstance = this.gameObject.GetComponent<UITutorial>();
        }

        HaveTutorial = false;
        ShowTutorial = false;
        CurTaskFinish = false;
        CheckAttribute = false;
        CurTask = 0;
        ShowListIndex = 0;
        // Entries are matched against this scene number.
        mScene = (int)newGameMain.instance.curScene;
        curcolor = new Color(1f, 1f, 1f, 1f);
        if (GameData.instance.PlayerTaskList!=null)
        {
            // Loading the tutorial here also runs TutorialTrigger with the current stored states,
            // so an entry for that state can appear right away.
            ReSetCurTutorial(GameData.instance.PlayerTaskList);
            // Each scene hands its pending task to its own manager, but only when that task is
            // current and unfinished.
            switch (newGameMain.instance.curScene)
            {
            case newGameMain.GameScene._GAMEHOUSE:
                if (CheckCurTaskAndUnFinished((int)DogsGameDefines.TASK_ID.FurTunCheckBlankCellTask))
                    FurniControlManager.instance.DisposeCollectTask();
                break;
            case newGameMain.GameScene._GAMESTREET:
                if (CheckCurTaskAndUnFinished((int)DogsGameDefines.TASK_ID.StreetEventCmpltTask))
                    StreetManager.instance.DisposeEventTask();
                break;
            case newGameMain.GameScene._GAMEPARK:
                if (CheckCurTaskAndUnFinished((int)DogsGameDefines.TASK_ID.UnderPlayHuntForAnimalTask))
                    ParkRayCast.instance.DisposeCatchAnimalTask();
                break;
            default:
                break;
            }
        }
	}

    // Update is called once per frame
    void Update()
    {
        //Show cue icon
        if (ShowTutorial && ShowTutorialArrow)
        {
            //Flicker motion
            DeltaPos = cal_pos_num * 0.03f * (TutorialArrow.transform.rotation * Vector3.left);
            // Each frame the arrow moves cal_pos_num*0.03 along its rotated left axis. cal_pos_num
            // climbs 5 at a time to 100, then restarts at -100, so the movement reverses each
            // cycle, and a full -100..100 cycle sums to zero displacement.
            if(cal_pos_num >= 100)
            {
                cal_pos_num = -105;
            }
            cal_pos_num += 5;
            TutorialArrow.transform.localPosition = TutorialArrow.transform.localPosition + DeltaPos;
        }

        // The hand animation runs whether or not a tutorial entry is shown.
        MotionTutorialUpdate();
    }

    #region Interface other pages invoke

    private void CheckToStartCheck(TUTORIAL_INFO ti)
    {
        CheckAttribute = false;
        // The check is armed only when the entry names a property other than PRT_None and a
        // nonzero percent. Any other entry disarms it.
        if(ti.CheckAttribute != (int)protocol.EnumDogProp.PRT_None && ti.CheckPercent != 0)
        {
            CheckAttribute = true;
            CheckAttributeType = (protocol.EnumDogProp)ti.CheckAttribute;
            CheckPrecent = ti.CheckPercent;
        }
    }

    private void OverAttributeCheck()
    {
        CheckAttribute = false;
    }

    public bool CheckCurAttribute(protocol.EnumDogProp dogprop, int percent)
    {
        // Returns true and finishes the step only when a check is armed, the property matches and
        // the percent reaches the threshold. For example, with CheckPrecent 60, a report of 60
        // finishes the step and 59 does not.
        if(CheckAttribute)
        {
            if(dogprop == CheckAttributeType)
            {
                if(percent>=CheckPrecent)
                {
                    FinishCurTutorial();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /*Complete current tutorial step
     * If the next entry belongs to the same interface (scene, primary and secondary state),
     * it is shown, otherwise the tutorial is hidden*/
    public void FinishCurTutorial()
    {
        // Calls made while nothing is shown are ignored, so extra completion reports cannot skip
        // entries.
        if (!HaveTutorial || !ShowTutorial) return;

        // Advancing goes by list position, not by TaskStep, so entries for one interface must sit
        // next to each other in cur_tutorial.
        ShowListIndex++;
        //Next tutorial info belongs to the same interface
        if (cur_tutorial.Count > ShowListIndex && cur_tutorial[ShowListIndex].Scene== cur_tutorial[ShowListIndex-1].Scene
            && cur_tutorial[ShowListIndex].PrimaryIF == cur_tutorial[ShowListIndex - 1].PrimaryIF
            && cur_tutorial[ShowListIndex].SecondaryIF == cur_tutorial[ShowListIndex - 1].SecondaryIF)
        {
            ShowStep = cur_tutorial[ShowListIndex].TaskStep;
            ShowHideTutorial(true, cur_tutorial[ShowListIndex]);
            CheckToStartCheck(cur_tutorial[ShowListIndex]);
            CalneTia.PluginUtils.UMengCountEvent(cur_tutorial[ShowListIndex].eventId);
        }
        else
        {
            // Leaving the run of entries for this interface resets the position, and the next
            // trigger searches from the start of the list.
            ShowStep = 0;
            ShowListIndex = 0;
            ShowHideTutorial(false);
            OverAttributeCheck();
        }
    }

    /*Back to last step of tutorial*/
    public void ReturnToLastTutorial()
    {
        // From step 1 this asks for step 0, which GoToSpecificSetpTutorial treats as a request to
        // hide.
        if (ShowStep > 0)
        {
            GoToSpecificSetpTutorial((byte)(ShowStep - 1));
        }
    }

    /*Go to the tutorial of the specified step
     * parameters: step of the tutorial to show*/
    private void GoToSpecificSetpTutorial(byte step)
    {
        if (step > 0)
        {
            for (int i = 0; i < cur_tutorial.Count; i++)
            {
                // Only the first entry carrying the step is considered. If it belongs to another
                // interface, the loop breaks and the tutorial is hidden instead of searching
                // further.
                if (cur_tutorial[i].TaskStep == step)
                {
                    if (cur_tutorial[i].Scene == mScene
                        && cur_tutorial[i].PrimaryIF == mPrimaryState)
                    {
                        // SecondaryIF -2 acts as a wildcard that matches any secondary state
                        // except -1.
                        if (cur_tutorial[i].SecondaryIF == mSecondaryState
                            || (mSecondaryState != -1 && cur_tutorial[i].SecondaryIF == -2))
                        {
                            ShowStep = step;
                            ShowListIndex = i;
                            ShowHideTutorial(true, cur_tutorial[i]);
                            CheckToStartCheck(cur_tutorial[i]);
                            CalneTia.PluginUtils.UMengCountEvent(cur_tutorial[i].eventId);
                            return;
                        }
                    }
                    break;
                }
            }
        }
        // Reached when step is 0 or when no entry for the current interface was found.
        if (HaveTutorial && ShowTutorial)
        {
            ShowStep = 0;
            ShowListIndex = 0;
            ShowHideTutorial(false);
            OverAttributeCheck();
        }
    }

    public void ClearCurTutorial()
    {
        // This runs even when nothing is shown. It leaves CurTask and HaveTutorial intact, so a
        // later trigger can show entries again.
        ShowStep = 0;
        ShowListIndex = 0;
        ShowHideTutorial(false);
        OverAttributeCheck();
    }

    /*Trigger the tutorial when the interface state changes,
     * namely when the primary or secondary state changes*/
    public void TutorialTrigger(int PrimaryState, int SecondaryState)
    {
        // The states are stored before any check, so later step lookups and
        // ReCurStateTutorialTrigger use them even when no tutorial is loaded.
        mPrimaryState = PrimaryState;
        mSecondaryState = SecondaryState;
        if (HaveTutorial)
        {
            // While the task is unfinished, or while the task-finish screen is open, the first
            // entry matching the scene, primary state and secondary state (or the -2 wildcard) is
            // shown.
            if(!CurTaskFinish || (mPrimaryState == (int)UIHouse.SHOW_STATE.Task_State && mSecondaryState == (int)UIHouse.UI_TASK_STATE.TaskFinish_State))
            {
                for (int i = 0; i < cur_tutorial.Count; i++)
                {
                    if (cur_tutorial[i].Scene == mScene && cur_tutorial[i].PrimaryIF == PrimaryState)
                    {
                        if (cur_tutorial[i].SecondaryIF == SecondaryState
                            || (SecondaryState != -1 && cur_tutorial[i].SecondaryIF == -2))
                        {
                            ShowStep = cur_tutorial[i].TaskStep;
                            ShowListIndex = i;
                            ShowHideTutorial(true, cur_tutorial[i]);
                            CheckToStartCheck(cur_tutorial[i]);
                            CalneTia.PluginUtils.UMengCountEvent(cur_tutorial[i].eventId);
                            return;
                        }
                    }
                }
            }
            else if (CurTaskFinish)
            {
                // Once the task is done, the empty house state points at the task window. The
                // detail view of that same task points at its award button.
                if (mPrimaryState == (int)UIHouse.SHOW_STATE.Empty_State && mSecondaryState == -1)
                {
                    ShowTutorialForTaskFinish();
                    return;
                }
                if (mPrimaryState == (int)UIHouse.SHOW_STATE.Task_State && mSecondaryState == (int)UIHouse.UI_TASK_STATE.TaskDetail_State 
                    && UIHouse.instance!=null
                    && UIHouse.instance.LastTaskID == CurTask)
                {
                    ShowTutorialForTaskFinish2();
                    return;
                }
            }
            // Any state without a matching entry hides the overlay and disarms the check.
            OverAttributeCheck();
            ShowHideTutorial(false);
        }
    }

    /*Check whether a tutorial entry is triggered by the given state, with exceptions*/
    private bool TutorialTriggerCheck(int ti,int PrimaryState,int SecondaryState)
    {
        // Task 1001 on the task-finish screen counts as triggered regardless of entry ti.
        if (CurTask == 1001 && PrimaryState == (int)UIHouse.SHOW_STATE.Task_State && SecondaryState==(int)UIHouse.UI_TASK_STATE.TaskFinish_State)
            return true;
        if (!CurTaskFinish
            && cur_tutorial[ti].Scene == mScene 
            && cur_tutorial[ti].PrimaryIF == PrimaryState
            && (cur_tutorial[ti].SecondaryIF == SecondaryState 
                || (SecondaryState != -1 && cur_tutorial[ti].SecondaryIF == -2)))
        {
            return true;
        }
            
        else
            return false;
    }

    /*Re-trigger the tutorial for the current state*/
    public void ReCurStateTutorialTrigger()
    {
        TutorialTrigger(mPrimaryState, mSecondaryState);
    }

    /*Trigger the tutorial based on step*/
    public void GoToAssignStepTutorial(int step)
    {
        if (HaveTutorial)
        {
            // Unlike GoToSpecificSetpTutorial, this keeps scanning past entries of the step that
            // belong to other interfaces. It also ignores CurTaskFinish.
            for (int i = 0; i < cur_tutorial.Count; i++)
            {
                if (cur_tutorial[i].TaskStep == step &&
                    cur_tutorial[i].Scene == mScene &&
                    cur_tutorial[i].PrimaryIF == mPrimaryState)
                {
                    if (cur_tutorial[i].SecondaryIF == mSecondaryState
                        || (mSecondaryState != -1 && cur_tutorial[i].SecondaryIF == -2))
                    {
                        ShowStep = cur_tutorial[i].TaskStep;
                        ShowListIndex = i;
                        ShowHideTutorial(true, cur_tutorial[i]);
                        CalneTia.PluginUtils.UMengCountEvent(cur_tutorial[i].eventId);
                        CheckToStartCheck(cur_tutorial[i]);
                        return;
                    }
                }
            }
            //If no step of the tutorial was found, shut down everything
            OverAttributeCheck();
            ShowHideTutorial(false);
        }
    }

    #endregion

    #region Self invocation part

    /*Reset the current tutorial according to the task list, 
     * if no task has a corresponding tutorial, it will be closed*/
    public void ReSetCurTutorial(protocol.PtCntUserTaskList tasklist)
    {
        // Scans tasks in list order and stops at the first one that is either the loaded task or
        // any task with tutorial data. The loaded task is kept as is with its finish flag
        // untouched; a task with tutorial data replaces it.
        foreach(protocol.PtCntUserTaskInfo taskInfo in tasklist)
        {
            if(taskInfo.TaskID == CurTask)
            {
                CurTask = taskInfo.TaskID;
                return;
            }
            else if(TutorialConfig.Tutorial_IsExistDictInfo(taskInfo.TaskID))
            {
                CurTask = taskInfo.TaskID;
                // Any state at or above COMPLETED counts as finished, which sends later triggers
                // to the task-finish prompts.
                if (taskInfo.State >= (int)protocol.EnumUserTaskState.USER_TASK_STATE_COMPLETED)
                {
                    CurTaskFinish = true;
                }
                else
                {
                    CurTaskFinish = false;
                }
                cur_tutorial = TutorialConfig.Tutorial_GetDictInfo(taskInfo.TaskID);
                HaveTutorial = true;

                // Hides the previous task's entry before triggering the new one with the last
                // known interface state.
                if(ShowTutorial)
                {
                    ShowHideTutorial(false);
                }
                TutorialTrigger(mPrimaryState, mSecondaryState);

                return;
            }
        }
        // No listed task has tutorial data, so everything is switched off and CurTask becomes 0.
        OverAttributeCheck();
        HaveTutorial = false;
        CurTask = 0;
        ShowHideTutorial(false);
    }

    /*Hide the tutorial arrow and the prompt words*/
    private void ShowHideTutorial(bool isshow)
    {
        // Hiding scales the arrow and text to zero instead of destroying them, so the next show
        // reuses the same objects.
        if(ShowTutorial)
        {
            if(ShowTutorialArrow && TutorialArrow != null)
            {
                TutorialArrow.transform.localScale = new Vector3(0, 0, 0);
                ShowTutorialArrow = false;
            }
            if(ShowTutorialWord && TutorialWord != null)
            {
                TutorialWord.transform.localScale = new Vector3(0, 0, 0);
                ShowTutorialWord = false;
            }
        }
        ShowTutorial = false;
        ShowTutorialType = (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_NONE;
    }
    /*Show the arrow and the prompt words according to the tutorial info*/
    private void ShowHideTutorial(bool isshow, TUTORIAL_INFO ti){
        // ARROW and BOTH place the arrow at the entry's position and rotation, and WORD and BOTH
        // place the text. An ARROW-only entry hides leftover text, and a WORD-only entry hides a
        // leftover arrow.
        if (ti.LoaderType == (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_ARROW 
            || ti.LoaderType == (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_BOTH)
        {
            // The first use instantiates the prefab under UI Container. Later uses restore scale 1
            // only if the arrow was hidden.
            if(TutorialArrow == null)   //ask icon ---> arrow
            {
                TutorialArrow = HelperTool.NewGameObject("New Prefab/MainHouseUI/TutorialArrow").GetComponent<UIButton>();
                TutorialArrow.transform.parent = GameObject.Find("UI Container").transform;
            }
            else if(!ShowTutorialArrow)
            {
                TutorialArrow.transform.localScale = new Vector3(1,1,1);
            }
            TutorialArrow.transform.localPosition = ti.TargetPosi;
            TutorialArrow.transform.localEulerAngles = ti.TargetEalur;
            color_a = 255;
            ShowTutorialArrow = true;
            if (ti.LoaderType == (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_ARROW && ShowTutorialWord)
            {
                TutorialWord.transform.localScale = new Vector3(0, 0, 0);
                ShowTutorialWord = false;
            }
        }
        if (ti.LoaderType == (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_WORD
            || ti.LoaderType == (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_BOTH)
        {
            if(TutorialWord == null)
            {
                TutorialWord = HelperTool.NewGameObject("New Prefab/MainHouseUI/TutorialWord").GetComponent<SpriteText>();
                TutorialWord.transform.parent = GameObject.Find("UI Container").transform;
            }
            else if(!ShowTutorialWord)
            {
                TutorialWord.transform.localScale = new Vector3(1, 1, 1);
            }
            TutorialWord.transform.localPosition = ti.LoaderWordPosi;
            TutorialWord.Text = ti.LoaderWord;
            ShowTutorialWord = true;
        }
        ShowTutorial = true;
        ShowTutorialType = ti.LoaderType;
        if(ti.LoaderType == (byte)DogsGameDefines.TUTORIAL_SHOWTYPE.TUTORIAL_WORD
            && ShowTutorialArrow)
        {
            TutorialArrow.transform.localScale = new Vector3(0, 0, 0);
            ShowTutorialArrow = false;
        }
    }

    /*When the task ends show teaching*/
    private void ShowTutorialForTaskFinish()
    {
        
        // The arrow is made visible before the task window check below. If that window is missing,
        // the method hides the arrow again and returns.
        if(TutorialArrow == null)
        {
            TutorialArrow = HelperTool.NewGameObject("New Prefab/MainHouseUI/TutorialArrow").GetComponent<UIButton>();
            TutorialArrow.transform.parent = GameObject.Find("UI Container").transform;
        }
        else if (!ShowTutorialArrow)
        {
            TutorialArrow.transform.localScale = new Vector3(1, 1, 1);
        }

        if (TaskIcon == null)
        {
            TaskIcon = GameObject.Find("PlayerTask Window");
            if(TaskIcon == null)
            {
                Debuger.Log("TaskIconNull.......................................");
                TutorialArrow.transform.localScale = new Vector3(0, 0, 0);
                ShowTutorialArrow = false;
                return; 
            }
            // The arrow sits 100 units right of the window and 10 nearer along z, and the text
            // goes another 200 right and 25 lower. These positions are cached, so later calls
            // ignore any movement of the window.
            TaskIconPosi = TaskIcon.transform.position + new Vector3(100f, 0f, -10f);
        }
        TutorialArrow.transform.position = TaskIconPosi;
        
        ShowTutorial = true;
        ShowTutorialArrow = true;
        if(TutorialWord == null)
        {
            TutorialWord = HelperTool.NewGameObject("New Prefab/MainHouseUI/TutorialWord").GetComponent<SpriteText>();
            TutorialWord.transform.parent = GameObject.Find("UI Container").transform;
        }
        else if (!ShowTutorialWord)
        {
            TutorialWord.transform.localScale = new Vector3(1, 1, 1);
        }
        TutorialWord.transform.position = TaskIconPosi + new Vector3(200f, -25f, 0f);
        TutorialWord.Text = DogsGameDefines.TaskFinishPromot;
        ShowTutorialWord = true;
    }

    /*After the task ends, point at the award button of the task*/
    private void ShowTutorialForTaskFinish2()
    {
        

        if (TutorialArrow == null)
        {
            TutorialArrow = HelperTool.NewGameObject("New Prefab/MainHouseUI/TutorialArrow").GetComponent<UIButton>();
            TutorialArrow.transform.parent = GameObject.Find("UI Container").transform;
        }
        else if (!ShowTutorialArrow)
        {
            TutorialArrow.transform.localScale = new Vector3(1, 1, 1);
        }

        

        // Reads the award button's position on every call, unlike the cached task window position.
        TutorialArrow.transform.position = UIHouse.instance.OneTaskGetAwardBtn.transform.position + new Vector3(100f, 0f, 0f);

        ShowTutorial = true;
        ShowTutorialArrow = true;
        // The words of an earlier step are hidden.
        if (ShowTutorialWord)
        {
            TutorialWord.transform.localScale = new Vector3(0, 0, 0);
        }
        ShowTutorialWord = false;
    }

    /*Called when a task is finished*/
    public void HasOneTaskFinished(int taskid)
    {
        // Only the flag changes here; the overlay switches to the finish prompts on the next
        // TutorialTrigger.
        if (taskid == CurTask)
            CurTaskFinish = true;
        if (taskid == (int)DogsGameDefines.TASK_ID.FirstPracticeDressTask && UIHouse.instance != null)
            UIHouse.instance.PracticeCheckFrist();
    }

    /*Check if this is the current task and not yet completed*/
    public bool CheckCurTaskAndUnFinished(int taskid)
    {
        if (taskid == CurTask && !CurTaskFinish)
            return true;
        return false;
    }

    public void OverTheTask()
    {
        // Leaves the overlay and CurTaskFinish as they are, so the next ReSetCurTutorial can load
        // any task that has tutorial data.
        CurTask = 0;
        HaveTutorial = false;
    }

    /*Judge whether no tutorial is currently shown*/
    public bool CheckTaskFinish()
    {
        if (!ShowTutorial)
            return true;
        return false;
    }

    public void ShowMotionTutorial(Vector3 StartPosi, Vector3 EndPosi)
    {
        MTU_Flag = true;
        MTU_StartPosi = StartPosi;
        MTU_EndPosi = EndPosi;
        // Both points get a z 50 less than the original start's z. For example, start z 0 and end
        // z 20 both become -50.
        MTU_StartPosi.z = MTU_EndPosi.z = MTU_StartPosi.z - 50f;
        // Each call instantiates a new hand object, which DismissMotionTutorial later destroys.
        TutorialHand = HelperTool.NewGameObject("New Prefab/MainHouseUI/TutorialHand").transform;
        TutorialHand.position =  MTU_StartPosi;
    }

    private void MotionTutorialUpdate()
    {
        if (MTU_Flag)
        {
            float tdistance = Vector3.Distance(TutorialHand.position,MTU_EndPosi);
            // Once the hand is within 0.0001 of the end, it jumps back to the start, so the motion
            // loops.
            if (tdistance < 0.0001)
            {
                TutorialHand.position = MTU_StartPosi;
            }
            else
            {
                // The step is clamped so the hand lands exactly on the end. At 200 units per
                // second and 0.02 s per frame, it moves 4 units each frame.
                float tdelta = HandMoveSpeed * Time.deltaTime;
                if (tdelta > tdistance)
                {
                    TutorialHand.position = MTU_EndPosi;
                }
                else
                {
                    TutorialHand.position += (MTU_EndPosi - TutorialHand.position).normalized * tdelta;
                }
            }
        }
    }

    public void DismissMotionTutorial()
    {
        // Clearing the flag first stops MotionTutorialUpdate from touching the hand once it is
        // destroyed.
        MTU_Flag = false;
        Destroy(TutorialHand.gameObject);
    }

    #endregion




}
