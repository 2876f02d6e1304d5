/*
 * Single gift panel: each Show resets the state to 4 and requests the present activity info with
 * type 4; the reply sets the activity id, the state that OnClick switches on, the button state and
 * the award text. Only state 0 queues a claim, and a successful claim sets the state to 1 locally
 * so later clicks show AlreadyGetGift.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UISendGiftContent : BaseUIContent
{
	private int ActivityId;
	private protocol.PtCntActivityInfo curactivity;
    public SpriteText SignInText;
    public SpriteText SignNumText;
	public SpriteText BtnShowText;
    public UIStateToggleBtn SignBtn;
	/// <summary>
	/// 4 is the value before any reply, which makes OnClick show ActivitCannotGet; states outside 0
	/// to 4 do nothing on click.
	/// </summary>
	private byte GetState=4;
    protected override void Start()
    {
        SignInText.Text = DogsGameDefines.SendGiftNote;
		BtnShowText.Text=DogsGameDefines.CollectShowText;
        base.Start();
    }

    public override void Show(object mood)
    {
        base.Show(mood);
		ClearShow ();
	    MyRequestChecker.AddOneRequest(this.GetPresentActivityInfo);
    }
    public void OnClick(UIButton btn)
    {
        switch (GetState)
        {
            case 0://未领取
               MyRequestChecker.AddOneRequest (this.TakeSendGiftBenefit);
               break;
            case 1://已领取
               MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.AlreadyGetGift) ;
               break;
            case 2://不可领,需升级
               MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.Change2Join) ;
               break;
            case 3://已结束
               MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.ActivityEnd) ;
               break;
            case 4:
               MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.ActivitCannotGet) ;
               break;
        }

    }

	private void ClearShow()
    {
		GetState=4;
		SignNumText.Text=" ";
        SignBtn.SetState(1);
    }

    private void SetSignInShow( protocol.PtCntActivityInfo activityinfo)
    {
		ActivityId = activityinfo.ActivityID;
		GetState = activityinfo.State;
		if (GetState == 0) {
			SignBtn.SetState(0);
			ShowGetNumInfo(activityinfo.AwardDescribe );
		}
		else 
        {
            SignBtn.SetState(1);
			ShowGetNumInfo(activityinfo.AwardDescribe );
		}
    }

	private void ShowGetNumInfo(string aictivedescribe)//详细
	{
		string[] message = aictivedescribe.Split (new char[]{'|'});
		if (message.Length < 3) {
			SignNumText.Text = DogsGameDefines.CanGetGiftNote;
			return;
		}
        // Each non-zero part overwrites the text, so only the last non-zero part is shown: 100|0|0
        // gives the name for award 2 X 100, while 100|20|0 gives only award 1 X 20. The third part
        // is an award id shown with X 1.
        if (message[0] != "0")
        {
            aictivedescribe = DataAnalysis.GetAwardName(2)+" X "+ message[0];
        }
        if (message[1] != "0")
        {
            aictivedescribe = DataAnalysis.GetAwardName(1) + " X " + message[1];
        }

        if (message[2] != "0")
        {
            aictivedescribe = DataAnalysis.GetAwardName(int.Parse(message[2])) + " X 1";
        }

		// If all three parts are 0, the raw description itself is appended.
		SignNumText.Text = DogsGameDefines.CanGetGiftNote + aictivedescribe;
    }

    private IEnumerable<bool> GetPresentActivityInfo(MyRequestChecker reqdata)
    {
		NetControl.instance.netbase.GetPresentActivityInfo (4);
		yield return false;
		// A reply of another type is ignored, leaving the cleared state 4.
		if (reqdata.ReData != null&&reqdata.ReData is  protocol.PtCntActivityInfo) {
			curactivity=(protocol.PtCntActivityInfo)reqdata.ReData;
			SetSignInShow(curactivity);
		}
        yield return true;

    }
	private IEnumerable<bool> TakeSendGiftBenefit(MyRequestChecker check)
    {
		NetControl.instance.netbase.TakeActivityAward (4, ActivityId);
		yield return false;
		// curactivity is always set once state 0 has been reached, and only state 0 queues this
		// claim.
		if (check.IsSucess) {
			curactivity.State = 1;
			SetSignInShow (curactivity);
		}
        yield return true;
    }

}
