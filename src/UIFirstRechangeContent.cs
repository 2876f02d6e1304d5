/*
 * Runs the first-recharge screen. Show queues GetFirstRechngeInfo, which stores the activity id
 * and, if the end time has not yet passed, starts a one-second countdown in ActivityTime. OnClick
 * checks the typed diamond amount in stages: it must parse, be positive, pass the account check
 * and belong to a VIP. Only then does it queue JoninActivity with that amount.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class UIFirstRechangeContent : BaseUIContent
{
    public MyTextField InputDiamondNum;
    public SpriteText ActivityShowText;
    public SpriteText ActivityTime;
    public SpriteText BtnShowText;
    public SpriteText NoteText;
    public SpriteText ActivityTitle;
    public System.DateTime ActivityEndTime = new System.DateTime();

    public bool IsTimeArrive = false;

    public int ActivityId = 0;

    int InputNum = 0;

    protected override void Start()
    {
        ActivityShowText.Text = DogsGameDefines.FirstRechangeTimeShowText;
        //点击按钮的文字显示
        BtnShowText.Text = DogsGameDefines.CollectShowText; ;
        NoteText.Text = DogsGameDefines.FirstRechangeNote;
        ActivityTitle.Text = DogsGameDefines.FirstRechangeTitle;
        base.Start();
    }
    public override void Show(object mood)
    {
        base.Show(mood);
        MyRequestChecker.AddOneRequest(GetFirstRechngeInfo);
    }



    public void OnClick(UIButton btn)
    {
        // Example: "abc" fails to parse and "0" is not positive, so both show the input note. "50"
        // goes on to the account check, which shows no message here when it fails.
        if (int.TryParse(InputDiamondNum.Text, out InputNum))
        {
            if (InputNum > 0)
            {
                if (MyExceptionManager.instance.CheckAccountNum(0, InputNum))
                {
                    if (PlayerShowInfo.IsVIPs(GameData.instance.RoleInfo.C_IsVip))
                    {
                        MyRequestChecker.AddOneRequest(JoninActivity);
                    }
                    else
                    {
                        MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.OnlyToVIp);
                    }
                }
            }
            else
            {
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GodofWealthInputNote);
            }
        }
        else
        {
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GodofWealthInputNote);
        }
    }


    /// <summary>
    /// Stops a second repeating invoke from starting while a countdown is already running.
    /// </summary>
    bool isgoldbagcountdown = false;

    private void ShowOrHideSwingDogTime(bool ishow)
    {
        if (ishow)
        {
            if (isgoldbagcountdown)
            {
                return;
            }
            isgoldbagcountdown = true;
            // Starts right away and then repeats every second.
            InvokeRepeating("ShowCurrentActivityTime", 0, 1);
        }
        else
        {
            isgoldbagcountdown = false;
            CancelInvoke("ShowCurrentActivityTime");
            if (ActivityTime != null)
            {
                ActivityTime.Text = " ";
            }
        }
    }

    void ShowCurrentActivityTime() //显示奖励的时间
    {
        // When the end time has passed, the countdown stops and the time label is blanked.
        if (ActivityEndTime <= DataAnalysis.GetGameTime())
        {
            
            ShowOrHideSwingDogTime(false);
        }
        else
        {
            System.TimeSpan activityendtime = ActivityEndTime - DataAnalysis.GetGameTime();
            
            ActivityTime.Text = DataAnalysis.GetCountDownShowText(activityendtime);
        }
    }

    IEnumerable<bool> GetFirstRechngeInfo(MyRequestChecker reqdata)
    {
        NetControl.instance.netbase.GetActivityList(1);
        yield return false;
        // The type test makes sure the reply is an activity list. Only its first entry is used.
        if (reqdata.ReData != null && reqdata.ReData is PtCntActivityList)
        {
            PtCntActivityList activitylist = reqdata.ReData as PtCntActivityList;
            if (activitylist != null && activitylist.Count>0)
            {
                PtCntActivityInfo actinfo = (PtCntActivityInfo)activitylist[0];
                ActivityId = actinfo.ActivityID;
                // If the end time has already passed, only IsTimeArrive is set and no countdown
                // starts.
                if (!DataAnalysis.IsTimeArrive(actinfo.ActivityEndTime))
                {
                    IsTimeArrive = false;
                    ActivityEndTime = DataAnalysis.ConvertDateTime(actinfo.ActivityEndTime);
                    ShowOrHideSwingDogTime(true);
                }
                else
                {
                    IsTimeArrive = true;
                }

              
            }
        }

        yield return true;
    }


    IEnumerable<bool> JoninActivity(MyRequestChecker check)
    {
        // InputNum is read when this request runs, so it sends the amount from the most recent
        // successful parse.
        NetControl.instance.netbase.TakeGodOfWealthAward(101, InputNum);
        yield return false; //扣钱不刷新
        yield return true;
    }
}
