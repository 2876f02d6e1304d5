/*
 * Runs the game's guest login against a GameServer in this process, then drives the UI by tapping
 * and typing named objects. Each test checks both what the client shows and what the server's
 * Account holds. Every test gets a new server, opened with the known device's account in the
 * constructor and stopped on Dispose. Window and Wire build a window by instantiating its prefab
 * from Resources, parenting it under UIHouse and adding the component. They then fill each public
 * GameObject or Component field from the child with that field's name. DogNativeDataTests covers
 * PlayerPrefs-kept role and dog data through MyNativeRoleData and NativeDataManager.
 */
using System;
using System.Linq;
using System.Reflection;
using protocol;
using UnityEngine;
using Xunit;

// The dog panels, the trick list, the kennel and the dog's native data, through the game's own
// classes: the known device logged in to the house by the server stand-in in this process, and each
// window built as the house's prefab holds it (a placeholder whose parts its fields name).
[Collection("Engine")]
public class DogTests : IDisposable
{
    readonly GameServer server = new GameServer();
    readonly Account account;

    public DogTests()
    {
        StartTests.Open(server);
        account = StartTests.KnownDevice(server);
    }

    /// <summary>
    /// Taps the guest login button and runs the game for up to 30 seconds until arrived holds,
    /// failing the test otherwise.
    /// </summary>
    static void LogIn(Func<bool> arrived)
    {
        Assert.True(Scenes.Tap("UILogin/GuestLoginBtn"));
        Assert.True(StartTests.RunUntil(arrived, 30f));
    }

    public void Dispose()
    {
        server.Stop();
    }

    /// <summary>
    /// Looked up afresh on each get by the house's selected dog_id, so setting a field changes the
    /// record the panels read.
    /// </summary>
    static PtCntUserDogInfo MyDog
    {
        get { return GameData.instance.GetCntDogInfoByDogID(newGameMain.instance.selectDogManager.dog_id); }
    }

    static string Message
    {
        get { return StartTests.Text("Common/MessageText"); }
    }

    /// <summary>The window's prefab under the house, its component's fields set to the parts they name.</summary>
    static T Window<T>(string name) where T : Component
    {
        GameObject go = Prefab(name);
        go.name = name;
        go.transform.parent = GameObject.Find("UIHouse").transform;
        return Wire(go.AddComponent<T>());
    }

    static GameObject Prefab(string name)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("New Prefab/dogsUI/" + name));
    }

    static T Wire<T>(T component) where T : Component
    {
        // Only public instance fields are filled, and each needs a child of the same name; fields
        // that are neither GameObject nor Component are left alone.
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Transform part = component.transform.Find(f.Name);
            if (f.FieldType == typeof(GameObject))
                f.SetValue(component, part.gameObject);
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                f.SetValue(component, typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(f.FieldType).Invoke(part.gameObject, null));
        }
        return component;
    }

    static void Run(float seconds)
    {
        Scenes.Run(seconds, 0.2f);
    }

    [Fact]
    public void TheDogPanelShowsTheSelectedDogAndItsCareRedPointsFollowTheBag()
    {
        LogIn(StartTests.InHouse);
        // Maturity 40 is expected to show as 0.4 on the maturity bar below.
        MyDog.Maturity = 40;
        Assert.True(Scenes.Tap("UIHouse/HUD/DogsAttributeBtn"));
        UIDogsAttribute panel = UnityEngine.Object.FindObjectsOfType<UIDogsAttribute>().Single();
        Run(0.1f);
        Assert.Equal("Rex", panel.DogsName.mText);
        Assert.Equal("金毛", panel.DogsBreed.mText);
        Assert.StartsWith("RGBA(0.357, 0.137, 0.098, 1.000)(RGBA(0.000, 0.510, 0.000, 1.000)", panel.DogsCharm.mText);
        Assert.Equal(0.4f, panel.DogsMatrity.mValue, 3);
        Assert.Equal(DogsGameDefines.DogsGenerationShowText, panel.PlentyTextObject.Find("generation_show_text").GetComponent<SpriteText>().Text);

        // Low food or water shows a red point only while the bag holds nothing to give.
        MyDog.Food = MyDog.Water = DogsShowInfo.LowStateValue - 1;
        DogsLShowInfo dog = InfoExChange.instance.CurDogShowInfo;
        // With the bag as it was at login, neither point is red.
        Assert.False(dog.FoodRed || dog.WaterRed);
        // Once goods 1001 are gone food turns red, while water, just as low, stays off.
        GameData.instance.RoleInfo.GoodsBag.RemoveAll(g => g.GoodsID == 1001);
        Assert.True(dog.FoodRed);
        Assert.False(dog.WaterRed || dog.CleanRed);
        MyDog.Clean = 0;
        Assert.True(dog.CleanRed);
        // A show info built over an empty dog record shows no food red point.
        Assert.False(new DogsLShowInfo(GameData.instance.RoleInfo.UserID, new PtCntUserDogInfo()).FoodRed);
    }

    [Fact]
    public void AnOpenedDogChestCountsDownAndRefusesUntilItsHoursPass()
    {
        LogIn(StartTests.InHouse);
        UIDogChestContent content = Window<UIDogChestContent>("DogChest");
        // The chest items are built from their own prefabs and handed to the content before Show.
        content.uiDogChestItems = new[] { Prefab("UIDogChestItem2").AddComponent<UIDogChestItem>(), Prefab("UIDogChestItem3").AddComponent<UIDogChestItem>() };
        Run(0.1f);
        content.Show(null);
        Run(1f);
        UIDogChestItem chest = content.uiDogChestItems[0];
        // An unopened chest reads 00:00 followed by the after-obtain text.
        Assert.Equal("00:00" + DogsGameDefines.Activity_DogChest_AfterObtainAgain, chest.transform.Find("TimeLeftTxt").GetComponent<SpriteText>().Text);

        Assert.True(EZGUIHost.Tap(chest.transform.Find("ObtainBtn").gameObject));
        // The server's record of the opening shows up as HasFreshCowryTimeSet starting with "1=";
        // the countdown then starts just under eight hours.
        Assert.True(StartTests.RunUntil(() => GameData.instance.RoleSelfInfo.HasFreshCowryTimeSet.StartsWith("1="), 5f));
        Assert.True(StartTests.RunUntil(() => chest.transform.Find("TimeLeftTxt").GetComponent<SpriteText>().Text.StartsWith("07:59"), 5f));
        Assert.True(EZGUIHost.Tap(chest.transform.Find("ObtainBtn").gameObject));
        Assert.Equal(DogsGameDefines.Activity_DogChest_CanNotObtain, Message);
    }

    [Fact]
    public void AContestDogIsMadeWithItsModelAndIds()
    {
        // The three arguments come back as item id, dog id, and in the pet parent's name
        // "PetControl_10001_5".
        ContestDog dog = newGameMain.instance.CreateContestDog(101, 5, 10001);
        Assert.Equal(101, dog.dogItemID);
        Assert.Equal(5, dog.petManager.dog_id);
        Assert.Equal("PetControl_10001_5", dog.petManager.transform.parent.name);
    }

    [Fact]
    public void TheGiveDogPageShowsTheMemberCardCodeToShare()
    {
        LogIn(StartTests.InHouse);
        UIMemberContent member = Window<UIMemberContent>("Member");
        UIGiveDogDetailContent give = Window<UIGiveDogDetailContent>("GiveDogDetail Window");
        Run(0.1f);
        // The member window's award callback is called directly with code K9CODE; selecting the
        // give-dog window must then show it in its text and in the share note.
        member.GetBriritixCardAwardInfoOK(1, "K9CODE");
        BaseUIContent.SelectOne("GiveDogDetail Window");
        Assert.Equal(DogsGameDefines.Activity_Member_GiveDogDetail_Head + "K9CODE", give.transform.Find("GiveDogCodeSendTxt").GetComponent<SpriteText>().Text);
        Assert.Equal(string.Format(DogsGameDefines.Activity_Member_GiveTo_ShareNote, "K9CODE"), give.transform.Find("DogsShareItem").GetComponent<MyDogsShareItem>().ShareNote);
    }

    [Fact]
    public void TheTrickListLearnsATrickAfterTheOneBeforeWithAGrowPotionAndStrengthensItWithDogSouls()
    {
        LogIn(StartTests.InHouse);
        // 15 short of full maturity: the small grow potion is offered for diamonds, then drunk.
        MyDog.Maturity = account.Role.DogList[0].Maturity = MyDog.C_MaxMaturity - 15;
        // Set on both server and client: one strengthening takes 15 down to 5, leaving too few for
        // a second.
        account.Role.DogSoul = GameData.instance.RoleInfo.DogSoul = 15;
        Assert.True(Scenes.Tap("UIHouse/HUD/DogsActionBtn"));
        // The attribute panel is opened too, so its maturity bar can be checked after learning.
        Assert.True(Scenes.Tap("UIHouse/HUD/DogsAttributeBtn"));
        UIScrollList list = UIDogsActionContent.instance.DogsActionShelfList.GetComponent<UIScrollList>();
        // One item per configured motion; item 0 is the first trick and item 1 the one after it.
        Assert.Equal(PtDogMotionInfoConfig.motionInfoDict.Count, list.Count);
        UIDogsActionItem sit = (UIDogsActionItem)list.GetItem(0), handshake = (UIDogsActionItem)list.GetItem(1);
        Assert.Equal(DogsGameDefines.Learn_Word_Text, sit.ActionBtnShowText.Text);
        Assert.False(sit.ShowData.showRedPoint);

        // The second trick is refused while the one before it is not learned.
        Assert.True(EZGUIHost.Tap(handshake.transform.Find("ActionBtn").gameObject));
        Assert.Equal(DogsGameDefines.LearnLastShowText, Message);
        Assert.True(EZGUIHost.Tap(sit.transform.Find("ActionBtn").gameObject));
        // With no potion in the bag, the first tap offers to buy goods 1008 with its price in
        // place of XX. Once the purchase is confirmed and 1008 is in the bag, the next tap offers
        // to use it instead.
        Assert.Equal(DogsGameDefines.MaturityNotEnough_BuyGrowPotion.Replace("XX", UseORBuyGoodsByID.GetPriceByID(1008)), StartTests.Text("UINoteWindow/Note1Text"));
        Assert.True(Scenes.Tap("UINoteWindow/ConfirmBtn"));
        Assert.True(StartTests.RunUntil(() => GameData.instance.RoleInfo.GoodsBag.Exists(g => g.GoodsID == 1008), 5f));
        Assert.True(EZGUIHost.Tap(sit.transform.Find("ActionBtn").gameObject));
        Assert.Equal(DogsGameDefines.MaturityNotEnough_UseGrowPotion, StartTests.Text("UINoteWindow/Note1Text"));
        Assert.True(Scenes.Tap("UINoteWindow/ConfirmBtn"));
        // Learning lifts maturity to the maximum and the trick to level 1 on both the client and
        // the server's account.
        Assert.True(StartTests.RunUntil(() => sit.ShowData.HasLearn, 5f));
        Assert.Equal(MyDog.C_MaxMaturity, MyDog.Maturity);
        Assert.Equal(1f, UnityEngine.Object.FindObjectsOfType<UIDogsAttribute>().Single().DogsMatrity.mValue);
        Assert.Equal(1, sit.ShowData.Level);
        Assert.Equal(DogsGameDefines.UpdateLevel_Word_Text, sit.ActionBtnShowText.Text);
        Assert.Equal(1, account.Role.DogList[0].MotionList[0].Level);

        Assert.True(EZGUIHost.Tap(sit.ActionStrengthenBtn.gameObject));
        // Strengthening adds " + 1" to the name, and the attack text shows the base plus the
        // per-level increase.
        Assert.True(StartTests.RunUntil(() => sit.ActionName.Text == "坐下 + 1", 5f));
        Assert.Equal((sit.ShowData.DogsAttack + sit.ShowData.AddAttackPreStrengthLevel).ToString(), sit.ActionAttack.Text);
        Assert.True(StartTests.RunUntil(() => GameData.instance.RoleInfo.DogSoul == 5, 5f));
        Assert.True(EZGUIHost.Tap(sit.ActionStrengthenBtn.gameObject));
        Assert.Equal(DogsGameDefines.NotEnoughOnDogSoul, Message);

        // Learning 握手 does what task 1020 asks: the server finishes it and tells the client.
        Assert.True(EZGUIHost.Tap(handshake.transform.Find("ActionBtn").gameObject));
        Assert.True(StartTests.RunUntil(() => GameData.instance.FinishTaskList.Contains(1020), 5f));
        // The server's account records task 1020 with state 1.
        Assert.Equal(1, account.TaskStates[1020]);
    }

    [Fact]
    public void TheKennelPagesTheDogsUnlocksOneAndBuysItRefusingAPurchaseShortOfGold()
    {
        // A role left with no dog enters the game in the kennel.
        account.Role.DogList.Clear();
        LogIn(() => Application.loadedLevelName == "kennel" && StartTests.Text("UIKennel/DogNameText") != "");
        // With no dog, the kennel offers a purchase button rather than role creation.
        Assert.DoesNotContain("UIKennel/CreateRoleBtn", EZGUIHost.Describe());
        Assert.Contains("UIKennel/BuyGoldBtn", EZGUIHost.Describe());
        Assert.Equal(DogsShowInfo.GetDogsBreed(101), StartTests.Text("UIKennel/DogNameText"));
        // DogNextBtn pages from breed 101 to breed 102, whose gold price is then shown.
        Assert.True(Scenes.Tap("UIKennel/DogNextBtn"));
        Assert.Equal(DogsShowInfo.GetDogsBreed(102), StartTests.Text("UIKennel/DogNameText"));
        Assert.StartsWith(StartingData.DogGoldPrice(2) + DogsGameDefines.GoldName, StartTests.Text("UIKennel/DogPriceText"));

        // Gold one short of the price: the server answers with GoldNotEnough and no dog is added.
        account.Role.Gold = StartingData.DogGoldPrice(2) - 1;
        Assert.True(Scenes.Tap("UIKennel/BuyGoldBtn"));
        Assert.True(StartTests.RunUntil(() => !string.IsNullOrEmpty(Message), 5f));
        Assert.Equal(ServerLanguageInfoConfig.ParseInfo("GoldNotEnough"), Message);
        Assert.Empty(account.Role.DogList);

        Assert.Contains("UIKennel/UnlockBtn", EZGUIHost.Describe());
        // Unlocking removes the button and records "102" in UnLockDogs.
        Assert.True(Scenes.Tap("UIKennel/UnlockBtn"));
        Assert.True(StartTests.RunUntil(() => !EZGUIHost.Describe().Contains("UIKennel/UnlockBtn"), 5f));
        Assert.Equal("102", GameData.instance.UnLockDogs);

        Assert.True(Scenes.Type("UIKennel/NickNameField Bella"));
        Assert.True(Scenes.Tap("UIKennel/BuyCashBtn"));
        Assert.True(StartTests.RunUntil(StartTests.InHouse, 30f));
        Assert.Equal(new[] { "Bella" }, GameData.instance.RoleInfo.DogList.Select(d => d.NickName));
        // Cash is checked on the server's account: it must end 2 × DogCashPrice(2) below the
        // starting cash.
        Assert.Equal(StartingData.Cash - 2 * StartingData.DogCashPrice(2), account.Cash);
    }
}

// What the game keeps on the device for a role and its dogs.
[Collection("Engine")]
public class DogNativeDataTests
{
    [Fact]
    public void ARoleRecordSavedIsReadBackByANewInstanceAndByTheManager()
    {
        // PlayerPrefs outlive a run: a player id of this run's own.
        int id = new System.Random().Next(1000000, int.MaxValue - 1);
        // One instance saves a record for the id, and a separate instance reads it back with a
        // non-empty LastRobTime.
        new MyNativeRoleData().SetPlayerData(new MyNativeRoleData { id = id });
        string saved = new MyNativeRoleData().GetPlayerData(new MyNativeRoleData { id = id }).LastRobTime;

        Assert.NotEmpty(saved);
        // The manager reads by PlayerId: a different id has an empty LastRobTime.
        NativeDataManager.instance.PlayerId = id;
        Assert.Equal(saved, NativeDataManager.instance.LastRobTime);
        NativeDataManager.instance.PlayerId = id + 1;
        Assert.Equal(string.Empty, NativeDataManager.instance.LastRobTime);

        // A dog's fight order is 100 until one is set for it by this player.
        Assert.Equal(100, NativeDataManager.instance.GetDogFightOrder(3));
        NativeDataManager.instance.SetDogFightOrder(3, 2);
        Assert.Equal(2, NativeDataManager.instance.GetDogFightOrder(3));
        // Fight orders are kept per player, so back on the first id dog 3 reads 100 again.
        NativeDataManager.instance.PlayerId = id;
        Assert.Equal(100, NativeDataManager.instance.GetDogFightOrder(3));
    }
}
