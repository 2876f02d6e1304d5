/*
 * Fills the first note entry of the charge-gift shelf with its note text, moves that entry's
 * invite button to z -1000, and keeps a reference to its invite text.
 */
using UnityEngine;
using protocol;

public class UIChargeGiftShelf : FisrtNoteShelf<UIChargeGiftItem,PtCntActivityInfo>
{
    public SpriteText InviteNumInfo;

    protected override void AddFirstExtraAction()
    {
        base.AddFirstExtraAction();

        (FirstObj.transform.FindChild("NoteText") ).GetComponent<SpriteText>().Text = DogsGameDefines.ChargeGiftNote;

        UIButton inviteshow = (FirstObj.transform.FindChild("InviteBtn")).GetComponent<UIButton>();
        inviteshow.transform.localPosition = new Vector3(0, 0, -1000);


        InviteNumInfo =  (FirstObj.transform.FindChild("InviteText")).GetComponent<SpriteText>();
    }
}
