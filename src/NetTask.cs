/*
 * Receives task messages from the server through a lazily created singleton and routes them to
 * GameData and to UI singletons that may be absent. A finished task is either handed to the open
 * task list or queued in GameData.FinishTaskList, and a successful award claim removes it from
 * that list. A received task list is filtered on Android, stored in GameData, then pushed to the
 * tutorial and house UI. Failure replies mostly just close the house UI's waiting indicator.
 */
using UnityEngine;

using protocol.TaskProto;

public class NetTask : ClientRequest.IReceiveRequest
{
    private static NetTask sInstance;

    public NetTask()
    {

    }


    public static NetTask instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new NetTask();
            }
            return sInstance;
        }
    }

    public void On_LS2C_HasOneTaskFinished(protocol.PtCntUserTaskInfo usertask, int sessionID)
    {
        Debuger.Log("On_LS2C_HasOneTaskFinished");
        // The UI is only told while no level load has started and the loading scene is not
        // current; otherwise the task falls through to FinishTaskList.
        if (LoadingLevelControl.instance != null && LoadingLevelControl.instance.Load_State == LoadingLevelControl.LOAD_STATE.Unstart_State && Application.loadedLevelName != "LoadingLevel" )
        {
            if (UITutorial.instance != null)
            {
                UITutorial.instance.HasOneTaskFinished(usertask.TaskID);
            }
            switch (newGameMain.instance.curScene)
            {
                case newGameMain.GameScene._GAMEHOUSE:
                case newGameMain.GameScene._GAMESTREET:
                case newGameMain.GameScene._GAMEPARK:
                case newGameMain.GameScene._FRIENDSHOUSE:
                case newGameMain.GameScene._GAMEBACKYARD:
                case newGameMain.GameScene._FRIENDSBACKYARD:
                    // In these six scenes, with the house task list on screen, the house UI takes
                    // the task and the early return skips queuing it; other scenes and states
                    // queue it.
                    if (UIHouse.instance != null
                        && UIHouse.instance.task_state == UIHouse.UI_TASK_STATE.TaskList_State)
                    {
                        UIHouse.instance.HasOneTaskFinish(usertask.TaskID);
                        
                        return;
                    }
                    break;
            }
        }
        GameData.instance.FinishTaskList.Add(usertask.TaskID);
    }
    public void On_LS2C_HasOneTaskAppear(protocol.PtCntUserTaskInfo usertask, int sessionID) { }

    public void On_LS2C_GetTaskListFail(protocol.PtKeyValueInfo errinfo, byte tasktype, int sessionID)
    {
        Debuger.Log("On_LS2C_GetTaskListFail");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
        }
    }

    public void On_LS2C_GetTaskListOK(byte tasktype, protocol.PtCntUserTaskList taskList, int sessionID) {

        Debuger.Log("On_LS2C_GetTaskListOK" + taskList.Count);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Walks backwards so RemoveAt does not shift entries not yet visited; IDs 2038 through
            // 2050 inclusive are dropped on Android only.
            for (int i = taskList.Count - 1; i >= 0; i--)
            {
                protocol.PtCntUserTaskInfo info = taskList[i];
                if (info.TaskID >= 2038 && info.TaskID <= 2050)
                {
                    taskList.RemoveAt(i);
                }
            }
        }
        GameData.instance.ChangeTaskNum(taskList);
        GameData.instance.ReSetPlayerTaskList(taskList);
        if (UITutorial.instance != null)
            UITutorial.instance.ReSetCurTutorial(GameData.instance.PlayerTaskList);

        if (UIHouse.instance != null)
        {
            UIHouse.instance.QuickTask();
            // QuickTask runs on every list reply, but the item rebuild and the closing of the
            // waiting indicator happen only in the list state and only while TaskRecOnce is set,
            // which is then cleared.
            if (UIHouse.instance.task_state != UIHouse.UI_TASK_STATE.TaskList_State)
                return;
            if (!UIHouse.instance.TaskRecOnce)
                return;
            UIHouse.instance.TaskRecOnce = false;
            UIHouse.instance.CreateTaskItem();
            UIHouse.instance.OPCloseConectingWaiting(false);

        }


    }
    public void On_LS2C_DirectFinishTaskFail(protocol.PtKeyValueInfo errinfo,int taskid,int sessionID)
    {
        Debuger.Log("On_LS2C_DirectFinishTaskFail");
    }
    public void On_LS2C_DirectFinishTaskOK(int taskid, int sessionID)
    {
        Debuger.Log("On_LS2C_DirectFinishTaskOK");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            UIHouse.instance.DirectFinishTask();
        }
    }

    public void On_LS2C_TakeTaskAwardFail(protocol.PtKeyValueInfo errinfo,int taskid,int sessionID)
    {
        Debuger.Log("On_LS2C_TakeTaskAwardFail");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
        }
    }
    public void On_LS2C_TakeTaskAwardOK(int taskid, int sessionID)
    {
        Debuger.Log("On_LS2C_TakeTaskAwardOK");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            UIHouse.instance.AfterGetAwardForOneTask();
        }
        // Removes only the first entry matching taskid, so a task queued twice stays in the list
        // once.
        for (int i = 0; i < GameData.instance.FinishTaskList.Count; i++)
        {
            if ((int)GameData.instance.FinishTaskList[i] == taskid)
            {
                GameData.instance.FinishTaskList.RemoveAt(i);
                break;
            }
        }
    }
}
