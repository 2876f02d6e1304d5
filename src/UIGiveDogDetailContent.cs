/*
 * Detail panel for handing on a dog code: Init finds its three children by name once, guarded by
 * IsStart, and sets the fixed note. Each Show copies the current exchange code from
 * UIMemberContent.instance into the header text and into the share item, whose share note is
 * formatted with that code.
 */
using UnityEngine;

public class UIGiveDogDetailContent : BaseUIContent
{
    private SpriteText _GiveDogCodeNoteTxt;
    private SpriteText _GiveDogCodeSendTxt;
    private MyDogsShareItem _DogsShareItem;

    protected override void Start()
    {
        if (!this.IsStart)
        {
            Init();
            base.Start();
        }
    }

    private void Init()
    {
        _GiveDogCodeNoteTxt = HelperTool.GetOrAddComponent<SpriteText>(transform.Find("GiveDogCodeNoteTxt").gameObject);
        _GiveDogCodeSendTxt = HelperTool.GetOrAddComponent<SpriteText>(transform.Find("GiveDogCodeSendTxt").gameObject);
        _DogsShareItem = HelperTool.GetOrAddComponent<MyDogsShareItem>(transform.Find("DogsShareItem").gameObject);

        _GiveDogCodeNoteTxt.Text = DogsGameDefines.Activity_Member_GiveDogDetail_Note;
    }

    public override void Show(object mood)
    {
        base.Show(mood);

        // The code is read again on every show, so it reflects the last award info stored in
        // UIMemberContent; a null code concatenates and formats as empty text.
        _GiveDogCodeSendTxt.Text = DogsGameDefines.Activity_Member_GiveDogDetail_Head + UIMemberContent.instance.GethgdtCardExchangeCode;
        _DogsShareItem.copyedCode = UIMemberContent.instance.GethgdtCardExchangeCode;
        _DogsShareItem.ShareNote  = string.Format(DogsGameDefines.Activity_Member_GiveTo_ShareNote,_DogsShareItem.copyedCode);
    }
}
