/*
 * Applies server updates about the player's account, money, dogs, goods, rooms and collections,
 * mostly by handing each payload to a matching GameData method through a lazily created singleton.
 * Some handlers also refresh UIHouse when it exists. On Android, goods received or consumed are
 * also reported to a Java handler object. Two static delegates let other code hear about received
 * goods: one fires once and is then cleared, the other fires on every receipt.
 */
using UnityEngine;

using protocol.UpdateProto;

public class NetUpdate : ClientRequest.IReceiveRequest
{
    public delegate void DelegateHandle();
    /// <summary>
    /// One-shot callback: the next received-goods message invokes it and then sets it to null.
    /// </summary>
    static public DelegateHandle EventMaturityFullAward;

    //是否获取的成功以及获取的物品ID
    public delegate void BuyGoodsResultDelegate(bool result, int getGoodID);
    /// <summary>
    /// Not cleared after use; every received-goods message calls it with true and the received
    /// goods id.
    /// </summary>
    static public BuyGoodsResultDelegate buyGoodsResultEvent;

    public NetUpdate() { }

    private static NetUpdate sInstance = null;
    public static NetUpdate instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new NetUpdate();
            }
            return sInstance;
        }
    }

    //更新玩家账户
    public void On_LS2C_UpdateUserInfo2C(protocol.PtCntUserInfo userinfo, int sessionID)
    {
		GameData.instance.UpdataAccountInfo(userinfo);

        Debuger.Log("On_LS2C_UpdateUserInfo2C");
    }
    public void On_LS2C_UpdateUserCash2C(int cash, int sessionID) {
        GameData.instance.UpdataRoleDiamond(cash);

        Debuger.Log("On_LS2C_UpdateUserCash2C");
    }
    //更新玩家角色数据以及社交方面的数据
    public void On_LS2C_UpdateUserRole2C(protocol.PtCntUserRoleInfo userrole, protocol.PtCntUserSelfInfo userself, int sessionID)
    {
        Debuger.Log("On_LS2C_UpdateUserRole2C");
		GameData.instance.UpdataRoleInfo(userrole);
		GameData.instance.UpdateRoleSelfInfo(userself);
    }
	//更新玩家小究币和小究钻
	public void On_LS2C_UpdateUserMoney2C(int gold, int gem, int goldBag, string takeGoldBagTime, int sessionID)
	{
		GameData.instance.UpdataRoleGold(gold);
        GameData.instance.UpdateRoleGoldBag(goldBag);
        GameData.instance.UpdateTakeGoldBagTime(takeGoldBagTime);
		Debuger.Log ("On_LS2C_UpdateUserMoney2C");
	}

    //更新玩家杯数
    public void On_LS2C_UpdateUserPremierCup2C(int premierCup, int sessionID)
    {
        Debuger.Log("On_LS2C_UpdateUserPremierCup2C: " + premierCup);
        // Written straight into RoleInfo instead of through a GameData update method.
        GameData.instance.RoleInfo.PremierCup = premierCup;
    }

    //更新玩家的小究数据
    public void On_LS2C_UpdateUserDog2C(protocol.PtCntUserDogInfo userdog, int sessionID)
    {
        GameData.instance.UpdataDogsInfo(userdog);
        if (UIHouse.instance != null)
        {
            // MapbtnShowRed is called for both 0 and 1 after a dog update, while the goods
            // handlers call it for 0 only.
            UIHouse.instance.MapbtnShowRed(0);
            UIHouse.instance.MapbtnShowRed(1);
        }
    }

    //更新玩家的小究的物质
    public void On_LS2C_UpdateUserDog4RoleLevelUp2C(int userdogid, short bones, int sessionID)
    {
        Debuger.Log("On_LS2C_UpdateUserDog4RoleLevelUp2C");
        //更新小究列表
        protocol.PtCntUserDogList dogList = GameData.instance.RoleInfo.DogList;
        protocol.PtCntUserDogInfo dog;
        for (int i = 0; i < dogList.Count; i++)
        {
            dog = dogList[i];
            if (dog.UserDogID == userdogid)
            {
                // The changed dog is stored back into its slot so the update holds whether the
                // list yields a copy or a reference; then the dog info view is refreshed if the
                // selected dog is this one.
                dog.Bones = bones;
                dogList[i] = dog;
                //如果myDogInfo页面开着，刷新该小究的数据
                if( newGameMain.instance.selectDogManager != null
                   && newGameMain.instance.selectDogManager.dog_id == userdogid)
                    InfoExChange.instance.SetDogsInfo();
                break;
            }
        }

    }

    //更新玩家的小究的装备
    public void On_LS2C_UpdateUserDogEquip2C(int userdogid, protocol.PtCntUserDogEquipInfo userdogequip, int sessionID)
    {
        Debuger.Log("On_LS2C_UpdateUserDogEquip2C");
    }

    //更新玩家的小究的花色
    public void On_LS2C_UpdateUserDogPattern2C(int userdogid, protocol.PtCntUserDogPatternInfo userdogpattern, int sessionID)
    {
        
    }

    //更新玩家的小究的技能
    public void On_LS2C_UpdateUserDogMotion2C(int userdogid, protocol.PtCntUserDogMotionInfo userdogmotion, int sessionID)
    {
        for (int index = 0; index < GameData.instance.RoleInfo.DogList.Count; index++)
        {
            protocol.PtCntUserDogInfo dog = GameData.instance.RoleInfo.DogList[index];
            if (dog.UserDogID == userdogid)
            {
                int j = 0;
                for (; j < dog.MotionList.Count; j++)
                {
                    // A motion with the same MotionID is replaced and the dog is written back;
                    // otherwise the motion is appended after the loop.
                    if (dog.MotionList[j].MotionID == userdogmotion.MotionID)
                    {
                        dog.MotionList[j] = userdogmotion;
                        GameData.instance.RoleInfo.DogList[index] = dog;
                        return;
                    }
                }
                if (j >= dog.MotionList.Count)
                {
                    dog.MotionList.Add(userdogmotion);
                }
                return;
            }
        }

        // Reached only when no dog matches userdogid, since both inner paths return.
        Debuger.Log("On_LS2C_UpdateUserDogMotion2C");
    }

    //道具，物品
    public void On_LS2C_UpdateUserGoods2C(protocol.PtCntUserGoodsInfo usergoods, int sessionID)
    {
        Debuger.Log("On_LS2C_UpdateUserGoods2C");
        GameData.instance.UpdateUserGoods(usergoods);
        if (UIHouse.instance != null)
        {
            UIHouse.instance.MapbtnShowRed(0);
        }
    }
    //通知玩家收到新物品 不是所有的物品都通知
    public void On_LS2C_ReceiveUserGoods2C(protocol.PtCntUserGoodsInfo receivedusergoods, protocol.PtCntUserGoodsInfo mergedusergoods, int sessionID)
    {
        Debuger.Log(string.Format("On_LS2C_ReceiveUserGoods2C. id: {0}; num: {1}", receivedusergoods.GoodsID, receivedusergoods.Num));
        // GameData gets the merged goods entry, while the received entry supplies the id and count
        // for the log, the delegate and the Android report.
        GameData.instance.ReceiveUserGoods(mergedusergoods);
        if (EventMaturityFullAward != null)
        {
            EventMaturityFullAward();
            EventMaturityFullAward = null;
        }
        if (UIHouse.instance != null)
        {
            UIHouse.instance.MapbtnShowRed(0);
        }
        if (buyGoodsResultEvent != null)
        {
            buyGoodsResultEvent(true, receivedusergoods.GoodsID);
        }
        // Goods id 99023 also makes the house UI refresh its collect money card.
        if(receivedusergoods.GoodsID==99023 && UIHouse.instance != null)
        {
            UIHouse.instance.ReFreshCollectMoneyCard();
        }
        if(Application.platform == RuntimePlatform.Android)
        {
            GoodsManager.GoodItem info=GoodsManager.instance.Good_GetDictInfo( receivedusergoods.GoodsID);
            // The price sent is CashPrice when positive and GoldPrice otherwise; for example,
            // CashPrice 0 and GoldPrice 50 sends 50.
            CalneTia.PluginUtils.UnityActivity.Get<AndroidJavaObject>("sgHandler").Call(
                "Unity_BuyGoodsInVC", info.Describe, receivedusergoods.Num, info.CashPrice > 0
                ? info.CashPrice : info.GoldPrice);
        }
    }

    //消耗物品
    public void On_LS2C_ConsumeUserGoods2C(protocol.PtCntUserGoodsInfo consumedusergoods, protocol.PtCntUserGoodsInfo leftedusergoods, int sessionID)
    {
        Debuger.Log("On_LS2C_ConsumeUserGoods2C: " + consumedusergoods.GoodsID);
        // GameData gets the leftover entry, while the consumed entry's id and count go to the log
        // and the Android report.
        GameData.instance.ConsumeUserGoods(leftedusergoods);
        if (UIHouse.instance != null)
        {
            UIHouse.instance.MapbtnShowRed(0);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            GoodsManager.GoodItem info = GoodsManager.instance.Good_GetDictInfo(consumedusergoods.GoodsID);
            CalneTia.PluginUtils.UnityActivity.Get<AndroidJavaObject>("sgHandler").Call(
                "Unity_UseGoodsRecord", info.Describe, consumedusergoods.Num, info.CashPrice > 0
                ? info.CashPrice : info.GoldPrice);
        }
    }

    //玩家的房屋信息
    public void On_LS2C_UpdateUserRoom2C(protocol.PtCntUserRoomInfo userroom, int sessionID)
    {
        GameData.instance.UpdateRoomInfo(userroom);
        Debuger.Log("On_LS2C_UpdateUserRoom2C : " + userroom.C_RoomWorth);
    }
    //玩家的房间装饰
    public void On_LS2C_UpdateUserRoomSet2C(short roomid, protocol.PtCntUserRoomSetInfo userroomset, int sessionID)
    {
        GameData.instance.UpdateRoomSetInfo(roomid, userroomset);
        Debuger.Log("On_LS2C_UpdateUserRoomSet2C");
    }
    //玩家的收集品
    public void On_LS2C_UpdateUserGather2C(protocol.PtCntUserGatherInfo usergather, int sessionID)
    {
        bool hasThisGather = false;
        for (int i = 0; i < GameData.instance.RoleInfo.GatherList.Count; i++)
        {
            // Upsert by GatherItemID: an existing entry is replaced in place, and otherwise the
            // gather is appended.
            if (GameData.instance.RoleInfo.GatherList[i].GatherItemID == usergather.GatherItemID)
            {
                GameData.instance.RoleInfo.GatherList[i] = usergather;
                hasThisGather = true;
                break;
            }
        }
        if (!hasThisGather)
        {
            GameData.instance.RoleInfo.GatherList.Add(usergather);
        }
    }
    //充值之后获取的物品
    public void On_LS2C_HasNewerTimedRechargePresentGoods(int chargeCash, protocol.PtCntUserGoodsList presentGoodsList, int sessionID)
    {
        Debuger.Log(string.Format("On_LS2C_HasNewerTimedRechargePresentGoods : ChargeCash = {0}", chargeCash));
    }
}
