/*
 * Runs the activity tabs of the shared second-level window. Show keeps the caller's mood as a tab
 * index and queues HasFirstCharge, whose reply sets the global first-recharge flag before
 * ShowActivity builds the radio buttons. Every radio change then goes through
 * ActivityRadioFunction to SelectOne, and CurBtn keeps the last selected button for L2_Back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class UIActivity : MyL2BaseContent
{
    object tempmood ;

    protected override void L2_SetupPre()
    {
        base.L2_SetupPre();
        CurShowName = DogsGameDefines.ActivityWord;
    }

    UIRadioBtn CurBtn;
    public void ActivityRadioFunction(IUIObject obj)
    {
        CurBtn = obj as UIRadioBtn;
        if (!CurBtn.Value)
            return;

        UIL2TypeWindow.instance.ShowHideChangeBtn(false);
        // Deselect events are dropped above. Substring(6) removes the first six characters of the
        // button name, so "Label_Rank" selects "Rank"; a name shorter than six characters throws.
        SelectOne(obj.name.Substring(6));
    }

    public override void Show(object mood)
    {
        tempmood = mood;
        base.Show(mood);

        MyRequestChecker.AddOneRequest(HasFirstCharge);
    }

    public override void L2_Close()
    {
        PlayerPrefs.SetInt("SwingDogNeedConfirm", 1);
        base.L2_Close();
        Hide(null);
        BaseUIContent.CloseLastUI();
    }


    public override void L2_Back()
    {
        base.L2_Back();
        // Turning the remembered button off and on again makes it go through a fresh selection.
        // CurBtn is set only in ActivityRadioFunction, so a tab must already have been chosen.
        CurBtn.Value = false;
        CurBtn.Value = true;
    }

    IEnumerable<bool> HasFirstCharge(MyRequestChecker check)
    {
        NetControl.instance.netbase.GetActivityList(1);
        yield return false;

        // The flag stays true when no reply data arrives. A list reply makes it true only if the
        // first entry's State is 0; an empty list or a reply of another type makes it false.
        DogsGameDefines.isFirstRecharge = true;
        if (check.ReData != null)
        {
            PtCntActivityList activitylist = check.ReData as PtCntActivityList;
            if (activitylist != null && activitylist.Count>0)
            {
                PtCntActivityInfo activity = activitylist[0];
                DogsGameDefines.isFirstRecharge = activity.State == 0;
            }
            else
            {
                DogsGameDefines.isFirstRecharge = false;
            }
        }


        ShowActivity();
        yield return true;
    }

    void ShowActivity()
    {
        UIL2TypeWindow.instance.SetUpRadioButton(ActivityRadioFunction,
            DogsGameDefines.ActivityLabelWithoutFirstRecharge, DogsGameDefines.ActivityLabelWithoutFirstRechargeText);

        // Unboxing needs mood to be a boxed int. An index past the last radio button leaves every
        // tab unselected.
        int ind = (int)tempmood;
        if (ind < UIL2TypeWindow.instance.L2Type_rb.Length)
        {
            UIL2TypeWindow.instance.L2Type_rb[ind].Value = false;
            UIL2TypeWindow.instance.L2Type_rb[ind].Value = true;
        }
    }
}
