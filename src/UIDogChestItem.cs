/*
 * Shows one dog chest with a per-second countdown until it can be obtained again. ShowInfo sets
 * the name and calls UpdateTimeLeft. UpdateTimeLeft disables the button, reads the next time for
 * this group and starts ShowTimeLeft repeating. ShowTimeLeft re-enables the button once that time
 * has passed. A click while the button is in state 0 queues FreshCowryAndReturnBack, which sends
 * the request and then restarts the countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class UIDogChestItem : BaseMyListDateItem<SwingDogInfo>
{
    private SpriteText _NameTxt = null;
    private SpriteText _TimeLeftTxt = null;
    private UIButton _ObtainBtn = null;
    private UIStateToggleBtn _SignStateBtn = null;

    /// <summary>
    /// Set at the end of Init, so the child lookups happen once.
    /// </summary>
    private bool isStart = false;

    void Start()
    {
        if (!isStart)
        {
            Init();
        }
    }

    void OnDisable()
    {
        // Stops the repeating countdown whenever the object is disabled.
        CancelInvoke("ShowTimeLeft");
    }

    private void Init()
    {
        _NameTxt = HelperTool.GetOrAddComponent<SpriteText>(this.transform.Find("NameTxt").gameObject);
        _TimeLeftTxt = HelperTool.GetOrAddComponent<SpriteText>(this.transform.Find("TimeLeftTxt").gameObject);

        _ObtainBtn = HelperTool.GetOrAddComponent<UIButton>(this.transform.Find("ObtainBtn").gameObject);
        _SignStateBtn = HelperTool.GetOrAddComponent<UIStateToggleBtn>(this.transform.Find("ObtainBtn/SignStateBtn").gameObject);

        _ObtainBtn.Text = DogsGameDefines.Activity_DogChest_Obtain;
        _ObtainBtn.scriptWithMethodToInvoke = this;
        // The button calls this method by its name string, so renaming OnObtainBtnClick breaks the
        // click.
        _ObtainBtn.methodToInvoke = "OnObtainBtnClick";

        isStart = true;
    }

    public override void ShowInfo(SwingDogInfo info)
    {
        if (!isStart)
        {
            // Ensures the child references exist even when ShowInfo is called before Unity has run
            // Start.
            Start();
        }

        _NameTxt.Text = info.MayGetText;
        UpdateTimeLeft();
    }

    System.DateTime SwingDogTime;

    public void OnObtainBtnClick(UIButton btn)
    {
        // Animation index 0 matches the state set by ChageBtnState(true), meaning the countdown
        // has finished.
        if (_SignStateBtn.CurAnimIndex == 0)
        {
            MyRequestChecker.AddOneRequest(FreshCowryAndReturnBack);
        }
        else
        {
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.Activity_DogChest_CanNotObtain);
        }
    }

    System.Collections.Generic.IEnumerable<bool> FreshCowryAndReturnBack(MyRequestChecker checker)
    {
        NetControl.instance.netbase.FreshCowry(ShowData.GroupID, 0);
        yield return false;
        // Rereads the update time from GameData, so the countdown restarts from whatever that set
        // holds when the reply is handled.
        UpdateTimeLeft();
        yield return true;
    }

    private void UpdateTimeLeft()
    {
        ChageBtnState(false);
        SwingDogTime = SwingDogInfo.GetUpdateTime(GameData.instance.RoleSelfInfo.HasFreshCowryTimeSet, ShowData.GroupID);
        // Starts at once and then repeats every second.
        InvokeRepeating("ShowTimeLeft", 0f, 1f);
    }

    private void ShowTimeLeft()
    {
        // Once the target time has been reached the repeat stops, the button becomes clickable and
        // the text shows "00:00" followed by the suffix.
        if (SwingDogTime <= DataAnalysis.GetGameTime())
        {
            CancelInvoke("ShowTimeLeft");
            ChageBtnState(true);
            _TimeLeftTxt.Text = "00:00" + DogsGameDefines.Activity_DogChest_AfterObtainAgain;
        }
        else
        {
            System.TimeSpan timeLeft = SwingDogTime - DataAnalysis.GetGameTime();
            _TimeLeftTxt.Text = DataAnalysis.GetCountDownShowText(timeLeft) + DogsGameDefines.Activity_DogChest_AfterObtainAgain;
        }
    }

    private void ChageBtnState(bool canClick)
    {
        if (canClick)
        {
            _SignStateBtn.SetState(0);
        }
        else
        {
            _SignStateBtn.SetState(1);
        }
    }
}
