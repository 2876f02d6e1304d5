/*
 * Exercises the client's networking against an in-process GameServer. The constructor resets the
 * engine and game data, clears the chosen server, starts the server and loads GameStart until the
 * server name shows. Dispose restores the saved server choice and stops the server. Tests that
 * need a role log in with StartTests.LogInKnownDevice. They then stop and start the server to cut
 * the link, or push messages built with ProtoWriter, and check GameData, the UI and NetBase's
 * state.
 */
using System;
using System.Linq;
using protocol;
using UnityEngine;
using Xunit;

// The network jobs besides the start: the login screen's web and account requests, the server
// choice, the reconnect, the time sync and the pushes the Net* modules take, through the host's
// scene table and the server stand-in in this process.
[Collection("Engine")]
public class NetTests : IDisposable
{
    readonly GameServer server = new GameServer();

    public NetTests()
    {
        EngineLoop.Reset();
        GameData.instance.ReSetGameDate();
        // The login screen names the chosen server once this start's list has come.
        ChooseServerItem.CurChooseServerItem = null;
        server.Start();
        Scenes.Register();
        Scenes.Load("GameStart");
        Assert.True(StartTests.RunUntil(() => StartTests.Text("UILogin/ServerText") == GameServer.ServerName, 10f));
    }

    public void Dispose()
    {
        // Puts the saved choice back on the first server, so a test that picked ServerName2 does
        // not redirect later tests.
        PlayerPrefs.SetString("ServerChoice", GameServer.ServerName);
        server.Stop();
    }

    static NetBase Net { get { return NetControl.instance.netbase; } }

    static bool Shown(string path)
    {
        GameObject go = GameObject.Find(path);
        // An object that exists but is inactive counts as hidden.
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Looked up each time it is read: the server account that belongs to this device's code.
    /// </summary>
    Account Me { get { return server.State.ByMac(DogsGameDefines.CurMac_Code); } }

    [Fact]
    public void FindPasswordRefusesAnUnknownAccountAndClosesThePanelForAKnownOne()
    {
        Assert.True(Scenes.Tap("UILogin/FindPasswordBtn"));
        Assert.True(Scenes.Type("UILogin/FindPasswordPanel/FindAccountField nobody"));
        // Unanswered while the web server is down: the waiting overlay closes and a new try goes out.
        server.Stop();
        Assert.True(Scenes.Tap("UILogin/FindPasswordPanel/FindOkBtn"));
        Assert.True(StartTests.RunUntil(() => !Shown("Common/ConectingWaiting"), 5f));
        server.Start();
        Assert.True(Scenes.Tap("UILogin/FindPasswordPanel/FindOkBtn"));
        // An unknown account is refused with the web error text, and the panel stays open.
        Assert.True(StartTests.RunUntil(() => StartTests.Text("Common/MessageText") == ServerLanguageInfoConfig.GetWebErrParseText("AccountNotExist"), 5f));
        Assert.True(Shown("UILogin/FindPasswordPanel"));

        // The account is registered directly on the server, so the second lookup finds it.
        server.State.Register("walker", "secret");
        Assert.True(Scenes.Type("UILogin/FindPasswordPanel/FindAccountField walker"));
        Assert.True(Scenes.Tap("UILogin/FindPasswordPanel/FindOkBtn"));
        Assert.True(StartTests.RunUntil(() => !Shown("UILogin/FindPasswordPanel"), 5f));
        Assert.Equal(DogsGameDefines.FindPWSucessText, StartTests.Text("Common/ExceptWindow/ExceptText"));
    }

    [Fact]
    public void GameHelpIsShownOnTheSupportScreen()
    {
        // Makes the HelpText object first, then adds UIGameSupport to its parent so the component
        // finds that label.
        GameObject window = Scenes.Make("UIGameSupport/HelpText").transform.parent.gameObject;
        UIGameSupport support = window.AddComponent<UIGameSupport>();
        NetControl.instance.GetGameHelp();

        Assert.True(StartTests.RunUntil(() => !string.IsNullOrEmpty(support.HelpText.Text), 5f));
        Assert.StartsWith("点击狗狗", support.HelpText.Text);
    }

    [Fact]
    public void RegisteringMakesTheAccountAndTheSameNameAgainIsRefused()
    {
        // The first pass registers and closes the panel. The second pass, with the same name, is
        // refused and leaves the panel open. The account exists on the server after both.
        foreach (bool first in new[] { true, false })
        {
            Assert.True(Scenes.Tap("UILogin/RegisterBtn"));
            Assert.True(Scenes.Type("UILogin/RegisterPanel/AccountField walker"));
            Assert.True(Scenes.Type("UILogin/RegisterPanel/PasswordField secret"));
            Assert.True(Scenes.Tap("UILogin/RegisterPanel/RegisterOkBtn"));
            Assert.True(StartTests.RunUntil(() => StartTests.Text("ReturnInfoWindow/ReturnInfoText") != null, 10f));

            Assert.Equal(first ? DogsGameDefines.Creat_Accont_Sucess_SHOW_Text : ServerLanguageInfoConfig.ParseInfo("AccountExist"), StartTests.Text("ReturnInfoWindow/ReturnInfoText"));
            Assert.Equal(!first, Shown("UILogin/RegisterPanel"));
            Assert.True(server.State.HasAccount("walker"));
            // The info window is closed so the next pass starts from the login screen.
            Assert.True(Scenes.Tap("UILogin/ReturnInfoWindow/ReturnInfoOkBtn"));
        }
    }

    [Fact]
    public void AChosenServerIsSavedNamedAndLoggedInTo()
    {
        // Two quick taps list each server once, the one in use on before any choice.
        Assert.True(Scenes.Tap("UILogin/ServerBtn") && Scenes.Tap("UILogin/ServerBtn"));
        UIScrollList list = UIChooseServer.instance.NoteScroller;
        // Also waits for MyRequestChecker.CurRChecker to clear before any item is tapped.
        Assert.True(StartTests.RunUntil(() => list.Count == 2 && MyRequestChecker.CurRChecker == null, 5f));
        // Before any choice, the first server's radio button is on.
        Assert.True(((UIServerChoiceItem)list.GetItem(0)).GetComponent<UIRadioBtn>().Value);
        UIServerChoiceItem second = (UIServerChoiceItem)list.GetItem(1);
        Assert.True(EZGUIHost.Tap(second.gameObject));

        // Tapping the second server saves its name, updates the label, sets the current item and
        // records its IP as the last game address.
        Assert.Equal(GameServer.ServerName2, PlayerPrefs.GetString("ServerChoice"));
        Assert.Equal(GameServer.ServerName2, StartTests.Text("UILogin/ServerText"));
        Assert.Same(second.Info, ChooseServerItem.CurChooseServerItem);
        Assert.Equal(second.Info.IP, DogsGameDefines.LAST_GAME_NETWORK_IP);

        // The next list keeps the saved choice rather than the server's default.
        Assert.True(Scenes.Tap("UILogin/ServerBtn"));
        // Waits for a new list whose second item is a different object from the one tapped before.
        Assert.True(StartTests.RunUntil(() => list.Count == 2 && list.GetItem(1) != second, 5f));
        Assert.True(((UIServerChoiceItem)list.GetItem(1)).GetComponent<UIRadioBtn>().Value);
        Assert.Equal(GameServer.ServerName2, ChooseServerItem.CurChooseServerItem.Server);
        Assert.Equal(GameServer.ServerName2, StartTests.Text("UILogin/ServerText"));
    }

    [Fact]
    public void AfterTheServerDropsTheLinkTheClientReconnectsByXcodeAndResendsWhatWasLost()
    {
        StartTests.LogInKnownDevice(server);
        server.Stop();
        // NIStartToCheck is raised once the client notices that the link has dropped.
        Assert.True(StartTests.RunUntil(() => newGameMain.instance.NIStartToCheck, 10f));

        // The task list is cleared and requested while the link is down. Its arrival after the
        // restart shows that the lost request was sent again.
        GameData.instance.PlayerTaskList = null;
        Net.GetTaskList(1);
        server.Start();

        Assert.True(StartTests.RunUntil(() => GameData.instance.PlayerTaskList != null && !newGameMain.instance.NIStartToCheck, 10f));
        Assert.Equal(NetState.Connect, Net.netstate);
        Assert.Equal("house", Application.loadedLevelName);
    }

    [Fact]
    public void AnXcodeTheServerNoLongerKnowsEndsInTheRestartPanel()
    {
        StartTests.LogInKnownDevice(server);
        // Changing the account's XCode on the server makes the client's reconnect fail.
        Me.XCode = "expired";
        server.Stop();
        server.Start();

        Assert.True(StartTests.RunUntil(() => GameObject.Find("Network Interrupt(Clone)/NoticeReStartPanel/ReStartBtn") != null, 5f));
        Assert.Equal(DogsGameDefines.NETWORK_RELOGIN, GameObject.Find("Network Interrupt(Clone)/NoticeReStartPanel/ReStartBtn").GetComponent<UIButton>().Text);
        // The client ends up disconnected and stops checking the link.
        Assert.True(StartTests.RunUntil(() => Net.netstate == NetState.DisConnect && !newGameMain.instance.NIStartToCheck, 10f));
    }

    [Fact]
    public void RelogInOnTheRestartPanelBuildsTheManagersAgainAndEndsInTheHouseWithTheSameRole()
    {
        StartTests.LogInKnownDevice(server);
        Me.XCode = "expired";
        server.Stop();
        server.Start();
        Assert.True(StartTests.RunUntil(() => EZGUIHost.Describe().Contains("NoticeReStartPanel/ReStartBtn"), 5f));
        // The waiting panel is not shown alongside the restart panel.
        Assert.DoesNotContain("NoticeWaitePanel", EZGUIHost.Describe());

        NetControl before = NetControl.instance;
        Assert.True(Scenes.Tap("NoticeReStartPanel/ReStartBtn"));
        Assert.True(StartTests.RunUntil(() => Application.loadedLevelName == "LoadingLevel", 5f));
        Assert.True(StartTests.RunUntil(StartTests.InHouse, 30f));
        // Logging in again goes through LoadingLevel and builds a new NetControl, while the role's
        // name and cash match the role created by LogInKnownDevice.
        Assert.NotSame(before, NetControl.instance);
        Assert.Equal("Keeper", StartTests.Text("UIHouse/HUD/RoleName"));
        Assert.Equal(StartingData.Cash.ToString(), StartTests.Text("UIHouse/HUD/RoleCash"));
    }

    [Fact]
    public void TheServerTimeIsTakenFromNetBaseOnly()
    {
        StartTests.LogInKnownDevice(server);
        TimeSpan off = GameTimeManager.instance.Local_Time - DateTime.Parse(ServerState.Now());
        // After login, the local clock is within five seconds of the server's current time.
        Assert.True(Math.Abs(off.TotalSeconds) < 5, off.ToString());

        // A call that does not come from NetBase is ignored, so the year 2000 is never applied.
        GameTimeManager.instance.SetServerTime("2000-01-01 00:00:00", this);
        Assert.True(GameTimeManager.instance.Local_Time.Year > 2000);
    }

    [Fact]
    public void AFinishedTaskIsQueuedWhileTheTaskListIsClosedAndShownAtOnceWhileItIsOpen()
    {
        StartTests.LogInKnownDevice(server);
        // Takes the first and the last task on the account, so the two pushes name different
        // tasks.
        int task = Me.TaskStates.Keys.First(), other = Me.TaskStates.Keys.Last();
        server.Push(new ProtoWriter(MsgId.LS2C_HasOneTaskFinished).Write(new PtCntUserTaskInfo { TaskID = task, State = (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED }));
        // While the task list is closed, the finished task is only queued in FinishTaskList.
        Assert.True(StartTests.RunUntil(() => GameData.instance.FinishTaskList.Contains(task), 5f));

        UIHouse.instance.task_state = UIHouse.UI_TASK_STATE.TaskList_State;
        server.Push(new ProtoWriter(MsgId.LS2C_HasOneTaskFinished).Write(new PtCntUserTaskInfo { TaskID = other, State = (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED }));
        // With the list open, the screen switches to the finish state at once and the task is not
        // queued.
        Assert.True(StartTests.RunUntil(() => UIHouse.instance.task_state == UIHouse.UI_TASK_STATE.TaskFinish_State, 5f));
        Assert.DoesNotContain(other, GameData.instance.FinishTaskList.Cast<int>());
    }

    [Fact]
    public void TheBestScoreGoesToTheRunningMiniGame()
    {
        StartTests.LogInKnownDevice(server);
        RopeSkipManager rope = Scenes.Make("RopeSkip", null, typeof(RopeSkipManager)).GetComponent<RopeSkipManager>();
        // The key is the first number × 256 plus the second, here 1 × 256 + 0 = 256, matching the
        // 1 and 0 sent in the request below.
        Me.GameScores[1 * 256 + 0] = 120;
        Net.GetGameScore(GameData.instance.RoleInfo.DogList[0].UserDogID, 1, 0);

        Assert.True(StartTests.RunUntil(() => rope.OldTopScore == 120, 5f));
        Assert.Equal(120, GameData.instance.Game_Score);
        Assert.Equal(1, GameData.instance.Game_ID);
    }

    [Fact]
    public void BoughtGoodsAndTheMoneyLeftArePushedIntoTheGameDataWithARedDot()
    {
        StartTests.LogInKnownDevice(server);
        // Picks the first goods with a gold price above zero and below the starting gold, so the
        // purchase can be afforded.
        System.Xml.XmlElement goods = server.State.Goods.First(g => ServerState.Int(g, "GoldPrice") > 0 && ServerState.Int(g, "GoldPrice") < StartingData.Gold);
        int id = ServerState.Int(goods, "GoodsID");
        Net.ShopBuyGoods(1, id, 1, EnumMoneyType.EMT_Gold);

        Assert.True(StartTests.RunUntil(() => GameData.instance.RoleInfo.Gold == StartingData.Gold - ServerState.Int(goods, "GoldPrice"), 5f));
        Assert.Contains(GameData.instance.RoleInfo.GoodsBag, g => g.GoodsID == id);
        // The purchase sets the MapRedPoint toggle to state 1.
        Assert.Equal(1, HelperTool.FindChildGameObject(UIHouse.instance.gameObject, "MapRedPoint").GetComponent<UIStateToggleBtn>().StateNum);
    }

    [Fact]
    public void AVisitIsKeptAmongTheHouseNotices()
    {
        StartTests.LogInKnownDevice(server);
        // The visit log is written first and the integer 0 after it, in the order the message is
        // read.
        server.Push(new ProtoWriter(MsgId.BS2C_HasAddOneVisitedLog).Write(new PtCntUserVisitedLogInfo { VisitUserID = 7, VisitRoleName = "Guest", VisitTime = ServerState.Now() }).Write(0));

        // The visit is kept as the single entry in the house's notice list.
        Assert.True(StartTests.RunUntil(() => UIHouse.instance.NoticeInfoArrey.Count == 1, 5f));
        Assert.Equal("Guest", UIHouse.instance.NoticeInfoArrey[0].VisitRoleName);
    }
}
