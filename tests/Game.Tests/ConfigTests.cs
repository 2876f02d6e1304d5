using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// The config files as newGameMain.LoadResConfig loads them, and what the game's code reads from them.
/// </summary>
[Collection("Engine")]
public class ConfigTests
{
    static ConfigTests()
    {
        // The game's start loads them: newGameMain.Start enters _GAMESTART, whose LoadResConfig reads them all.
        EngineLoop.Reset();
        Scenes.Register();
        Scenes.Load("GameStart");
        EngineLoop.Step();
    }

    [Fact]
    public void PetActionsPickARandomActionAndItsReply()
    {
        // "wag" has no reply, so it is never picked at random, but it answers the others.
        for (int i = 0; i < 20; i++)
        {
            Assert.Contains(ActionAnimationConfig.GetRandomAction(), new[] { "sit", "bark" });
        }
        ArrayList reply = ActionAnimationConfig.GetRelativeAction("bark");
        Assert.Equal("golden_wag", ((ActionAnimationConfig.AnimationCell)reply[0]).animationName);
        Assert.Equal(3, ((ActionAnimationConfig.AnimationCell)reply[0]).loopTime);
    }

    [Fact]
    public void FreeStrengthChannelsGetTheirTexts()
    {
        FreeStrengthInfoConfig.LoadConfig("DogConfigs/FreeStrengthInfo");
        Assert.Equal(3, FreeStrengthInfoConfig.FreeStrengthInfoList.Count);
        FreeStrengthInfoConfig.ChannelInfo video = (FreeStrengthInfoConfig.ChannelInfo)FreeStrengthInfoConfig.FreeStrengthInfoList[2];
        Assert.Equal(EChannelType.Unity, video.ChannelType);
        Assert.Equal(DogsGameDefines.ChannelDesc1, video.ChannelDesc);
    }

    [Fact]
    public void LoadingTipIsOneOfTheStrategyTips()
    {
        Assert.Contains(GameStrategyConfig.GetRandomContext(), GameStrategyConfig.StrategyList);
    }

    [Fact]
    public void IdsAgreeAcrossTheFilesAsTheScreensLookThemUp()
    {
        // Every breed has its model name and its shown name.
        foreach (int dogItemId in PetListCofig.PetInfoList.Keys)
        {
            Assert.NotEmpty(DogsInfoConfig.instance.GetDogInfo(dogItemId).Describe);
        }
        Assert.Equal("golden", PetListCofig.GetPetInfo(101).Name);
        // The task window reads the task, its condition and each award's icon by goods id.
        foreach (int taskId in TaskManager.TaskInfo_List.Keys)
        {
            Assert.NotEmpty(TaskManager.TaskCondInfo_List[taskId].CondDesc);
            foreach (TaskManager.TaskAwardInfo award in TaskManager.TaskAwardInfo_List[taskId])
            {
                Assert.True(award.GoodsID < 10 || GoodsManager.instance.GetItemName(award.GoodsID) != string.Empty);
            }
        }
        // Tutorials belong to tasks; the trick list reads motions 1..Count, each learnable at level 1.
        Assert.True(TutorialConfig.Tutorial_IsExistDictInfo(1001) && TaskManager.TaskInfo_List.ContainsKey(1001));
        for (short motionId = 1; motionId <= PtDogMotionInfoConfig.motionInfoDict.Count; motionId++)
        {
            Assert.NotNull(PtDogMotionLevelInfoConfig.GetMotionLevelInfo(motionId, 1));
        }
        // Goods ids that the game's code names are in the goods table.
        foreach (int goodsId in new[] { 1001, 1002, 1004, 1005, 1008, 1010, 99004, 99007, 99010, 99023, 91011, 91012 })
        {
            Assert.True(GoodsManager.instance.Good_IsExistDictInfo(goodsId), goodsId.ToString());
        }
    }
}
