/*
 * Shows a daily sign-in benefit. Show clears the display and queues GetBenefitInfo, which asks for
 * activity list 3 and passes its first entry to SetSignInShow. SetSignInShow keeps the activity id
 * and the state code. OnClick uses that state code to either queue TakeBenefit, whose reply is a
 * single activity info passed back through SetSignInShow, or to show a message for the current
 * state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class UIBenefitContent : BaseUIContent {
    public SpriteText SignInText;
    public SpriteText SignNumText;
    public SpriteText BtnShowText;
    public UIStateToggleBtn SignBtn;
    public CountDownText NextSignText;

    int ActivityId = 0;
    /// <summary>
    /// Holds the server's state code: 0 can take, 1 taken today, 2 must join, 3 ended, 4 cannot
    /// get. It starts at 4 and is reset to 4 by ClearShow, so a click before any reply shows the
    /// cannot-get message.
    /// </summary>
    byte GetState = 4;

    protected override void Start() {
        //签到通知
        SignInText.Text = DogsGameDefines.BenefitNote;
        //btn上的显示文字
        BtnShowText.Text = DogsGameDefines.CollectShowText;

        base.Start();
    }

    public override void Show(object mood)
    {
        base.Show(mood);
        ClearShow();
        MyRequestChecker.AddOneRequest(GetBenefitInfo);
    }

    public void OnClick(UIButton btn)
    {
        switch (GetState)
        {
            case 0: MyRequestChecker.AddOneRequest(TakeBenefit); break;
            case 1: MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.TodayAlreadyTake); break;
            case 2: MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.Change2Join); break;
            case 3: MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.ActivityEnd); break;
            case 4: MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.ActivitCannotGet); break;
        }
    }


    IEnumerable<bool> GetBenefitInfo(MyRequestChecker reqdata)
    {
        NetControl.instance.netbase.GetActivityList(3);
        yield return false;
        if (reqdata.ReData != null)
        {
            PtCntActivityList activitylist = reqdata.ReData as PtCntActivityList;
            if (activitylist != null && activitylist.Count>0)
            {
                PtCntActivityInfo actinfo = activitylist[0];
                SetSignInShow(actinfo);
            }
        }
        yield return true;
    }

    IEnumerable<bool> TakeBenefit(MyRequestChecker check)
    {
        NetControl.instance.netbase.TakeBenefit(ActivityId);
        yield return false;

        if (check.ReData != null)
        {
            // The explicit cast throws when ReData is not an activity info. The catch logs the
            // error and leaves the display unchanged.
            try
            {
                PtCntActivityInfo activityinfo = (PtCntActivityInfo)check.ReData;
                SetSignInShow(activityinfo);
            }
            catch
            {
                Debuger.Log("activityinfo null...");
            }
        }
        yield return true;
    }

    private void ClearShow()
    {
        GetState = 4;
        SignNumText.Text = " ";
        // The button is put in state 1 until a reply says otherwise; SetSignInShow switches it to
        // state 0 only when the state code is 0.
        SignBtn.SetState(1);
    }


    private void SetSignInShow(PtCntActivityInfo activityinfo)
    {
        ActivityId = activityinfo.ActivityID;
        GetState = activityinfo.State;
        if (GetState == 0)
        {
            SignBtn.SetState(0);
            ShowGetNumInfo(activityinfo.ActiveParam);
        }
        else
        {
            SignBtn.SetState(1);
            // Both branches show the day count; only the button state differs between them.
            ShowGetNumInfo(activityinfo.ActiveParam);
        }
    }

    private void ShowGetNumInfo(string aictiveinfo)
    {
        // Missing keys keep these "0" defaults. For "TotalDays=3;PassDays=1;" the label reads "1 /
        // 3", and for "TotalDays=3;" it reads "0 / 3".
        string passday = "0";
        string total = "0";

        //aictiveinfo :TotalDays=3;PassDays=0;
        Dictionary<string, string> infodic = DataAnalysis.ParseKeyValues(aictiveinfo.Split(new char[] { ';' }), '=');
        if (infodic.ContainsKey("TotalDays"))
        {
            total = infodic["TotalDays"];
        }
        if (infodic.ContainsKey("PassDays"))
        {
            passday = infodic["PassDays"];
        }



        SignNumText.Text = passday + " / " + total;

    }
}
