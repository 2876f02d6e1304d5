using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The gift and activity windows of the house, opened as the game opens them: the player logs in to the
// house through the host's scene table and the server stand-in in this process, then a window shows.
[Collection("Engine")]
public class ActivityWindowTests : IDisposable
{
    readonly GameServer server = new GameServer();

    public ActivityWindowTests()
    {
        EngineLoop.Reset();
        while (MyRequestChecker.CurRChecker != null)
            MyRequestChecker.OnAnswer(false, null);
        GameData.instance.ReSetGameDate();
        server.Start();
        Scenes.Register();
        Scenes.Load("GameStart");
        StartTests.RunUntil(() => StartTests.Text("UILogin/ServerText") == GameServer.ServerName, 10f);
        Assert.True(StartTests.EnterHouseAsKnownDevice(server));
    }

    public void Dispose()
    {
        server.Stop();
    }

    static T Window<T>(string name) where T : Component
    {
        return GameObject.Find("UIHouse").transform.FindChild(name).GetComponent<T>();
    }

    /// <summary>Runs frames until the request queue is idle.</summary>
    static bool Answered(float seconds = 3f)
    {
        return StartTests.RunUntil(() => MyRequestChecker.CurRChecker == null, seconds);
    }

    static TItem[] Rows<TItem>(Component shelf) where TItem : Component
    {
        UIScrollList list = shelf.GetComponent<UIScrollList>();
        return Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as TItem).Where(i => i != null).ToArray();
    }

    static string Message()
    {
        return StartTests.Text("Common/MessageText");
    }

    [Fact]
    public void TheGiftWindowsLoginTabListsTheDaysAndClaimingADayShowsItTakenAndPaysIt()
    {
        UIGift gift = Window<UIGift>("Gift");
        gift.Show(null);
        UIL2TypeWindow l2 = UIL2TypeWindow.instance;
        Assert.True(l2.gameObject.activeSelf);
        Assert.True(EZGUIHost.Tap(l2.L2Type_rb[0].gameObject));
        Assert.True(Answered());

        UIActivityLogin login = Window<UIActivityLogin>("ActivityLogin");
        UIContinunousLoginItem day = Rows<UIContinunousLoginItem>(login.InviteGiftShelf)[0];
        Assert.Equal(DogsGameDefines.AlreadyLoginNum + 1, login.InviteGiftShelf.InviteNumInfo.Text);
        Assert.Equal(0, day.ShowData.Value);
        int gold = GameData.instance.RoleInfo.Gold;

        day.OnClick(day.UICollectBtn);
        Assert.True(Answered(8f));
        day = Rows<UIContinunousLoginItem>(login.InviteGiftShelf)[0];
        Assert.Equal(1, day.ShowData.Value);
        Assert.Equal(DogsGameDefines.CollectOk, day.RewardBtnShowText.Text);
        Assert.Equal(gold + 500, GameData.instance.RoleInfo.Gold);
    }
}
