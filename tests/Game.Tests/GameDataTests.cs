/*
 * Checks GameData's goods bag and dog list through its public calls. A received stack replaces the
 * stack with the same UniqueID or joins the end of the bag. A consumed stack sets that stack's
 * count, and a count of zero takes it out of the bag. Deleting a dog leaves the other dogs, and a
 * lookup of the deleted id still returns a record.
 */
using protocol;
using Xunit;

public class GameDataTests
{
    /// <summary>
    /// Builds one stack keyed by its unique id, so each test can spell out the bag in a single
    /// line.
    /// </summary>
    static PtCntUserGoodsInfo Stack(string uid, int goodsId, int num)
    {
        return new PtCntUserGoodsInfo { UniqueID = uid, GoodsID = goodsId, Num = num };
    }

    [Fact]
    public void ReceivedAndConsumedGoodsReplaceTheirStackAndAnEmptyStackLeavesTheBag()
    {
        GameData data = new GameData();
        data.SetUserGoodsBag(new PtCntUserGoodsList { Stack("a", 1001, 2), Stack("b", 1002, 1) });

        data.ReceiveUserGoods(Stack("a", 1001, 5));
        data.ReceiveUserGoods(Stack("c", 4001, 1));
        // "a" is replaced in place by its count of 5, "b" keeps 1, and the new "c" is appended
        // last, which gives 5, 1, 1.
        Assert.Equal(new[] { 5, 1, 1 }, data.RoleInfo.GoodsBag.ConvertAll(g => g.Num).ToArray());

        // A count of 0 removes "b" entirely. Consuming 4 from "a" leaves a:4, not 1, because the
        // sent count replaces the old one rather than being subtracted from it.
        data.ConsumeUserGoods(Stack("b", 1002, 0));
        data.ConsumeUserGoods(Stack("a", 1001, 4));
        Assert.Equal(new[] { "a:4", "c:1" }, data.RoleInfo.GoodsBag.ConvertAll(g => g.UniqueID + ":" + g.Num).ToArray());
    }

    [Fact]
    public void DeletingADogRemovesOnlyThatDogAndItsLookupFallsBackToAnEmptyRecord()
    {
        GameData data = new GameData();
        data.SetUserDogList(new PtCntUserDogList { new PtCntUserDogInfo { UserDogID = 7 }, new PtCntUserDogInfo { UserDogID = 8 } });

        data.DeleteDog(7);

        Assert.Equal(8, Assert.Single(data.RoleInfo.DogList).UserDogID);
        // An unknown id returns a default record with UserDogID 0, not null.
        Assert.Equal(0, data.GetCntDogInfoByDogID(7).UserDogID);
        // Assert.Same shows that the lookup hands back the list's own object, not a copy.
        Assert.Same(data.RoleInfo.DogList[0], data.GetCntDogInfoByDogID(8));
    }
}
