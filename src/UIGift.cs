/*
 * Runs the gift tabs of the second-level window with three radio buttons. The button names come
 * from a pipe-separated string, and each selected button is passed to SelectOne by its name
 * without its prefix.
 */
using UnityEngine;

public class UIGift : MyL2BaseContent
{
    object tempmood ;

    protected override void L2_SetupPre()
    {
        base.L2_SetupPre();
        UIL2TypeWindow.instance.SetUpRadioButton(GiftRadioFunction, "Label_ActivityLogin|Label_LevelUpGift|Label_InvitePeng",
             DogsGameDefines.UIGiftLevelText);
    }

    UIRadioBtn CurBtn;
    public void GiftRadioFunction(IUIObject obj)
    {
        CurBtn = obj as UIRadioBtn;
        if (!CurBtn.Value)
            return;

        UIL2TypeWindow.instance.ShowHideChangeBtn(false);
        // Substring(6) removes "Label_", so "Label_LevelUpGift" selects "LevelUpGift".
        SelectOne(obj.name.Substring(6));
    }

    public override void Show(object mood)
    {
        tempmood = mood;
        base.Show(mood);
    }


    public override void L2_Close()
    {
        base.L2_Close();
        Hide(null);
        BaseUIContent.CloseLastUI();
    }


    public override void L2_Back()
    {
        base.L2_Back();
        // Switching the remembered button off and on makes it reselect its tab. This requires that
        // a tab has already been chosen, because CurBtn is null before that.
        CurBtn.Value = false;
        CurBtn.Value = true;
    }
}
