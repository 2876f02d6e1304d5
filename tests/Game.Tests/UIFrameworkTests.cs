/*
 * Exercises UI framework pieces outside any scene: a gift window's tabs and back navigation, a
 * note list, and the MyRequestChecker queue that runs request coroutines one at a time. Objects
 * are built by hand with Make, frames are advanced by Run or EngineLoop.Step, and log records the
 * order in which request steps run. The constructor resets the engine and drains any request left
 * from an earlier test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class UIFrameworkTests
{
    readonly List<string> log = new List<string>();

    public UIFrameworkTests()
    {
        EngineLoop.Reset();
        // Answering false finishes the current request and starts the next queued one, so the loop
        // ends only when the queue is empty.
        while (MyRequestChecker.CurRChecker != null)
            MyRequestChecker.OnAnswer(false, null);
    }

    static T Make<T>(string path, Transform parent = null) where T : Component
    {
        GameObject go = null;
        // Each path segment becomes a child of the one before, so NoteItem/NoteText puts NoteText
        // under NoteItem, and the component is taken from the last object.
        foreach (string part in path.Split('/'))
        {
            go = new GameObject(part);
            go.transform.parent = parent;
            parent = go.transform;
        }
        // Reuses a component already present, such as the Transform every GameObject has, and adds
        // one only when missing.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static void Run(float seconds)
    {
        // Rounds down: with a FrameSeconds of 0.02, 0.05 seconds runs 2 steps.
        for (int i = 0; i < (int)(seconds / EngineLoop.FrameSeconds); i++)
            EngineLoop.Step();
    }

    [Fact]
    public void GiftSetsUpItsThreeTabsAndEachTabShowsItsContent()
    {
        GameObject l2 = new GameObject("L2Window");
        Make<Transform>("CloseBtn", l2.transform);
        Make<Transform>("BackBtn", l2.transform);
        UIL2TypeWindow window = l2.AddComponent<UIL2TypeWindow>();
        UIGift gift = Make<UIGift>("Gift");
        BaseUIContent[] tabs = { Make<BaseUIContent>("ActivityLogin"), Make<BaseUIContent>("LevelUpGift"), Make<BaseUIContent>("InvitePeng") };
        BaseUIContent page = Make<BaseUIContent>("GiveDogDetail Window");
        // Everything starts hidden, so the assertions see only what the gift and the window switch
        // on.
        foreach (BaseUIContent content in tabs.Append(page))
            content.Hide(null);

        gift.Show(null);
        // Showing the gift builds one radio button per tab, named Label_ plus the tab name and
        // labelled from the |-separated UIGiftLevelText.
        Assert.Equal(new[] { "Label_ActivityLogin", "Label_LevelUpGift", "Label_InvitePeng" }, window.L2Type_rb.Select(b => b.name));
        Assert.Equal(DogsGameDefines.UIGiftLevelText.Split('|'), window.L2Type_rb.Select(b => b.Text));

        Assert.True(EZGUIHost.Tap(window.L2Type_rb[1].gameObject));
        Assert.Equal(new[] { false, true, false }, tabs.Select(t => t.gameObject.activeSelf));
        Assert.True(EZGUIHost.Tap(window.L2Type_rb[2].gameObject));
        Assert.Equal(new[] { false, false, true }, tabs.Select(t => t.gameObject.activeSelf));

        // A page opened from a tab goes back to the tab.
        BaseUIContent.SelectOne("GiveDogDetail Window");
        window.ShowHideBackBtn(true);
        Assert.False(tabs[2].gameObject.activeSelf);
        // Back returns to the last tab shown, index 2, and hides the page.
        Assert.True(EZGUIHost.Tap(l2.transform.Find("BackBtn").gameObject));
        Assert.True(tabs[2].gameObject.activeSelf);
        Assert.False(page.gameObject.activeSelf);

        Assert.True(EZGUIHost.Tap(l2.transform.Find("CloseBtn").gameObject));
        // Close hides the window, the gift and the open tab together.
        Assert.False(l2.activeSelf || gift.gameObject.activeSelf || tabs[2].gameObject.activeSelf);
    }

    [Fact]
    public void NoteTextContentShowsItsTextInTheList()
    {
        UINoteTextContent content = Make<UINoteTextContent>("Notice");
        content.ScrollerList = Make<UIScrollList>("List");
        content.NoteText = Make<SpriteText>("NoteItem/NoteText");
        // Show needs a UIListItemContainer on NoteText's parent to put the note into the list.
        content.NoteText.transform.parent.gameObject.AddComponent<UIListItemContainer>();

        content.Show("server down at noon");
        Assert.Equal("server down at noon", content.NoteText.Text);
        Assert.Equal(1, content.ScrollerList.Count);

        content.Hide(null);
        // Hide empties the list as well as hiding the content.
        Assert.Equal(0, content.ScrollerList.Count);
        Assert.False(content.gameObject.activeSelf);
    }

    /// <summary>
    /// yield false waits for an answer; the step after it reads that answer's IsSucess and ReData,
    /// and yield true ends the request.
    /// </summary>
    IEnumerable<bool> Request(string name, MyRequestChecker check)
    {
        log.Add("send " + name);
        yield return false;
        log.Add(name + (check.IsSucess ? " ok " : " failed ") + check.ReData);
        yield return true;
    }

    [Fact]
    public void RequestsRunOneAtATimeAndAFailureReachesTheCaller()
    {
        MyRequestChecker.AddOneRequest(c => Request("list", c));
        MyRequestChecker.AddOneRequest(c => Request("claim", c));
        // Only the first request is sent; the second waits in the queue.
        Assert.Equal(new[] { "send list" }, log);

        MyRequestChecker.OnAnswer(false, "too low a level");
        // The failure reaches the first coroutine, which finishes and lets the queued claim send.
        Assert.Equal(new[] { "send list", "list failed too low a level", "send claim" }, log);

        MyRequestChecker.OnAnswer(true, 7);
        Assert.Equal("claim ok 7", log.Last());
        Assert.Null(MyRequestChecker.CurRChecker);
    }

    // As UILevelUp, UIInvitePeng and UIActivityLogin claim: one answer, then a second wait.
    IEnumerable<bool> ClaimThenList(MyRequestChecker check)
    {
        log.Add("claim");
        // The first yield takes the answer 12; the second waits for an answer that never comes, so
        // only the time-out moves on to list.
        yield return false;
        yield return false;
        log.Add("list");
        yield return false;
        log.Add("got " + check.ReData);
        yield return true;
    }

    [Fact]
    public void AClaimWaitingForASecondAnswerGoesOnAfterTheTimeOut()
    {
        // The manager is given these children and then toggled inactive and active, so its
        // activation runs with them in place.
        MyExceptionManager manager = Make<MyExceptionManager>("Common");
        foreach (string child in new[] { "MessageText", "ConectingWaiting", "ConectingBackground", "ExceptWindow/ExceptOkBtn" })
            Make<Transform>(child, manager.transform);
        manager.gameObject.SetActive(false);
        manager.gameObject.SetActive(true);

        MyRequestChecker.AddOneRequest(ClaimThenList);
        MyRequestChecker.OnAnswer(true, 12);
        // The time-out counts real time, which a busy machine's frames may fall behind.
        for (float since = Time.realtimeSinceStartup; Time.realtimeSinceStartup - since < MyRequestChecker.AnswerTimeOut - 1f; )
            Scenes.Run(0f, 1f);
        // Just short of AnswerTimeOut the claim must still be waiting; the next two seconds of
        // frames let the time-out pass.
        Assert.Equal(new[] { "claim" }, log);
        Assert.True(StartTests.RunUntil(() => log.Last() == "list", 2f));
        MyRequestChecker.OnAnswer(true, "levels");
        // An answer after the time-out still reaches the same coroutine.
        Assert.Equal("got levels", log.Last());
    }
}
