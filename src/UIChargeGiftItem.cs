/*
 * Shows one charge-gift list entry: the reward name taken from AwardDescribe and the charge
 * condition from CondDescribe. The CanTake setter switches the button label between the collect
 * and collected texts.
 */
using UnityEngine;
using protocol;

public class UIChargeGiftItem : BaseMyListDateItem<PtCntActivityInfo>
{
    public bool CanTake
    {
        set
        {
            if (value)
            {
                RewardBtnShowText.Text = DogsGameDefines.CollectShowText; ;
            }
            else
            {
                RewardBtnShowText.Text = DogsGameDefines.CollectOk;
            }
        }
    }

    public SpriteText  LevelRequsestShowText;
    public SpriteText  RewardShowText;
    public SpriteText NeedLevel ;
    public SpriteText RewardText ;

    public SpriteText RewardBtnShowText;
    public UIStateToggleBtn GiftBtn;
    /// <summary>
    /// The button label is reset to the collect text each time, and the two level fields are
    /// blanked with a single space.
    /// </summary>
    public override void ShowInfo(PtCntActivityInfo info)
    {
        base.ShowInfo(info);
        RewardShowText.Text = DogsGameDefines.RewardContextValue + DataAnalysis.GetAwardName(info.AwardDescribe);
        RewardBtnShowText.Text = DogsGameDefines.CollectShowText;
        LevelRequsestShowText.Text = DogsGameDefines.ChargeNumText + info.CondDescribe;
        NeedLevel.Text = " ";
        RewardText.Text = " ";
    }

    public void OnClick(UIButton btn)
    {
    }
}
