/*
 * Fills the first note entry of the login shelf with its note text, moves its invite button to z
 * -1000, and keeps its invite text.
 */
using UnityEngine;
using protocol;

public class UIContinunousLoginShelf : FisrtNoteShelf<UIContinunousLoginItem,PtLoginValueInfo>
{
    public SpriteText InviteNumInfo;

    protected override void AddFirstExtraAction()
    {
        base.AddFirstExtraAction();

        (FirstObj.transform.FindChild("NoteText") ).GetComponent<SpriteText>().Text = DogsGameDefines.LoginRewardNote;

        UIButton inviteshow = (FirstObj.transform.FindChild("InviteBtn")).GetComponent<UIButton>();
        inviteshow.transform.localPosition = new Vector3(0, 0, -1000);


        // Stays null until the first entry is built, which is why UIActivityLogin tests it for
        // null before writing the count.
        InviteNumInfo =  (FirstObj.transform.FindChild("InviteText")).GetComponent<SpriteText>();
    }
}
