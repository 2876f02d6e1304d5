/*
 * Sends a typed gift code to the server through MyRequestChecker and clears the input after the
 * reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGiftExchange : BaseUIContent
{
    public SpriteText NoteText;
    public MyTextField ExchangeInput;
    public UIButton GiftBtn;

    protected override void Start()
    {
        base.Start();
        GiftBtn.Text = DogsGameDefines.UINoteDefaultTitile;
        NoteText.Text = DogsGameDefines.ActivityGiftNote;

    }

    public void GiftExchangeClick(UIButton btn)
    {
        Debuger.Log("GiftExchangeClick");
        // Rejects an empty text or a single space. Two spaces, "  ", passes and is sent.
        if (ExchangeInput.Text.Length > 0 && ExchangeInput.Text != " ")
            MyRequestChecker.AddOneRequest(GetGiftExchange);
        else
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.InputCannotBeEmpty);
    }

    IEnumerable<bool> GetGiftExchange(MyRequestChecker check)
    {
        NetControl.instance.netbase.ExchangeActiveCard(ExchangeInput.Text);
        yield return false;
        // Cleared only after the request step has resumed, so the code sent is the text that was
        // typed.
        ExchangeInput.Text = string.Empty;
        yield return true;
    }
}
