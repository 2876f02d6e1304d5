/*
 * Shows a guild-score lottery panel whose button is enabled only at a score of 100 or more. A
 * click with enough score queues ClanLottery with MyRequestChecker, which sends the request and
 * then refreshes the panel; otherwise a message is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIClanLottery : BaseUIContent
{
    //滚动字符串
    public SpriteText SignInText;

    //发送数量
    public SpriteText SignNumText;
    public SpriteText BtnShowText;
    public SpriteText ClanScoreText;

    public UIStateToggleBtn SignBtn;

    private int groupID = 15; // 15 公会抽取

    protected override void Start()
    {
        SignInText.Text = DogsGameDefines.ClanLotteryNote;
        BtnShowText.Text = DogsGameDefines.LotteryWord;
        base.Start();
    }

    public override void Show(object mood)
    {
        base.Show(mood);

        ShowInfo();
    }

    bool CanGet()
    {
        // The threshold is inclusive: a score of 100 passes, while 99 sets the button to Forbid.
        return GameData.instance.RoleInfo.GuildScore >= 100;
    }

    void ShowInfo()
    {
        ClanScoreText.Text = DogsGameDefines.ClanScoreWord+GameData.instance.RoleInfo.GuildScore.ToString();
        if (CanGet())
        {
            SignBtn.SetState((int)EPetMsgButtonState.Normal);
        }
        else
        {
            SignBtn.SetState((int)EPetMsgButtonState.Forbid);
        }
    }

    public void OnClick(UIButton btn)
    {
        if (CanGet())
        {
            MyRequestChecker.AddOneRequest(ClanLottery);
        }
        else
        {
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.ClanScoreLack);
        }
    }

    IEnumerable<bool> ClanLottery(MyRequestChecker data)
    {
        NetControl.instance.netbase.LotteryUseGuildScore(groupID);

        yield return false;

        // Runs only after the false yield, so the score is read again only once the iterator is
        // resumed.
        ShowInfo();

        yield return true;

    }
}
