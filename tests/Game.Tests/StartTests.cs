/*
 * Runs the game's startup end to end: scenes are registered and loaded, frames are stepped through
 * Scenes.Run, and a GameServer in this process answers logins, pushes paid results and collects
 * mailed logs. Each test gets a fresh server in the constructor, and Open resets the engine and
 * game data and waits for the ready login screen. Dispose restores the version and stops the
 * server. RunUntil, Text, InHouse and the known-device helpers are static so that other test
 * classes can reuse them.
 */
using System;
using protocol;
using UnityEngine;
using Xunit;

// The start as a player runs it: the host's scene table, the game's own classes and the server
// stand-in in this process.
[Collection("Engine")]
public class StartTests : IDisposable
{
    readonly GameServer server = new GameServer();

    public StartTests()
    {
        Open(server);
    }

    /// <summary>The login screen as the player starts the game, with the server stand-in up.</summary>
    internal static void Open(GameServer server)
    {
        EngineLoop.Reset();
        GameData.instance.ReSetGameDate();
        server.Start();
        Scenes.Register();
        Scenes.Load("GameStart");
        // Waits for both the notice and the server name, so every test starts from a screen whose
        // server list is already loaded.
        RunUntil(() => Text("NoticePanel/NoticeText") != null && Text("UILogin/ServerText") == GameServer.ServerName, 10f);
    }

    public void Dispose()
    {
        // CurrentVersion is static, so tests that raise it would otherwise leave it raised for the
        // tests after them.
        GameServer.CurrentVersion = "1.0.2";
        server.Stop();
    }

    // Frames at the player's pace, so that the game's own time-outs run no faster than the sockets do.
    public static bool RunUntil(Func<bool> done, float seconds)
    {
        // Each pass steps one frame and adds FrameSeconds to t, so the limit counts frames, not
        // wall time; done is checked once more after the loop so the result reflects the last
        // frame.
        for (float t = 0f; t < seconds && !done(); t += EngineLoop.FrameSeconds)
            Scenes.Run(0f, 1f);
        return done();
    }

    public static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        // Returns null for a missing or inactive object, so callers can wait for a text to appear
        // by comparing against null.
        return go == null || !go.activeInHierarchy ? null : go.GetComponent<SpriteText>().Text;
    }

    public static bool InHouse()
    {
        // The house counts as reached only once its level loader is back in Unstart_State, not
        // merely when the level name changes.
        return Application.loadedLevelName == "house" && LoadingLevelControl.instance.Load_State == LoadingLevelControl.LOAD_STATE.Unstart_State;
    }

    [Fact]
    public void ANewDeviceChoosesADogAndNamesTheRoleAndEndsInTheHouse()
    {
        Assert.Equal("欢迎来到狗狗的世界！", Text("NoticePanel/NoticeText"));
        Assert.True(Scenes.Tap("UILogin/GuestLoginBtn"));
        Assert.True(RunUntil(() => Application.loadedLevelName == "kennel" && UIKennel.instance != null, 30f));
        Scenes.Run(1f, 0.2f);
        Assert.True(Scenes.Type("UIKennel/NickNameField Lucky"));
        Assert.True(Scenes.Type("UIKennel/RoleNameField Walker"));
        Assert.True(Scenes.Tap("UIKennel/CreateRoleBtn"));

        Assert.True(RunUntil(InHouse, 30f));
        Assert.Equal("Walker", Text("UIHouse/HUD/RoleName"));
        Assert.Equal("1", Text("UIHouse/HUD/RoleLevel"));
        // Gold is matched in the host's description as path, component type and quoted text.
        Assert.Contains("UIHouse/HUD/RoleGold [SpriteText] \"" + StartingData.Gold + "\"", EZGUIHost.Describe());
        Assert.Equal("Lucky", GameData.instance.RoleInfo.DogList[0].NickName);
    }

    [Fact]
    public void DiamondsPaidForInTheKennelAreToldAndTheirChargeTimesKept()
    {
        Assert.True(Scenes.Tap("UILogin/GuestLoginBtn"));
        Assert.True(RunUntil(() => Application.loadedLevelName == "kennel" && UIKennel.instance != null, 30f));

        // The paid answers stand for a store this stand-in never has: the test's own.
        server.Push(new ProtoWriter(MsgId.LS2C_BuyCashOnAppleOK).Write("1").Write(60).Write(60).Write("60=1").Write("").Write("t1"));
        Assert.True(RunUntil(() => GameData.instance.RoleSelfInfo.ChargeTimesSet == "60=1", 5f));
        Assert.Equal(DogsGameDefines.BUY_DIAMOND_SUCCESS, Text("Common/MessageText"));
        // The web purchase replaces ChargeTimesSet with the whole set it carries, so the wait
        // checks for both entries.
        server.Push(new ProtoWriter(MsgId.LS2C_BuyCashOnWebOK).Write(300).Write(360).Write("60=1;300=1"));
        Assert.True(RunUntil(() => GameData.instance.RoleSelfInfo.ChargeTimesSet == "60=1;300=1", 5f));
    }

    /// <summary>This device's account, given the role "Keeper" with its dog "Rex" on the server.</summary>
    internal static Account KnownDevice(GameServer server)
    {
        // The account keyed by this device's MAC code, which the guest login from this device
        // reaches.
        Account account = server.State.ByMac(DogsGameDefines.CurMac_Code);
        server.State.CreateRole(account, new PtUserRoleCreateInfo
        {
            RoleName = "Keeper", Icon = "", Birthday = "", RoomName = "", DogItemID = ServerState.Int(server.State.Dogs[0], "DogItemID"), DogNickName = "Rex", DogGender = 1,
        });
        return account;
    }

    /// <summary>This device's account has a role on the server; the guest login goes to the house.</summary>
    public static void LogInKnownDevice(GameServer server)
    {
        KnownDevice(server);
        Assert.True(Scenes.Tap("UILogin/GuestLoginBtn"));

        Assert.True(RunUntil(InHouse, 30f));
    }

    [Fact]
    public void AKnownDeviceGoesStraightToTheHouse()
    {
        LogInKnownDevice(server);
        Assert.Equal("Keeper", Text("UIHouse/HUD/RoleName"));
        Assert.Equal(StartingData.Cash.ToString(), Text("UIHouse/HUD/RoleCash"));
    }

    [Fact]
    public void ANewerClientVersionStopsTheLoginAtTheUpdateDialog()
    {
        // With the server's version raised, the login is answered with the wrong-version text.
        GameServer.CurrentVersion = "1.0.3";
        RunUntil(() => Text("ReturnInfoWindow/ReturnInfoText") != null, 5f);
        Scenes.Tap("UILogin/GuestLoginBtn");

        // The text may appear in either window; concatenating the two works because a null string
        // concatenates as empty.
        Assert.True(RunUntil(() => (Text("ReturnInfoWindow/ReturnInfoText") + Text("UpdateWindow/UpdateText")).Contains(DogsGameDefines.NETWORK_RETURN_WRONG_VERSION), 10f));
        Assert.Equal("GameStart", Application.loadedLevelName);
    }

    [Fact]
    public void AServerAskingForAnotherVersionGetsTheLogReportMailedOnceIn5SecondsForOneError()
    {
        GameServer.CurrentVersion = "1.0.3";
        LogUtil.cacheLog.Clear();
        // Open runs again after the version change, so the server-info request at startup fails
        // and triggers the log mail.
        Open(server);

        Assert.True(RunUntil(() => Text("ReturnInfoWindow/ReturnInfoText") == DogsGameDefines.NETWORK_RETURN_WRONG_VERSION, 10f));
        string mail = Assert.Single(server.Mails);
        Assert.StartsWith("from " + LogUtil.MAIL_FROM + " to " + LogUtil.MAIL_TO + " subject LogInfo: ", mail);
        Assert.Contains("错误信息 : 获取服务器信息失败", mail);
        // Sending the same error text again adds no mail, while a different error sends a second
        // one.
        LogUtil.SendLogToServer(mail.Substring(mail.IndexOf("错误信息 : ") + "错误信息 : ".Length));
        Assert.Single(server.Mails);
        LogUtil.SendLogToServer("another error");
        Assert.Equal(2, server.Mails.Count);
    }

    [Fact]
    public void AStartWhileTheWebServerIsDownGetsTheServerListOnceItIsUp()
    {
        // With the server stopped, the first server-list request fails; the wait with a never-true
        // condition just lets three seconds of frames pass.
        server.Stop();
        EngineLoop.Reset();
        GameData.instance.ReSetGameDate();
        // Clearing the chosen server keeps a selection from an earlier test from filling
        // ServerText without a fetch.
        ChooseServerItem.CurChooseServerItem = null;
        Scenes.Register();
        Scenes.Load("GameStart");
        RunUntil(() => false, 3f);
        Assert.NotEqual(GameServer.ServerName, Text("UILogin/ServerText"));

        server.Start();
        Assert.True(RunUntil(() => Text("UILogin/ServerText") == GameServer.ServerName, 10f));
    }

    [Fact]
    public void AFailedLoginIsShownAndTheLoginScreenStays()
    {
        // Full makes the server refuse the login, which the client must show as the configured
        // ServerBusy text.
        server.Full = true;
        Assert.True(Scenes.Tap("UILogin/GuestLoginBtn"));

        Assert.True(RunUntil(() => Text("ReturnInfoWindow/ReturnInfoText") != null, 10f));
        Assert.Equal(ServerLanguageInfoConfig.ParseInfo("ServerBusy"), Text("ReturnInfoWindow/ReturnInfoText"));
        Scenes.Run(2f, 0.2f);
        Assert.Equal("GameStart", Application.loadedLevelName);
        // The button must be enabled again after the failure so the player can retry.
        Assert.True(GameObject.Find("UILogin/GuestLoginBtn").GetComponent<UIButton>().controlIsEnabled);
    }
}
