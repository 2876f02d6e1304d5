/*
 * Drives the house screen end to end, as a player would. For each test the constructor resets the
 * engine loop and GameData, starts an in-process GameServer, creates a role on this device's
 * account and logs in as a guest until the house is up; Dispose stops the server. Tests tap
 * controls by scene path and use Run to wait for server answers. They then check both the client's
 * GameData and the server's Account. Restart repeats the reset and the login inside one test, so
 * the house's entry logic runs again against account state the test has changed.
 */
using System;
using System.Linq;
using protocol;
using UnityEngine;
using Xunit;

// The house screen's jobs as a player meets them: a known device logs in through the host's scene
// table and the server stand-in in this process, then taps the house's buttons.
[Collection("Engine")]
public class HouseTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own server and
    /// account state.
    /// </summary>
    readonly GameServer server = new GameServer();
    /// <summary>
    /// The server-side account, kept so tests can change it before a Restart and check what the
    /// server recorded.
    /// </summary>
    Account account;

    public HouseTests()
    {
        // The reset happens before the server starts and the login begins, so scene objects and
        // GameData left by an earlier test cannot leak into this one.
        EngineLoop.Reset();
        GameData.instance.ReSetGameDate();
        server.Start();
        // The account is looked up by the device code the client uses, so the role created next is
        // the one the guest login reaches.
        account = server.State.ByMac(DogsGameDefines.CurMac_Code);
        // Takes the first dog in the server's data, so role creation does not depend on any
        // particular dog id.
        server.State.CreateRole(account, new PtUserRoleCreateInfo
        {
            RoleName = "Keeper", Icon = "", Birthday = "", RoomName = "", DogItemID = ServerState.Int(server.State.Dogs[0], "DogItemID"), DogNickName = "Rex", DogGender = 1,
        });
        // When the constructor throws, xUnit never calls Dispose, so the server is stopped here
        // before the exception is rethrown.
        try { Enter(); } catch { server.Stop(); throw; }
    }

    void Enter()
    {
        Scenes.Register();
        Scenes.Load("GameStart");
        // Waits up to ten seconds for the notice text and the server name, which shows the
        // start-up answers have arrived before login is tapped.
        StartTests.RunUntil(() => StartTests.Text("NoticePanel/NoticeText") != null && StartTests.Text("UILogin/ServerText") == GameServer.ServerName, 10f);
        Scenes.Tap("UILogin/GuestLoginBtn");
        Assert.True(StartTests.RunUntil(StartTests.InHouse, 30f));
        // Lets the house run a further second, so windows opened on entry are on screen before the
        // test starts.
        Scenes.Run(1f, 0.2f);
    }

    public void Dispose()
    {
        server.Stop();
    }

    /// <summary>Taps once the control is on show: a window or a list the server sends may still be on its way.</summary>
    static void Tap(string path)
    {
        // tapped latches true after the first tap that succeeds. The wait condition then stays
        // true and the tap is never repeated. The path serves as the failure message.
        bool tapped = false;
        Assert.True(Run(() => tapped = tapped || Scenes.Tap(path)), path);
        Scenes.Run(0.5f, 0.2f);
    }

    /// <summary>
    /// Every wait in these tests is capped at five seconds.
    /// </summary>
    static bool Run(Func<bool> done) { return StartTests.RunUntil(done, 5f); }

    static string Text(string path) { return StartTests.Text(path); }

    static System.Collections.Generic.List<string> StoreCalls()
    {
        // The store bridge object records each call it receives. Tests compare its count before
        // and after a tap to spot a new payment request.
        return CalneTia.PluginUtils.UnityActivity.Get<AndroidJavaObject>("sgHandler").calls;
    }

    /// <summary>Confirms the note window's question (gold, tattoo, task, logout prompts).</summary>
    static void Confirm()
    {
        Tap("UINoteWindow/ConfirmBtn");
    }

    [Fact]
    public void BuyingDiamondsHandsThePackToTheStoreAndAnUnpaidAnswerCreditsNothing()
    {
        // The count is taken first, so only calls made by this test's tap are looked at.
        int before = StoreCalls().Count;
        Tap("UIHouse/HUD/DiamondShopBtn");
        Assert.Equal("60", Text("ShopItem_List/0/diamond_1/Diamod_Num"));
        Tap("ShopItem_List/0/diamond_1/ShopItemBuyBtn");

        Assert.True(Run(() => StoreCalls().Count > before));
        // The call names the first configured diamond product, which shows the tapped pack was
        // sent.
        Assert.StartsWith("Unity_Pay(" + DiamondInfoConfig.DiamondInfoList.Values.First().ProductID + ",", StoreCalls().Last());
        // The store stand-in's own answer: not paid, and the player is told.
        Assert.True(Run(() => Text("Common/MessageText") == DogsGameDefines.REQUEST_ORDER_FAILED));
        // The refused payment leaves cash unchanged both on the server and on the HUD.
        Assert.Equal(StartingData.Cash, account.Cash);
        Assert.Equal(StartingData.Cash.ToString(), Text("UIHouse/HUD/RoleCash"));
    }

    [Fact]
    public void TheSpendingCapRefusesAPackOverTheLimit()
    {
        // Turns on the client's spending-cap flag; the fourth pack is one that goes over the
        // limit.
        GameData.instance.IsPGMoneySet = true;
        int before = StoreCalls().Count;
        Tap("UIHouse/HUD/DiamondShopBtn");
        Tap("ShopItem_List/0/diamond_4/ShopItemBuyBtn");

        // The refusal text is the settings template with its "|" placeholder replaced by the limit
        // button's text.
        Assert.Equal(DogsGameDefines.OPenSettingFunctionText.Replace("|", DogsGameDefines.BigMoneyLimited_Btn_Show_Text), Text("Common/MessageText"));
        Scenes.Run(1f, 0.2f);
        // A second later there is still no new store call, so the cap stopped the payment before
        // the store was reached.
        Assert.Equal(before, StoreCalls().Count);
    }

    [Fact]
    public void EnteringTheHouseShowsTheNewcomerOfferWithItsCountdownAndATapStartsTheStorePayment()
    {
        // The offer waits behind the tasks' tutorials, off the screen: not on show, nothing to tap.
        Assert.True(Run(() => GameData.instance.NewerTimedRechargeCanRecharge == 1 && PackX() == 10000f));
        Assert.DoesNotContain("UIHouse/ActivityPack", EZGUIHost.Describe());
        Assert.False(Scenes.Tap("UIHouse/ActivityPack"));
        // With those tasks over, the game is started again.
        account.TaskStates[1001] = account.TaskStates[1005] = 2;
        Restart();
        // -59 is the button's on-screen x position.
        Assert.True(Run(() => PackX() == -59f));
        // The offer ends a fixed number of hours after the role was created, written in this date
        // format.
        Assert.Equal(account.RoleCreated.AddHours(StartingData.NewerTimedRechargeHours).ToString("yyyy-MM-dd HH:mm:ss"), GameData.instance.NewerTimedRechargeEndTime);
        // The countdown's hour field is the offer length minus one, because a little time has
        // already passed since the role was created.
        Assert.StartsWith((StartingData.NewerTimedRechargeHours - 1) + ":", Text("UIHouse/ActivityPack/Time"));

        int before = StoreCalls().Count;
        Tap("UIHouse/ActivityPack");
        Assert.True(Run(() => StoreCalls().Count > before));
        // The offer's cash amount is sent as its own comma-delimited argument in the payment call.
        Assert.Contains("," + StartingData.NewerTimedRechargeCash + ",", StoreCalls().Last());

        // A role that has recharged is not offered it: the button leaves the screen.
        account.Self.ChargeTimesSet = StartingData.NewerTimedRechargeCash + "=1";
        Restart();
        Assert.True(Run(() => PackX() == 10000f && GameData.instance.NewerTimedRechargeCanRecharge == 0));
    }

    /// <summary>The game started again on this device: the login goes to the house.</summary>
    void Restart()
    {
        // A restart skips role creation and does not restart the server, so account changes made
        // by the test are what the new login sees.
        EngineLoop.Reset();
        GameData.instance.ReSetGameDate();
        Enter();
    }

    static float PackX()
    {
        GameObject pack = GameObject.Find("UIHouse/ActivityPack");
        // Returns NaN when the button is absent, so comparisons with 10000 or -59 stay false until
        // it exists.
        return pack == null ? float.NaN : pack.transform.localPosition.x;
    }

    [Fact]
    public void TheDogPanelsTheNoteTextAndTheHelpOpenFromTheHudAndCloseThroughTheirOwnButtons()
    {
        // Each pair gives a HUD button name and the name of the panel it opens.
        foreach (string[] panel in new[] { new[] { "DogsActionBtn", "DogsAction" }, new[] { "DogsAttributeBtn", "DogsAttribute" }, new[] { "NoteTextBtn", "NoteText Window" }, new[] { "GameHelpBtn", "GameSupport" } })
        {
            Tap("UIHouse/HUD/" + panel[0]);
            // Describe lists each visible control as "path [Type]", so the close button's entry
            // shows that the panel is open.
            Assert.Contains("UIHouse/" + panel[1] + "/CloseBtn [UIButton]", EZGUIHost.Describe());
            Tap(panel[1] + "/CloseBtn");
            // The trailing slash checks that no control under the panel is still shown.
            Assert.DoesNotContain("UIHouse/" + panel[1] + "/", EZGUIHost.Describe());
        }
    }

    [Fact]
    public void EnteringTheHouseShowsTheDailyRewardOnceADay()
    {
        // On the first entry, Day1 shows in state 1 and Day2 in state 0.
        Assert.Contains("DailyRewardWindow/Day1 [UIStateToggleBtn] \"\" state 1", EZGUIHost.Describe());
        Assert.Contains("DailyRewardWindow/Day2 [UIStateToggleBtn] \"\" state 0", EZGUIHost.Describe());
        Tap("DailyRewardWindow/CloseBtn");
        Assert.DoesNotContain("DailyRewardWindow/Day", EZGUIHost.Describe());

        // The same day again, on a restarted game: no second reward.
        Restart();
        // On a second entry the same day, continuedays stays 0 and the window does not open.
        Assert.Equal(0, GameData.instance.continuedays);
        Assert.DoesNotContain("DailyRewardWindow/Day", EZGUIHost.Describe());
    }

    [Fact]
    public void DiamondsAreExchangedForGoldAndRefusedWhenShort()
    {
        Tap("UIHouse/HUD/DiamondShopBtn");
        Tap("UIL2TypeWindow/ShopLabel_gold");
        Tap("ShopItem_List/0/Gold_Item(Clone)/10");
        Confirm();
        // The item named 10 trades 10 diamonds for 10000 gold, as the gold and cash checks below
        // show.
        Assert.True(Run(() => Text("UIHouse/HUD/RoleGold") == (StartingData.Gold + 10000).ToString()));
        Assert.Equal(StartingData.Cash - 10, account.Cash);
        Assert.Equal((StartingData.Cash - 10).ToString(), Text("UIHouse/HUD/RoleCash"));

        // Only the client's cash drops, to 9, one below the price. The refusal therefore comes
        // from the client, before any confirmation or request.
        GameData.instance.AccountInfo.Cash = 9;
        Tap("ShopItem_List/0/Gold_Item(Clone)/10");
        Assert.Equal(DogsGameDefines.HAVENOT_ENOUGH_JEWEL, Text("Common/MessageText"));
        // No confirmation window was opened for the refused exchange.
        Assert.Null(Text("UINoteWindow/ConfirmBtn"));
    }

    [Fact]
    public void AnItemIsBoughtWithGoldInTheChosenQuantity()
    {
        // The buy dialog's controls are on show only while it is open.
        Assert.DoesNotContain("ComfitBuyBtn", EZGUIHost.Describe());
        Tap("UIHouse/HUD/CareShopBtn");
        Tap("ShopItem_1001/ShopItemBuyBtn");
        Assert.Equal("100", Text("BuyItemComfirm Window/BuyItemCost"));
        // The count starts at 1. Two taps on AddBuyNum and one on PlusBuyNum give 1 + 2 - 1 = 2,
        // and the cost becomes 2 × 100 = 200.
        Tap("BuyItemComfirm Window/AddBuyNum");
        Tap("BuyItemComfirm Window/AddBuyNum");
        Tap("BuyItemComfirm Window/PlusBuyNum");
        Assert.Equal("2", Text("BuyItemComfirm Window/BuyNum"));
        Assert.Equal("200", Text("BuyItemComfirm Window/BuyItemCost"));
        Tap("BuyItemComfirm Window/ComfitBuyBtn");

        Assert.True(Run(() => Text("UIHouse/HUD/RoleGold") == (StartingData.Gold - 200).ToString()));
        Assert.DoesNotContain("ComfitBuyBtn", EZGUIHost.Describe());
        // The bag holds the starting quantity of item 1001 plus the two bought.
        Assert.Equal(StartingData.Goods[0, 1] + 2, GameData.instance.RoleInfo.GoodsBag.Find(g => g.GoodsID == 1001).Num);
    }

    [Fact]
    public void ACrownNeverBoughtShowsNoCountdown()
    {
        Tap("UIHouse/HUD/CareShopBtn");
        Tap("UIL2TypeWindow/ShopLabel_other");
        Tap("ShopItem_91011/ShopItemBuyBtn");
        // On failure the actual text is shown. A single space means no countdown is displayed.
        Assert.True(Run(() => Text("BuyItemComfirm Window/NextBuyCrownText") == " "), Text("BuyItemComfirm Window/NextBuyCrownText"));
    }

    [Fact]
    public void AnItemWithADiamondPriceIsPaidInDiamonds()
    {
        Tap("UIHouse/HUD/CareShopBtn");
        Tap("ShopItem_1004/ShopItemBuyBtn");
        // Item 1004 is priced at 5 diamonds, so the gold check below confirms that no gold was
        // taken.
        Assert.Equal("5", Text("BuyItemComfirm Window/BuyItemCost"));
        Tap("BuyItemComfirm Window/ComfitBuyBtn");

        Assert.True(Run(() => Text("UIHouse/HUD/RoleCash") == (StartingData.Cash - 5).ToString()));
        Assert.Equal(StartingData.Gold, account.Role.Gold);
        Assert.Equal(1, GameData.instance.RoleInfo.GoodsBag.Find(g => g.GoodsID == 1004).Num);
    }

    [Fact]
    public void AnItemIsRefusedWhenTheMoneyIsShort()
    {
        // Client gold is set to 99, one below the 100 price. The server's gold and bag are checked
        // a second later to show nothing was sent.
        GameData.instance.RoleInfo.Gold = 99;
        Tap("UIHouse/HUD/CareShopBtn");
        Tap("ShopItem_1001/ShopItemBuyBtn");
        Tap("BuyItemComfirm Window/ComfitBuyBtn");

        Assert.Equal(DogsGameDefines.HAVENOT_ENOUGH_GOLD, Text("Common/MessageText"));
        Scenes.Run(1f, 0.2f);
        Assert.Equal(StartingData.Gold, account.Role.Gold);
        Assert.Equal(StartingData.Goods[0, 1], account.Role.GoodsBag.Find(g => g.GoodsID == 1001).Num);
    }

    /// <summary>Asks to unlock a shop item through the lock button its shop row holds, and confirms.</summary>
    static UIButton Unlock(int goodsId)
    {
        // The button carries the goods id in Data, where UnlockShopClick reads it. Its collider
        // lets the test see the lock being disabled after a success.
        UIButton button = new GameObject("LockBtn" + goodsId).AddComponent<UIButton>();
        button.gameObject.AddComponent<Collider>();
        button.Data = goodsId;
        UIHouse.instance.UnlockShopClick(button);
        Confirm();
        return button;
    }

    [Fact]
    public void AShopItemIsUnlockedForItsDiamondPriceAndRefusedWhenShort()
    {
        UIButton unlocked = Unlock(1004);
        // Unlocking 1004 costs 5 diamonds.
        Assert.True(Run(() => Text("UIHouse/HUD/RoleCash") == (StartingData.Cash - 5).ToString()));
        Assert.Equal("1004", GameData.instance.UnLockGoods);
        Assert.Equal(DogsGameDefines.UnLockGoodsSucess, Text("Common/MessageText"));
        // A disabled collider means the lock button cannot be tapped again.
        Assert.False(unlocked.collider.enabled);

        // This time only the server's cash drops. The refusal text then comes from the server's
        // language table, and UnLockGoods still lists only 1004.
        account.Cash = 2;
        Unlock(1005);
        Assert.True(Run(() => Text("ExceptWindow/ExceptText") == ServerLanguageInfoConfig.ParseInfo("CashNotEnough")));
        Assert.Equal(2, account.Cash);
        Assert.Equal("1004", GameData.instance.UnLockGoods);
    }

    [Fact]
    public void TheMessageWindowOpensWithItsTabsAndAPurchaseShowsInTheConsumeTab()
    {
        Tap("UIHouse/HUD/CareShopBtn");
        Tap("ShopItem_1001/ShopItemBuyBtn");
        Tap("BuyItemComfirm Window/ComfitBuyBtn");
        Assert.True(Run(() => Text("UIHouse/HUD/RoleGold") == (StartingData.Gold - 100).ToString()));
        Tap("UIHouse/MessageWindowOpenBtn");
        Scenes.Run(1f, 0.2f);

        Assert.Equal(UIHouse.SHOW_STATE.Message_State, UIHouse.cur_showstate);
        string shown = EZGUIHost.Describe();
        foreach (string tab in new[] { "Label_Event", "Label_Consume", "Label_Mate", "Label_Steal" })
            Assert.Contains("UIL2TypeWindow/" + tab + " [UIRadioBtn]", shown);
        // The Event tab is on at first, and its label is the first "|"-separated entry of
        // MessageLabelText.
        Assert.Contains("UIL2TypeWindow/Label_Event [UIRadioBtn] \"" + DogsGameDefines.MessageLabelText.Split('|')[0] + "\" on", shown);

        Tap("UIL2TypeWindow/Label_Consume");
        // The expected row is the buy template with (0) replaced by the goods name and (1) by the
        // price followed by the gold name.
        string row = DogsGameDefines.MESSAGE_BuyGoods.Replace("(0)", GoodsManager.instance.Good_GetDictInfo(1001).GoodsName).Replace("(1)", "100" + DogsGameDefines.GoldName);
        Assert.True(Run(() => EZGUIHost.Describe().Contains("/Message_Text [SpriteText] \"" + row + "\"")), EZGUIHost.Describe());
    }

    [Fact]
    public void PurchasesPastTheThirdBatchAreReachedThroughTheNextPageRow()
    {
        // 33 purchase logs, the oldest one of 7 gold: the server sends them ten at a time.
        for (int i = 0; i < 33; i++)
            account.GameLogs.Add(new System.Collections.Generic.KeyValuePair<EnumGameLogType, PtCntUserGameLogInfo>(EnumGameLogType.EGLT_Expense,
                new PtCntUserGameLogInfo { LogContext = EnumGameLogContext.EGLC_BuyGoods, LogParam = "1001|" + (i == 0 ? 7 : 100), LogTime = ServerState.Now(), RelatedUserID = account.UserID, RelatedLevel = 1 }));
        Tap("UIHouse/MessageWindowOpenBtn");
        Scenes.Run(1f, 0.2f);
        Tap("UIL2TypeWindow/Label_Consume");
        UIScrollList list = GameObject.Find("UIHouse/MessageItem_List").GetComponent<UIScrollList>();
        // Scrolling to the end loads the next ten logs. Rows 19 and then 29 appearing show that
        // the second and third batches arrived.
        foreach (string last in new[] { "MessageItem_List/19/Message_Text", "MessageItem_List/29/Message_Text" })
        {
            Assert.True(Run(() => list.Count >= 10));
            list.ScrollPosition = 1f;
            Assert.True(Run(() => GameObject.Find(last) != null), last);
        }
        // After thirty rows, a next-page row is added at the end of the list.
        Assert.True(Run(() => Text("MessageItem_List/HouseValue PrevPage(Clone)/ChartText_1") == DogsGameDefines.NEXT_PAGE_TEXT), EZGUIHost.Describe());
        // The row is there before the fourth batch has come; a player taps it once it has.
        Assert.True(Run(() => ClientMessageManager.instance.Consume_Message.max_id == 32));
        Tap("MessageItem_List/HouseValue PrevPage(Clone)/ChartMoverBG");
        string oldest = DogsGameDefines.MESSAGE_BuyGoods.Replace("(0)", GoodsManager.instance.Good_GetDictInfo(1001).GoodsName).Replace("(1)", "7" + DogsGameDefines.GoldName);
        // Row 32 holds the 33rd log, the oldest one, bought for 7 gold.
        Assert.True(Run(() => Text("MessageItem_List/32/Message_Text") == oldest), EZGUIHost.Describe());
        // Once the oldest page is shown, the same row switches to the previous-page text.
        Assert.Equal(DogsGameDefines.PRE_PAGE_TEXT, Text("MessageItem_List/HouseValue PrevPage(Clone)/ChartText_1"));
    }

    [Fact]
    public void ATattooChosenAndConfirmedIsDrawnOnTheDogAndPaid()
    {
        Tap("UIHouse/HUD/TattooBtn");
        Assert.Equal(DogsGameDefines.TatooShop_NOTE, Text("Common/MessageText"));
        string pattern = PtPatternInfoConfig.patternInfoList[0].PatternName;
        UIButton found = null;
        // Waits for the tile whose Data holds the first pattern's name, because the tiles are
        // built from a list the server sends.
        Assert.True(Run(() => (found = UnityEngine.Object.FindObjectsOfType<UIButton>().FirstOrDefault(b => b.name == "pic" && (b.Data as string) == pattern)) != null));
        GameObject tile = found.gameObject;
        // The tattoo window's sliders are on show from the choice of a pattern until it is confirmed.
        Assert.DoesNotContain("Pattern_Slider", EZGUIHost.Describe());
        // The first tap on a tile selects it and shows the sliders. A second tap on the same tile
        // asks for confirmation.
        Assert.True(EZGUIHost.Tap(tile));
        Scenes.Run(0.5f, 0.2f);
        Assert.Contains("TaTToo Window/Pattern_Slider_X [UISlider]", EZGUIHost.Describe());
        Assert.True(EZGUIHost.Tap(tile));
        Confirm();
        Assert.DoesNotContain("Pattern_Slider", EZGUIHost.Describe());

        // The expected charge is the pattern's gold price, looked up by its id.
        int price = StartingData.PatternGoldPrice(PtPatternInfoConfig.patternInfoList[0].PatternID);
        Assert.True(Run(() => Text("UIHouse/HUD/RoleGold") == (StartingData.Gold - price).ToString()));
        Assert.Equal(UIHouse.SHOW_STATE.Empty_State, UIHouse.cur_showstate);
    }

    [Fact]
    public void ATattooIsRefusedWhenGoldIsShortAndTakingItOffCostsNothing()
    {
        Tap("UIHouse/HUD/TattooBtn");
        UIButton[] tiles = null;
        // Waits until there are more tiles than configured patterns, which includes the pattern_0
        // tile used further on.
        Assert.True(Run(() => (tiles = UnityEngine.Object.FindObjectsOfType<UIButton>().Where(b => b.name == "pic").ToArray()).Length > PtPatternInfoConfig.patternInfoList.Count));
        GameData.instance.RoleInfo.Gold = 1;
        GameObject pattern = tiles.First(b => (b.Data as string) == PtPatternInfoConfig.patternInfoList[0].PatternName).gameObject;
        EZGUIHost.Tap(pattern);
        EZGUIHost.Tap(pattern);
        Confirm();
        Assert.Equal(DogsGameDefines.HAVENOT_ENOUGH_GOLD, Text("Common/MessageText"));
        // After the refusal the screen stays in the tattoo state.
        Assert.Equal(UIHouse.SHOW_STATE.DogTattoo_State, UIHouse.cur_showstate);

        // Confirming pattern_0 takes the tattoo off and leaves the tattoo state. The server's gold
        // is still at the starting value a second later.
        GameObject none = tiles.First(b => (b.Data as string) == "pattern_0").gameObject;
        EZGUIHost.Tap(none);
        EZGUIHost.Tap(none);
        Confirm();
        Assert.Equal(UIHouse.SHOW_STATE.Empty_State, UIHouse.cur_showstate);
        Scenes.Run(1f, 0.2f);
        Assert.Equal(StartingData.Gold, account.Role.Gold);
    }

    [Fact]
    public void FinishingATaskWithDiamondsNeedsMoreThanItsCost()
    {
        // Cash exactly equal to the cost is refused, so finishing a task needs more than its cost.
        GameData.instance.AccountInfo.Cash = DogsGameDefines.DirectFinishTaskCash;
        Tap("PlayerTask Window/TaskAlert");
        Assert.True(Run(() => GameObject.Find("TaskDetailList/1001/TaskBtn") != null));
        Tap("TaskDetailList/1001/TaskBtn");
        Tap("OneTaskDetail Window/1001");

        Assert.Equal(DogsGameDefines.HAVENOT_DIA_TO_TASK_FINISH, Text("ExceptWindow/ExceptText"));
        Assert.Null(Text("UINoteWindow/ConfirmBtn"));
        // The task stays in state 0 on the server.
        Assert.Equal(0, account.TaskStates[1001]);
    }

    [Fact]
    public void TasksAreListedFinishedWithDiamondsAndTheirAwardClaimed()
    {
        // Closed, the task window shows none of its controls, and its award and return take no tap.
        Assert.DoesNotContain("Task", EZGUIHost.Describe().Replace("PlayerTask Window/TaskAlert", ""));
        Assert.False(Scenes.Tap("OneTaskDetail Window/OneTaskGetAwardBtn") || Scenes.Tap("TaskDetailReturnBtn"));
        Tap("PlayerTask Window/TaskAlert");
        Assert.True(Run(() => GameObject.Find("TaskDetailList/1001/TaskBtn") != null));
        Tap("TaskDetailList/1001/TaskBtn");
        Tap("OneTaskDetail Window/1001");
        Confirm();
        // State 1 marks the task as finished, and the rebuilt list has to show its button again.
        Assert.True(Run(() => account.TaskStates[1001] == 1 && GameObject.Find("TaskDetailList/1001/TaskBtn") != null));
        Assert.Equal(StartingData.Cash - DogsGameDefines.DirectFinishTaskCash, account.Cash);

        // The list sent again shows the finished task's detail afresh, with its award.
        Tap("TaskDetailList/1001/TaskBtn");
        Tap("OneTaskDetail Window/OneTaskGetAwardBtn");
        // Claiming the award adds 200 gold and moves the task to state 2.
        Assert.True(Run(() => GameData.instance.RoleInfo.Gold == StartingData.Gold + 200));
        Assert.Equal(2, account.TaskStates[1001]);

        // Its award taken, the task shows as done, with nothing to take or to buy.
        Tap("TaskDetailList/1001/TaskBtn");
        Assert.Equal(DogsGameDefines.Task_Had_Finish, Text("OneTaskDetail Window/OneTaskcPreformance"));
        Assert.False(Scenes.Tap("OneTaskDetail Window/OneTaskGetAwardBtn"));
        Assert.False(Scenes.Tap("OneTaskDetail Window/1001"));
        Tap("TaskDetail Window/TaskDetailCloseBtn");
        Assert.DoesNotContain("TaskDetail Window/", EZGUIHost.Describe());
    }

    [Fact]
    public void LogoutReturnsToTheLoginScreen()
    {
        Tap("UIHouse/HUD/LogOutBtn");
        Confirm();
        // Waits up to ten seconds for the GameStart scene and its login button.
        Assert.True(StartTests.RunUntil(() => Application.loadedLevelName == "GameStart" && GameObject.Find("UILogin/GuestLoginBtn") != null, 10f));
    }
}
