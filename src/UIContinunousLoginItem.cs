/*
 * Shows one continuous-login reward and chooses which of its two buttons to show. Click events are
 * passed to UIActivityLogin.
 */
using UnityEngine;
using protocol;

public class UIContinunousLoginItem : BaseMyListDateItem<PtLoginValueInfo>
{
    public SpriteText  LevelRequsestShowText;
    public SpriteText  RewardShowText;
    public SpriteText NeedLevel ;
    public SpriteText RewardText ;
    public SpriteText  RewardBtnShowText;
    public UIStateToggleBtn GiftBtn;
    public UIButton UICollectBtn;
    public UIButton UIunCollectBtn;
    public bool CanTake;
    public override void ShowInfo(PtLoginValueInfo info)
    {
        base.ShowInfo(info);
        RewardText.Text = DataAnalysis.GetAwardName(info.GoodsID) + " X " + info.GoodsNum;
        RewardShowText.Text = DogsGameDefines.RewardContextValue;
        RewardBtnShowText.Text = DogsGameDefines.CollectShowText;
        LevelRequsestShowText.Text = DogsGameDefines.NeedLoginDay  ;
        NeedLevel.Text = info.ContinuousLoginNum.ToString();
        // Value 0 means not yet collected. Example: an item needing 3 days with a shared count of
        // 5 puts the collect button at x 277 and moves the other to x 10000. With a count of 2 the
        // two are swapped. A collected item moves both buttons to x 10000.
        CanTake = info.Value == 0;
        if (CanTake)
        {
            RewardBtnShowText.Text = DogsGameDefines.CollectShowText;
			// Reads the static count that UIActivityLogin assigns before it fills the shelf.
			if(info.ContinuousLoginNum <= UIActivityLogin.MyContinuousLoginNum)
			{
				UICollectBtn.gameObject.transform.localPosition = new Vector3(277, -1, -1);
                UIunCollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
			}
			else
			{
				UICollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
                UIunCollectBtn.gameObject.transform.localPosition = new Vector3(277, -1, -1);
			}
        }
        else
        {
            RewardBtnShowText.Text = DogsGameDefines.CollectOk;
			UICollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
			UIunCollectBtn.gameObject.transform.localPosition = new Vector3(10000, 0, 0);
        }
    }

    public void OnClick(UIButton btn)
    {
        // Nothing happens if no ActivityLogin object is in the scene.
        if (UIActivityLogin.instance != null)
        {
            UIActivityLogin.instance.TakeInvite(this);
        }
    }
}
