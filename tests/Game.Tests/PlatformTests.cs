/*
 * Drives the whole game loop against a GameServer running in this process, and checks the house's
 * payment orders, ad rewards, shares, photo, task tutorial, click particle and more-games
 * catalogue. The constructor resets the engine and game data and sends console output into
 * serverLog. It then starts the server, gives this device's account a role, taps guest login and
 * runs until the house is reached, keeping the admonish text shown on the way. Each test reads
 * outcomes from UI texts, the calls recorded on the sgHandler object, serverLog and the server's
 * account record (Me). Dispose stops the server and puts the console back.
 */
using System;
using System.IO;
using CalneTia;
using protocol;
using UnityEngine;
using Xunit;
using static StartTests;

// Payment, ads, share, screenshot, tutorial, cursor, log upload and the loading screen's text, as
// the game joins them: a known device logs in through LoadingLevel to the house, with the server
// stand-in in this process.
[Collection("Engine")]
public class PlatformTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own server, log and login.
    /// </summary>
    readonly GameServer server = new GameServer();
    /// <summary>
    /// Tests find the messages the server handled by searching this text for their names, such as
    /// C2LS_CntAddAdCount.
    /// </summary>
    readonly StringWriter serverLog = new StringWriter();
    /// <summary>
    /// The real console, kept so that Dispose can restore it.
    /// </summary>
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// The loading screen's text, kept during login because that screen is gone once the house is
    /// reached.
    /// </summary>
    string admonish;

    public PlatformTests()
    {
        // The redirect comes before server.Start, so the server's output from its very start lands
        // in serverLog.
        Console.SetOut(serverLog);
        // Engine and game state are static and would otherwise carry over from the previous test
        // in the collection.
        EngineLoop.Reset();
        GameData.instance.ReSetGameDate();
        server.Start();
        Scenes.Register();
        Scenes.Load("GameStart");
        // Login can only start once the notice is up and the login screen names the server.
        RunUntil(() => Text("NoticePanel/NoticeText") != null && Text("UILogin/ServerText") == GameServer.ServerName, 10f);
        // The role is written straight into the server's state for this device's account, using
        // the first dog's item id, so the guest login that follows finds a role.
        server.State.CreateRole(server.State.ByMac(DogsGameDefines.CurMac_Code), new PtUserRoleCreateInfo
        {
            RoleName = "Keeper", Icon = "", Birthday = "", RoomName = "", DogItemID = ServerState.Int(server.State.Dogs[0], "DogItemID"), DogNickName = "Rex", DogGender = 1,
        });
        Scenes.Tap("UILogin/GuestLoginBtn");
        // The assignment keeps the first non-empty loading text: once admonish is set, the loop
        // stops reading the label, and it keeps running until the house is also reached.
        RunUntil(() => !string.IsNullOrEmpty(admonish = string.IsNullOrEmpty(admonish) ? Text("EZGUI_Camera/gameAdmonishTxt") : admonish) && InHouse(), 30f);
    }

    public void Dispose()
    {
        // The server stops before the console is restored, so any output while stopping still goes
        // to serverLog.
        server.Stop();
        Console.SetOut(console);
    }

    /// <summary>
    /// Looked up on each use, so it always shows the server's current Cash and TaskStates.
    /// </summary>
    Account Me { get { return server.State.ByMac(DogsGameDefines.CurMac_Code); } }

    [Fact]
    public void TheLoadingScreenOnTheWayToTheHouseShowsTheAntiAddictionText()
    {
        Assert.True(InHouse());
        Assert.Equal(PreventEnthralment.GameAdmonish, admonish);
    }

    [Fact]
    public void ADiamondPackGetsAnOrderButTheUnpaidStoreCreditsNothingAndThePlayerIsTold()
    {
        // The order goes out as a Unity_Pay call recorded on the sgHandler object taken from the
        // activity.
        UIHouse.instance.BuyDimondCall("1");
        AndroidJavaObject store = PluginUtils.UnityActivity.Get<AndroidJavaObject>("sgHandler");
        Assert.True(RunUntil(() => store.calls.Exists(c => c.StartsWith("Unity_Pay(1,")), 5f));
        Assert.Matches(@"^Unity_Pay\(1,\w+,6,60,1,\d+,http", store.calls.FindLast(c => c.StartsWith("Unity_Pay")));

        // The store stand-in answers by name, as the native side does: not paid.
        Assert.True(RunUntil(() => Text("Common/MessageText") == DogsGameDefines.REQUEST_ORDER_FAILED, 5f));
        // Neither the server's account nor the HUD may show any change in cash.
        Assert.Equal(StartingData.Cash, Me.Cash);
        Assert.Equal(StartingData.Cash.ToString(), Text("UIHouse/HUD/RoleCash"));

        // The failed payment is over, so the next purchase asks for a new order.
        int orders = store.calls.Count;
        // The count taken just before shows whether this second purchase gets a new call, rather
        // than being held back by the failed one.
        UIHouse.instance.BuyDimondCall("2");
        Assert.True(RunUntil(() => store.calls.Count > orders, 5f));
    }

    [Fact]
    public void AnOrderTheServerRefusesIsToldToThePlayerAndNothingIsPaid()
    {
        // An empty login name is expected to stop the order before the store is reached, so the
        // call count must stay the same.
        GameData.instance.AccountInfo.LoginName = string.Empty;
        AndroidJavaObject store = PluginUtils.UnityActivity.Get<AndroidJavaObject>("sgHandler");
        int calls = store.calls.Count;
        UIHouse.instance.BuyDimondCall("1");

        Assert.True(RunUntil(() => Text("Common/MessageText") == DogsGameDefines.REQUEST_ORDER_FAILED, 5f));
        Assert.Equal(calls, store.calls.Count);
    }

    /// <summary>Picks the diamond shop's free-diamond tab, from the diamond tab, as a player does.</summary>
    static void WatchFreeDiamondVideo(UnityEngine.Advertisements.ShowResult result)
    {
        // The result is set before the taps, so the ad that the free-diamond tab shows ends with
        // it.
        UnityEngine.Advertisements.Advertisement.result = result;
        Assert.True(Scenes.Tap("UIL2TypeWindow/ShopLabel_diamond"));
        Assert.True(Scenes.Tap("UIHouse/ShopLabel_FreeDiamond"));
    }

    [Fact]
    public void TheFreeDiamondTabsFinishedVideoIsCountedByTheServerAndAFailedOrSkippedOneGrantsNothing()
    {
        // These ad settings and the platform are static, so the finally block puts them back for
        // the other tests.
        UnityEngine.Advertisements.Advertisement.ready = true;
        try
        {
            // The free-diamond video is exercised with the platform set to Android.
            Application.platform = RuntimePlatform.Android;
            Assert.True(Scenes.Tap("UIHouse/HUD/DiamondShopBtn"));
            WatchFreeDiamondVideo(UnityEngine.Advertisements.ShowResult.Failed);
            Assert.Equal(DogsGameDefines.RetryWhenAdsNotShow, Text("Common/MessageText"));
            WatchFreeDiamondVideo(UnityEngine.Advertisements.ShowResult.Skipped);
            Assert.Equal(DogsGameDefines.ThisWatchIsInvalid, Text("Common/MessageText"));
            // Running a second of game time gives any request sent after a failed or skipped video
            // time to reach the server before its absence is checked.
            Scenes.Run(1f, 0.2f);
            Assert.DoesNotContain("C2LS_CntAddAdCount", serverLog.ToString());

            WatchFreeDiamondVideo(UnityEngine.Advertisements.ShowResult.Finished);
            Assert.True(RunUntil(() => serverLog.ToString().Contains("C2LS_CntAddAdCount"), 5f));
            // A finished video adds StartingData.AdAwardCash, both on the HUD and on the server.
            Assert.True(RunUntil(() => Text("UIHouse/HUD/RoleCash") == (StartingData.Cash + StartingData.AdAwardCash).ToString(), 5f));
            Assert.Equal(StartingData.Cash + StartingData.AdAwardCash, Me.Cash);
        }
        finally
        {
            Application.platform = RuntimePlatform.WindowsPlayer;
            UnityEngine.Advertisements.Advertisement.ready = false;
            UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Failed;
        }
    }

    [Fact]
    public void ShareFailuresAndInvitesReachThePlayer()
    {
        GameObject sdk = GameObject.Find("WeiXinBehavior");
        sdk.SendMessage("OnShareFail", "weixin app is not installed");
        Assert.Equal(DogsGameDefines.WEIXIN_APP_IS_NOT_INSTALLED, Text("Common/ExceptWindow/ExceptText"));
        WeiboBehavior.Instance.OnShareFail("network");
        Assert.Equal(DogsGameDefines.SHARE_PIC_FAIL, Text("Common/ExceptWindow/ExceptText"));
        new FBShareResult().OnInviteSuccess();
        Assert.Equal(DogsGameDefines.SEND_NOTE_SUCCESS, Text("Common/ExceptWindow/ExceptText"));
    }

    [Fact]
    public void ThePhotoButtonWritesAJpgAndItsWeChatShareReachesThePlayerAndTheServer()
    {
        string file = Application.persistentDataPath + "/SavedScreen.jpg";
        // Deleting first makes File.Exists prove that a new file was written.
        File.Delete(file);
        Assert.True(Scenes.Tap("UIHouse/HUD/PhotoBtn"));

        Assert.True(RunUntil(() => File.Exists(file), 5f));
        byte[] jpg = File.ReadAllBytes(file);
        // 0xFF 0xD8 is the JPEG start-of-image marker.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpg[0], jpg[1] });
        Assert.Equal(1000f, GameObject.Find("EZGUI_Camera").camera.farClipPlane);

        // The WeChat button shares the picture; the SDK's answer, by name, reaches the player and the server.
        Assert.True(Scenes.Tap("Photo Window/WeChatShare(Clone)"));
        // The SDK's answer is simulated by sending the message name to the WeiXinBehavior object.
        GameObject.Find("WeiXinBehavior").SendMessage("OnShareSuccess", "ok");
        Assert.Equal(DogsGameDefines.SHARE_PIC_SUCCESS, Text("Common/ExceptWindow/ExceptText"));
        Assert.True(RunUntil(() => serverLog.ToString().Contains("C2LS_SharePhoto"), 5f));

        // The photo's frame closes the window with its share buttons.
        Assert.True(Scenes.Tap("Photo Window/PhotoBG"));
        // Once closed, the share button is gone and a second tap on the frame finds nothing to
        // hit.
        Scenes.Run(0.1f, 0.2f);
        Assert.Null(GameObject.Find("Photo Window/WeChatShare(Clone)"));
        Assert.False(Scenes.Tap("Photo Window/PhotoBG"));
    }

    /// <summary>The tutorial's words as the player sees them; null while hidden.</summary>
    static string TutorialWords()
    {
        GameObject word = GameObject.Find("UI Container/TutorialWord(Clone)");
        // A tutorial word scaled to zero counts as hidden, just like one that does not exist.
        return word == null || word.transform.localScale.Equals(Vector3.zero) ? null : word.GetComponent<SpriteText>().Text;
    }

    [Fact]
    public void TheHouseTriggersTheTaskTutorialAndFinishingAStepMovesOn()
    {
        // The task list comes after the house has started: it is handed to the tutorial on arrival.
        Assert.True(RunUntil(() => TutorialWords() == "点这里打开照顾菜单", 5f));
        // Each step follows a tap on the control that the words before it name.
        Assert.True(Scenes.Tap("UIHouse/HUD/CareShopBtn"));
        Assert.Equal("选择狗粮", TutorialWords());
        Assert.True(Scenes.Tap("ShopItem_List/ShopItem_1001/ShopItemBuyBtn"));
        Assert.Equal("喂到饱食度满", TutorialWords());

        // The server tells of the finished task: back in the house the prompt points at the task
        // window, and in the list at the task's award button, which takes the award.
        Me.TaskStates[1001] = (byte)EnumUserTaskState.USER_TASK_STATE_COMPLETED;
        server.Push(new ProtoWriter(MsgId.LS2C_HasOneTaskFinished).Write(new PtCntUserTaskInfo { TaskID = 1001, State = Me.TaskStates[1001] }));
        Assert.True(RunUntil(() => GameData.instance.FinishTaskList.Contains(1001), 5f));
        Assert.True(Scenes.Tap("UIL2TypeWindow/CloseBtn"));
        Transform arrow = GameObject.Find("UI Container/TutorialArrow(Clone)").transform;
        Assert.Equal(DogsGameDefines.TaskFinishPromot, TutorialWords());
        // The arrow sits at an offset of (100, 0, -10) from the task window.
        Assert.Equal(GameObject.Find("PlayerTask Window").transform.position + new Vector3(100f, 0f, -10f), arrow.position);
        Assert.True(Scenes.Tap("PlayerTask Window/TaskAlert"));
        // One tap: the opened detail takes the list off the screen.
        bool opened = false;
        // Once a tap lands, opened stays true and the || skips any further taps, because the
        // opened detail takes the list away.
        Assert.True(RunUntil(() => opened = opened || Scenes.Tap("TaskDetailList/1001/TaskBtn"), 5f));
        Assert.Equal(UIHouse.instance.OneTaskGetAwardBtn.transform.position + new Vector3(100f, 0f, 0f), arrow.position);
        Assert.True(Scenes.Tap("OneTaskDetail Window/OneTaskGetAwardBtn"));
        // The award button must bring the server's state for task 1001 to 2.
        Assert.True(RunUntil(() => Me.TaskStates[1001] == 2, 5f));
    }

    [Fact]
    public void AClickMovesTheClickParticleToThePointer()
    {
        Transform click = GameObject.Find("click(Clone)").transform;
        // Pressing and releasing at (100, 200) forms one click; the expected position is that
        // screen point at depth 10 through the UI camera.
        Input.SetMouseButton(0, true, new Vector3(100f, 200f, 0f));
        Scenes.Run(0.1f, 0.2f);
        Input.SetMouseButton(0, false, new Vector3(100f, 200f, 0f));
        Assert.Equal(GameObject.Find("EZGUI_Camera").camera.ScreenToWorldPoint(new Vector3(100f, 200f, 10f)), click.position);
    }

    [Fact]
    public void TheMoreGamesCatalogueComesFromTheServerAndIsCachedAndReported()
    {
        // Clearing the cached version and XML makes the catalogue be fetched again from the
        // server.
        PlayerPrefs.SetString("MoreGame_XmlVersion", string.Empty);
        PlayerPrefs.SetString("MoreGame_Xml", string.Empty);
        GameObject go = new GameObject("MoreGame");
        RecommendManager recommend = go.AddComponent<RecommendManager>();
        MoreGameApi api = go.AddComponent<MoreGameApi>();

        Assert.True(RunUntil(() => api.GameCenterProgress.EndsWith(">46"), 5f));
        Assert.StartsWith("<root><Language Title=\"更多游戏\"", PlayerPrefs.GetString("MoreGame_Xml"));
        // Because the cached version was empty, storing version 1 marks the catalogue as new.
        Assert.Equal("1", PlayerPrefs.GetString("MoreGame_XmlVersion"));
        Assert.True(recommend.IsNewVersion);
    }
}
