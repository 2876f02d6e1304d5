/*
 * Each test starts from a reset engine loop, an emptied request queue, fresh game data and a
 * freshly started GameServer, then loads the GameStart scene and logs in a known device; Dispose
 * stops the server again. Tests open a window either by tapping a control (Scenes.Tap,
 * EZGUIHost.Tap) or by calling its Show, then let frames run through Answered or
 * StartTests.RunUntil until the server's answer has arrived. Success is read from on-screen texts,
 * button states, GameData values and the server's record of the account. A refusal made on the
 * client is checked by MyRequestChecker.CurRChecker staying null and by the text in
 * Common/MessageText. Some tests change server.State first so that the server answers differently.
 */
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
        // The engine loop is shared by every test in the Engine collection, so it is cleared
        // before anything is loaded.
        EngineLoop.Reset();
        // Each pending request is answered as failed until none is left, so a request left in the
        // queue cannot hold up this test's first request.
        while (MyRequestChecker.CurRChecker != null)
            MyRequestChecker.OnAnswer(false, null);
        GameData.instance.ReSetGameDate();
        // Other test runs on this machine may hold the stand-in's fixed ports for a while.
        for (DateTime until = DateTime.Now.AddMinutes(3); ; System.Threading.Thread.Sleep(300))
        {
            try { server.Start(); break; }
            catch (System.Net.Sockets.SocketException) when (DateTime.Now < until) { server.Stop(); }
        }
        Scenes.Register();
        Scenes.Load("GameStart");
        // Waits up to 10 seconds until the notice text exists and the login screen shows this
        // server's name, which is the point from which logging in can proceed.
        StartTests.RunUntil(() => StartTests.Text("NoticePanel/NoticeText") != null && StartTests.Text("UILogin/ServerText") == GameServer.ServerName, 10f);
        // If login throws, the server is stopped here, because the test object is never disposed
        // when its constructor throws and the ports would stay held.
        try
        {
            StartTests.LogInKnownDevice(server);
        }
        catch
        {
            server.Stop();
            throw;
        }
    }

    public void Dispose()
    {
        server.Stop();
    }

    /// <summary>
    /// Looks up a child of the UIHouse object by name or path and takes its component of type T.
    /// </summary>
    static T Window<T>(string name) where T : Component
    {
        return GameObject.Find("UIHouse").transform.FindChild(name).GetComponent<T>();
    }

    /// <summary>Runs frames at the player's pace until the request queue is idle (a request no answer reaches goes on after its real-time time-out).</summary>
    static bool Answered(float seconds = 3f)
    {
        // Advances one frame per pass, adding EngineLoop.FrameSeconds each time, so with the
        // default 3 seconds it runs at most 3 / FrameSeconds frames (rounded up) and stops as soon
        // as the queue is empty.
        for (float t = 0f; t < seconds && MyRequestChecker.CurRChecker != null; t += EngineLoop.FrameSeconds)
            Scenes.Run(0f, 1f);
        // True only when no request is still waiting, so a false result means the answer did not
        // come within the given time.
        return MyRequestChecker.CurRChecker == null;
    }

    static TItem[] Rows<TItem>(Component shelf) where TItem : Component
    {
        UIScrollList list = shelf.GetComponent<UIScrollList>();
        // Visits every item from 0 to Count - 1 and drops any that is not a TItem, keeping the
        // shelf's order.
        return Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as TItem).Where(i => i != null).ToArray();
    }

    /// <summary>
    /// The text of the shared message popup, where the client writes its refusals and notes.
    /// </summary>
    static string Message()
    {
        return StartTests.Text("Common/MessageText");
    }

    [Fact]
    public void TheHouseControlsOpenTheActivityAndGiftWindowsAndTheirButtonsAct()
    {
        // Tapping the HUD's activity button sends a request, so the tab labels are checked only
        // after it is answered.
        Assert.True(Scenes.Tap("UIHouse/HUD/ActivityBtn"));
        Assert.True(Answered());
        // The labels are the define split at '|', in order; this set is the one shown while a
        // first recharge is still open.
        Assert.Equal(DogsGameDefines.ActivityLabelWithoutFirstRechargeText.Split('|'), UIL2TypeWindow.instance.L2Type_rb.Select(b => b.Text));
        Assert.True(Window<UIBenefitContent>("Benefit").gameObject.activeSelf);
        // Tab 3 switches the content to the dog chest and hides the benefit content that opened
        // first.
        Assert.True(EZGUIHost.Tap(UIL2TypeWindow.instance.L2Type_rb[3].gameObject));
        Assert.True(Window<UIDogChestContent>("DogChest").gameObject.activeSelf && !Window<UIBenefitContent>("Benefit").gameObject.activeSelf);
        // Tab 2 holds the gift-code field; tapping its send button with the field still empty
        // gives the empty-input message.
        Assert.True(EZGUIHost.Tap(UIL2TypeWindow.instance.L2Type_rb[2].gameObject));
        Assert.True(Scenes.Tap("UIHouse/GiftExchange/GiftBtn"));
        Assert.Equal(DogsGameDefines.InputCannotBeEmpty, Message());

        // After closing, the HUD's gift button reuses the same tab window with the gift set of
        // labels, and opens on the Gift content rather than GiftExchange.
        Assert.True(EZGUIHost.Tap(UIL2TypeWindow.instance.transform.FindChild("CloseBtn").gameObject));
        Assert.True(Scenes.Tap("UIHouse/HUD/GiftBtn"));
        Assert.Equal(DogsGameDefines.UIGiftLevelText.Split('|'), UIL2TypeWindow.instance.L2Type_rb.Select(b => b.Text));
        Assert.True(Window<UIGift>("Gift").gameObject.activeSelf && !Window<UIGiftExchange>("GiftExchange").gameObject.activeSelf);
    }

    [Fact]
    public void TheGiftWindowsLoginTabListsTheDaysAndClaimingADayShowsItTakenAndPaysIt()
    {
        UIGift gift = Window<UIGift>("Gift");
        // Show(null) opens the tab window; tab 0 is the login-days tab, whose list comes from the
        // server.
        gift.Show(null);
        UIL2TypeWindow l2 = UIL2TypeWindow.instance;
        Assert.True(l2.gameObject.activeSelf);
        Assert.True(EZGUIHost.Tap(l2.L2Type_rb[0].gameObject));
        Assert.True(Answered());

        UIActivityLogin login = Window<UIActivityLogin>("ActivityLogin");
        UIContinunousLoginItem day = Rows<UIContinunousLoginItem>(login.InviteGiftShelf)[0];
        // The count line is the define followed by the number of login days, here 1 for a player
        // who has just logged in.
        Assert.Equal(DogsGameDefines.AlreadyLoginNum + 1, login.InviteGiftShelf.InviteNumInfo.Text);
        // Value 0 marks the day as reached but not yet claimed; after the claim it is 1.
        Assert.Equal(0, day.ShowData.Value);
        int gold = GameData.instance.RoleInfo.Gold;

        // The collect button's handler is called directly, and it sends the claim request.
        day.OnClick(day.UICollectBtn);
        Assert.True(Answered());
        // The row is read again after the answer so the assertions see the shelf as it is then.
        day = Rows<UIContinunousLoginItem>(login.InviteGiftShelf)[0];
        Assert.Equal(1, day.ShowData.Value);
        Assert.Equal(DogsGameDefines.CollectOk, day.RewardBtnShowText.Text);
        // The first day pays 500 gold, seen in the client's role data.
        Assert.Equal(gold + 500, GameData.instance.RoleInfo.Gold);
    }

    /// <summary>
    /// Opens the gift window on one tab and waits for its list; index 0, 1 and 2 give the
    /// ActivityLogin, LevelUpGift and InvitePeng contents.
    /// </summary>
    static Transform Tab(int index)
    {
        Window<UIGift>("Gift").Show(null);
        Assert.True(EZGUIHost.Tap(UIL2TypeWindow.instance.L2Type_rb[index].gameObject));
        Assert.True(Answered());
        return Window<Transform>(new[] { "ActivityLogin", "LevelUpGift", "InvitePeng" }[index]);
    }

    [Fact]
    public void ALoginDayNotReachedOrTakenIsRefusedWithoutARequest()
    {
        UIActivityLogin login = Tab(0).GetComponent<UIActivityLogin>();
        UIContinunousLoginItem[] days = Rows<UIContinunousLoginItem>(login.InviteGiftShelf);
        // A day that cannot be claimed has its collect button parked at x = 10000, out of view,
        // leaving the uncollect button to be tapped.
        Assert.Equal(new Vector3(10000, 0, 0), days[1].UICollectBtn.transform.localPosition);
        Assert.True(EZGUIHost.Tap(days[1].UIunCollectBtn.gameObject));
        // No request is queued: the refusal for a day not yet reached is decided on the client.
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.LoginDayLack, Message());

        // Day 0 is claimed once through the server, then clicked again to reach the already-taken
        // refusal.
        days[0].OnClick(days[0].UICollectBtn);
        Assert.True(Answered());
        days = Rows<UIContinunousLoginItem>(login.InviteGiftShelf);
        days[0].OnClick(days[0].UICollectBtn);
        // The second click on a taken day is refused on the client as well, with no request sent.
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.HasCollect, Message());
    }

    [Fact]
    public void TheLevelUpTabClaimsAReachedLevelsGiftAndRefusesAHigherOne()
    {
        // Level 5 is set on both the server's account and the client's role, so the server sends
        // the level-5 gift as reached and the client checks against the same level.
        server.State.ByMac(DogsGameDefines.CurMac_Code).Role.Level = 5;
        GameData.instance.RoleInfo.Level = 5;
        UILevelUp levelUp = Tab(1).GetComponent<UILevelUp>();
        UILevelGiftItem[] gifts = Rows<UILevelGiftItem>(levelUp.LevelGiftShelf);
        // The list has one gift at level 5 and one at level 10, in that order.
        Assert.Equal(new[] { 5, 10 }, gifts.Select(g => g.ShowData.level));
        int gold = GameData.instance.RoleInfo.Gold, cash = GameData.instance.AccountInfo.Cash;

        // The level-10 gift is above level 5, so its uncollect button gives the not-enough-level
        // message without a request.
        Assert.True(EZGUIHost.Tap(gifts[1].UIunCollectBtn.gameObject));
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.LevelRequestNotEnough, Message());

        gifts[0].OnClick(gifts[0].UICollectBtn);
        Assert.True(Answered());
        gifts = Rows<UILevelGiftItem>(levelUp.LevelGiftShelf);
        Assert.True(gifts[0].ShowData.IsTake);
        Assert.Equal(DogsGameDefines.CollectOk, gifts[0].RewardBtnShowText.Text);
        // The level-5 gift pays 500 gold and 10 cash, read from the role and account data.
        Assert.Equal(gold + 500, GameData.instance.RoleInfo.Gold);
        Assert.Equal(cash + 10, GameData.instance.AccountInfo.Cash);
    }

    [Fact]
    public void TheInviteTabShowsTheCountAndItsButtonClosesTheWindowAndSendsTheInvitation()
    {
        UIInvitePeng invite = Tab(2).GetComponent<UIInvitePeng>();
        // No friend has been invited, so the count line ends in 0 and the shelf has no rows.
        Assert.Equal(DogsGameDefines.AlreadyInviteNum + 0, invite.InviteGiftShelf.InviteNumInfo.Text);
        Assert.Empty(Rows<UIInviteGiftItem>(invite.InviteGiftShelf));

        // Outside the CN version the invitation goes to Facebook, whose text share is an invite.
        LocalizationManager.LanguageSign = LocalizationManager.LanguageType.EN;
        // The language is put back to CN in the finally block, so a failed tap cannot leave the
        // other tests running in EN.
        try
        {
            Assert.True(EZGUIHost.Tap(invite.InviteGiftShelf.InviteNumInfo.transform.parent.FindChild("InviteBtn").gameObject));
        }
        finally
        {
            LocalizationManager.LanguageSign = LocalizationManager.LanguageType.CN;
        }
        // The invite button closes both the tab window and the invite content.
        Assert.False(UIL2TypeWindow.instance.gameObject.activeSelf || invite.gameObject.activeSelf);
        // The shared text is read by reflection from the private field mSharedText of the
        // FacebookAgent instance.
        Assert.Equal(DogsGameDefines.Friend_Invite_Share_Text, typeof(FacebookAgent).GetField("mSharedText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(FacebookAgent.Instance));
    }

    [Fact]
    public void TheGiftRedPointShowsWhileALoginDayWaitsAndGoesWhenItIsClaimed()
    {
        // Waits up to 3 seconds for the continuous-login list request to finish, since the red
        // points depend on it; the result of the wait itself is not asserted.
        StartTests.RunUntil(() => newGameMain.instance.m_GetContinuousLoginListFlag == 0, 3f);
        // Describe lists the live buttons by path and type, so a red point counts as shown while
        // its entry is in that list.
        Assert.Contains("UIHouse/HUD/GiftRedPoint [UIButton]", EZGUIHost.Describe());
        Assert.Contains("UIHouse/loginredpoint [UIButton]", EZGUIHost.Describe());
        // No level gift is waiting at the starting level, so no level red point is listed.
        Assert.DoesNotContain("levelredpoint", EZGUIHost.Describe());

        UIContinunousLoginItem day = Rows<UIContinunousLoginItem>(Tab(0).GetComponent<UIActivityLogin>().InviteGiftShelf)[0];
        // Claiming the only waiting day removes both the HUD's gift red point and the login red
        // point.
        Assert.True(EZGUIHost.Tap(day.UICollectBtn.gameObject));
        Assert.True(Answered());
        Assert.DoesNotContain("GiftRedPoint", EZGUIHost.Describe());
        Assert.DoesNotContain("loginredpoint", EZGUIHost.Describe());
    }

    /// <summary>
    /// Opens the activity window on the given tab and waits for its answer, then finds the content
    /// by the tab button's name with its first six characters dropped; the rest must name a child
    /// of UIHouse.
    /// </summary>
    static T ActivityTab<T>(int index) where T : Component
    {
        Window<UIActivity>("Activity").Show(index);
        Assert.True(Answered());
        return Window<T>(UIL2TypeWindow.instance.L2Type_rb[index].name.Substring(6));
    }

    [Fact]
    public void TheActivityWindowOpensOnTheTabItIsGivenAndItsBenefitTabIsRefusedWithoutARecharge()
    {
        UIBenefitContent benefit = ActivityTab<UIBenefitContent>(0);
        Assert.Equal(DogsGameDefines.ActivityLabelWithoutFirstRechargeText.Split('|'), UIL2TypeWindow.instance.L2Type_rb.Select(b => b.Text));
        // The flag is set from the server's answer: activity 101 has not been taken yet, so a
        // first recharge is still open.
        Assert.True(DogsGameDefines.isFirstRecharge);
        Assert.True(benefit.gameObject.activeSelf);
        Assert.Equal(0, benefit.SignBtn.StateNum);
        // The sign counter starts at 0 out of the number of activity days the server starts with.
        Assert.Equal("0 / " + StartingData.ActivityDays, benefit.SignNumText.Text);

        // Signing without a recharge is refused, so the button stays in state 0 after the answer.
        benefit.OnClick(null);
        Assert.True(Answered());
        Assert.Equal(0, benefit.SignBtn.StateNum);

        // Another tab hides the benefit; the close button closes the window and the tab.
        Assert.True(EZGUIHost.Tap(UIL2TypeWindow.instance.L2Type_rb[5].gameObject));
        Assert.False(benefit.gameObject.activeSelf);
        Assert.True(EZGUIHost.Tap(UIL2TypeWindow.instance.transform.FindChild("CloseBtn").gameObject));
        Assert.False(UIL2TypeWindow.instance.gameObject.activeSelf || Window<UIClanLottery>("ClanLottery").gameObject.activeSelf);

        // Once the first-recharge award is taken, the window knows there is no first recharge.
        server.State.ByMac(DogsGameDefines.CurMac_Code).TakenActivities.Add(101);
        ActivityTab<UIBenefitContent>(0);
        Assert.False(DogsGameDefines.isFirstRecharge);
    }

    [Fact]
    public void TheSendGiftTabGivesItsPresentOnce()
    {
        UISendGiftContent send = ActivityTab<UISendGiftContent>(1);
        Assert.Equal(0, send.SignBtn.StateNum);
        int gold = GameData.instance.RoleInfo.Gold;
        // The first click pays 300 gold; RunUntil is asserted because the gold arrives with the
        // answer a few frames later.
        send.OnClick(null);
        Assert.True(StartTests.RunUntil(() => GameData.instance.RoleInfo.Gold == gold + 300, 3f));
        // The second click is refused on the client, with no request sent.
        send.OnClick(null);
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.AlreadyGetGift, Message());
    }

    [Fact]
    public void AGiftCodeIsSentAndTheRefusedCodeIsClearedButAnEmptyOneIsNotSent()
    {
        UIGiftExchange exchange = ActivityTab<UIGiftExchange>(2);
        // An empty field is refused on the client, with no request sent.
        exchange.GiftExchangeClick(exchange.GiftBtn);
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.InputCannotBeEmpty, Message());

        // An unknown code is sent, and after the refusing answer the field is emptied.
        exchange.ExchangeInput.Text = "GIFT-2024";
        exchange.GiftExchangeClick(exchange.GiftBtn);
        Assert.NotNull(MyRequestChecker.CurRChecker);
        Assert.True(Answered());
        Assert.Equal(string.Empty, exchange.ExchangeInput.Text);

        // A known code gives its award once.
        int gold = GameData.instance.RoleInfo.Gold;
        exchange.ExchangeInput.Text = "DOG-GOLD-1000";
        exchange.GiftExchangeClick(exchange.GiftBtn);
        Assert.True(StartTests.RunUntil(() => GameData.instance.RoleInfo.Gold == gold + 1000, 3f));
        Assert.Equal(DogsGameDefines.GoldName + " X 1000", StartTests.Text("UINoteWindow/ItemText"));
        // The same code sent again is answered but pays nothing, so the gold stays at gold + 1000.
        exchange.ExchangeInput.Text = "DOG-GOLD-1000";
        exchange.GiftExchangeClick(exchange.GiftBtn);
        Assert.True(Answered());
        Assert.Equal(gold + 1000, GameData.instance.RoleInfo.Gold);
    }

    [Fact]
    public void TheClanLotteryShowsTheScoreAndRefusesADrawBelowAHundred()
    {
        UIClanLottery lottery = ActivityTab<UIClanLottery>(5);
        // The clan score starts at 0, and below 100 the draw button is in the Forbid state.
        Assert.Equal(DogsGameDefines.ClanScoreWord + "0", lottery.ClanScoreText.Text);
        Assert.Equal((int)EPetMsgButtonState.Forbid, lottery.SignBtn.StateNum);
        // The draw is refused on the client for a score below 100, with no request sent.
        lottery.OnClick(null);
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.ClanScoreLack, Message());
    }

    [Fact]
    public void TheFirstRechargeScreenCountsDownAndTakesAnAmountOnlyFromAVip()
    {
        UIFirstRechangeContent first = Window<UIFirstRechangeContent>("FirstRechange");
        first.Show(null);
        Assert.True(Answered());
        // Runs frames for one second so the countdown text has been written at least once.
        Scenes.Run(1f, 0.2f);
        // The first-recharge screen uses activity 101, the same id that marks the first recharge
        // as taken.
        Assert.Equal(101, first.ActivityId);
        // The countdown shows hours:minutes:seconds from a 720-hour span, so 720:00:00 or, once a
        // second has passed, 719:59:59; both hour values are accepted.
        Assert.Matches(@"^7(19|20):\d\d:\d\d$", first.ActivityTime.Text);

        // Text that is not a number gives the input note.
        first.InputDiamondNum.Text = "abc";
        first.OnClick(null);
        Assert.Equal(DogsGameDefines.GodofWealthInputNote, Message());
        first.InputDiamondNum.Text = "1";
        // A valid amount is still refused on the client, since the player is not a VIP.
        first.OnClick(null);
        Assert.Null(MyRequestChecker.CurRChecker);
        Assert.Equal(DogsGameDefines.OnlyToVIp, Message());
    }

    [Fact]
    public void TheGiftPackageListsTheRechargeTiers()
    {
        UIGiftPackage package = Window<UIGiftPackage>("GiftPackage");
        package.Show(null);
        // The package lists a single recharge tier, activity 501, whose requirement line ends in
        // an amount of 1.
        Assert.True(Answered());
        UIChargeGiftItem tier = Rows<UIChargeGiftItem>(package.InviteGiftShelf).Single();
        Assert.Equal(501, tier.ShowData.ActivityID);
        Assert.Equal(DogsGameDefines.ChargeNumText + "1", tier.LevelRequsestShowText.Text);
    }

    [Fact]
    public void TheMemberCardIsTakenOnceADayAndThenItsCodeCanBeGiven()
    {
        UIMemberContent member = ActivityTab<UIMemberContent>(4);
        Transform takeAndGive = member.transform.FindChild("UIMember List/UIMemberTakeAndGiveItem");
        UIStateToggleBtn take = takeAndGive.FindChild("TakeInButton/TakeInButtonState").GetComponent<UIStateToggleBtn>();
        // State 1 means the card can be taken today; the wait also covers the request that loads
        // the card.
        Assert.True(StartTests.RunUntil(() => take.StateNum == 1, 3f));
        // The connecting-wait overlay must be gone, or the later taps would not reach the buttons.
        Assert.Null(GameObject.Find("Common/ConectingWaiting"));

        // Before the card is taken there is no code to give.
        Assert.True(EZGUIHost.Tap(takeAndGive.FindChild("GiveToButton").gameObject));
        Assert.Equal(DogsGameDefines.CanNotSendToNote, Message());

        Assert.True(EZGUIHost.Tap(takeAndGive.FindChild("TakeInButton").gameObject));
        // After taking, the take button turns to state 0 and the card's exchange code becomes
        // known to the content.
        Assert.True(StartTests.RunUntil(() => take.StateNum == 0, 3f));
        Assert.True(EZGUIHost.Tap(takeAndGive.FindChild("GiveToButton").gameObject));
        Transform give = Window<Transform>("GiveDogDetail Window");
        Assert.True(give.gameObject.activeSelf && !member.gameObject.activeSelf);
        // The give window shows a fixed header followed by the code, and the code must not be
        // empty.
        Assert.Equal(DogsGameDefines.Activity_Member_GiveDogDetail_Head + member.GethgdtCardExchangeCode, give.FindChild("GiveDogCodeSendTxt").GetComponent<SpriteText>().Text);
        Assert.False(string.IsNullOrEmpty(member.GethgdtCardExchangeCode));
    }

    [Fact]
    public void AnotherPlayersMemberCodeMakesThePlayerAMemberAndTellsTheGiverButAMadeUpCodeDoesNothing()
    {
        Account giver = server.State.ByMac("another device");
        // A second account with a role stands for the giver; marking its card taken today makes
        // its code valid for today.
        server.State.CreateRole(giver, new protocol.PtUserRoleCreateInfo { RoleName = "Giver", DogItemID = 101, DogNickName = "Max" });
        giver.BriritixCardTakenDay = DateTime.Today;
        UIMemberContent member = ActivityTab<UIMemberContent>(4);
        Assert.True(EZGUIHost.Tap(member.transform.FindChild("UIMember List/UIMemberExchangeItem/ExchangeButton").gameObject));
        Transform exchange = Window<Transform>("ExchangeDogDetail Window");
        Assert.True(exchange.gameObject.activeSelf);

        GameObject field = exchange.FindChild("SeachIdText/ExchangeCodeTextField").gameObject, button = exchange.FindChild("SeachIdText/ExchangeDogConfigBtn").gameObject;
        // Codes have the form "M", then the user id, then today's month and day as four digits;
        // 99999 is a user id the server does not know.
        Assert.True(EZGUIHost.Type(field, "M99999" + DateTime.Today.ToString("MMdd")));
        Assert.True(EZGUIHost.Tap(button));
        // A made-up code never makes the player a member within one second and leaves the giver
        // without a log.
        Assert.False(StartTests.RunUntil(GameData.instance.CheckUserMember, 1f));
        Assert.Empty(giver.GameLogs);

        // With the giver's id, for example 12, the code is "M12" followed by today's month and
        // day.
        Assert.True(EZGUIHost.Type(field, "M" + giver.UserID + DateTime.Today.ToString("MMdd")));
        Assert.True(EZGUIHost.Tap(button));
        Assert.True(StartTests.RunUntil(GameData.instance.CheckUserMember, 3f));
        // Single requires exactly one event log on the giver, telling it that its card was
        // exchanged by this player.
        protocol.PtCntUserGameLogInfo log = giver.GameLogs.Single(l => l.Key == protocol.EnumGameLogType.EGLT_Event).Value;
        Assert.Equal(protocol.EnumGameLogContext.EGLC_BriritixCardExchanged, log.LogContext);
        Assert.Equal(GameData.instance.RoleInfo.UserID, log.RelatedUserID);
    }
}
