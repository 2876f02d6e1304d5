// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.MallProto
{
    public static class ClientCallback
    {
        /// <summary>
        /// These builders cover the mall, lottery, activity, recharge and ad-count requests. Every
        /// method creates a ProtoWriter tagged with its MsgId, chains one Write per argument in
        /// parameter order and returns ToArray's bytes. Nothing is kept between calls, so the
        /// builders can be called in any order.
        /// </summary>
        public static class SendCallback
        {
            /// <summary>
            /// Requests with no arguments, such as this one, GoldBagAccelerate, SignIn and
            /// OpenPatternMall, carry only the MsgId.
            /// </summary>
            public static byte[] C2LS_OpenDogMall() { return new ProtoWriter(MsgId.C2LS_OpenDogMall).ToArray(); }
            /// <summary>
            /// The money type goes out through the int overload. LS2C_BuyDogFail echoes dogitemid,
            /// dognickname, doggender and usemoneytpye in this same order and casts the int back to
            /// EnumMoneyType.
            /// </summary>
            public static byte[] C2LS_BuyDog(int dogitemid, string dognickname, byte doggender, EnumMoneyType usemoneytpye) { return new ProtoWriter(MsgId.C2LS_BuyDog).Write(dogitemid).Write(dognickname).Write(doggender).Write((int)usemoneytpye).ToArray(); }
            /// <summary>
            /// The chest is identified by an int id followed by a uniqueid string. OpenDogChestFail
            /// returns the pair in the same order after its error info.
            /// </summary>
            public static byte[] C2LS_OpenDogChest(int dogchestid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_OpenDogChest).Write(dogchestid).Write(uniqueid).ToArray(); }
            /// <summary>
            /// LS2C_OpenGoodsMallResult repeats mallid and viewclass, in this order, ahead of the
            /// goods list.
            /// </summary>
            public static byte[] C2LS_OpenGoodsMall(int mallid, string viewclass) { return new ProtoWriter(MsgId.C2LS_OpenGoodsMall).Write(mallid).Write(viewclass).ToArray(); }
            /// <summary>
            /// There are four fields: mallid, goodsid, buynum, then the money type as an int. For
            /// example, BuyGoods(3, 1001, 2, m) writes 3, 1001, 2 and (int)m after the id, and
            /// BuyGoodsFail reads those four back in that order after its error info.
            /// </summary>
            public static byte[] C2LS_BuyGoods(int mallid, int goodsid, int buynum, EnumMoneyType usemoneytpye) { return new ProtoWriter(MsgId.C2LS_BuyGoods).Write(mallid).Write(goodsid).Write(buynum).Write((int)usemoneytpye).ToArray(); }
            /// <summary>
            /// buyfor is a free-form string written last. BuyDogBonesOK echoes userdogid, buynum
            /// and buyfor before its consumedCash and afterBones values.
            /// </summary>
            public static byte[] C2LS_BuyDogBones(int userdogid, int buynum, string buyfor) { return new ProtoWriter(MsgId.C2LS_BuyDogBones).Write(userdogid).Write(buynum).Write(buyfor).ToArray(); }
            public static byte[] C2LS_GoldBagAccelerate() { return new ProtoWriter(MsgId.C2LS_GoldBagAccelerate).ToArray(); }
            /// <summary>
            /// UseRobProtectCard, UseTempDiscountCard and several item builders below share the
            /// same shape: an int id followed by a uniqueid string. Their Fail replies echo the
            /// pair in that order.
            /// </summary>
            public static byte[] C2LS_UseRobProtectCard(int goodsid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_UseRobProtectCard).Write(goodsid).Write(uniqueid).ToArray(); }
            public static byte[] C2LS_UseTempDiscountCard(int goodsid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_UseTempDiscountCard).Write(goodsid).Write(uniqueid).ToArray(); }
            /// <summary>
            /// canUseCash is written as a single byte, not a bool. FreshCowryFail and FreshCowryOK
            /// both echo groupID, then canUseCash, in this order.
            /// </summary>
            public static byte[] C2LS_FreshCowry(int groupID, byte canUseCash) { return new ProtoWriter(MsgId.C2LS_FreshCowry).Write(groupID).Write(canUseCash).ToArray(); }
            /// <summary>
            /// LotteryUseGuildScore, GetUndrawedCardCount and ConvertCard each carry only the int
            /// groupID, and each of their replies repeats groupID.
            /// </summary>
            public static byte[] C2LS_LotteryUseGuildScore(int groupID) { return new ProtoWriter(MsgId.C2LS_LotteryUseGuildScore).Write(groupID).ToArray(); }
            public static byte[] C2LS_GetUndrawedCardCount(int groupID) { return new ProtoWriter(MsgId.C2LS_GetUndrawedCardCount).Write(groupID).ToArray(); }
            public static byte[] C2LS_ConvertCard(int groupID) { return new ProtoWriter(MsgId.C2LS_ConvertCard).Write(groupID).ToArray(); }
            /// <summary>
            /// activityType is one byte. It leads GetActivityListOK and follows the error info in
            /// GetActivityListFail.
            /// </summary>
            public static byte[] C2LS_GetActivityList(byte activityType) { return new ProtoWriter(MsgId.C2LS_GetActivityList).Write(activityType).ToArray(); }
            /// <summary>
            /// Both values are ints. TakeGodOfWealthAwardFail echoes activityID and inputCash in
            /// this order, and the OK reply adds awardcash after them.
            /// </summary>
            public static byte[] C2LS_TakeGodOfWealthAward(int activityID, int inputCash) { return new ProtoWriter(MsgId.C2LS_TakeGodOfWealthAward).Write(activityID).Write(inputCash).ToArray(); }
            /// <summary>
            /// The byte comes before the int here. TakeActivityAwardFail and TakeActivityAwardOK
            /// read activityType first, then activityID.
            /// </summary>
            public static byte[] C2LS_TakeActivityAward(byte activityType, int activityID) { return new ProtoWriter(MsgId.C2LS_TakeActivityAward).Write(activityType).Write(activityID).ToArray(); }
            public static byte[] C2LS_TakeDayPresent4ChargeAward(int activityID) { return new ProtoWriter(MsgId.C2LS_TakeDayPresent4ChargeAward).Write(activityID).ToArray(); }
            public static byte[] C2LS_SignIn() { return new ProtoWriter(MsgId.C2LS_SignIn).ToArray(); }
            public static byte[] C2LS_QuerySignInTimes() { return new ProtoWriter(MsgId.C2LS_QuerySignInTimes).ToArray(); }
            /// <summary>
            /// selectCardList is written with the writer's PtIntKeyValueList overload.
            /// DogQualityUpCardMixFail reads it back with Read&lt;PtIntKeyValueList&gt; after the
            /// two ints, so writer and reader must agree on that list's layout.
            /// </summary>
            public static byte[] C2LS_DogQualityUpCardMix(int userdogid, int targetCardGoodsID, PtIntKeyValueList selectCardList) { return new ProtoWriter(MsgId.C2LS_DogQualityUpCardMix).Write(userdogid).Write(targetCardGoodsID).Write(selectCardList).ToArray(); }
            public static byte[] C2LS_OpenChest(int chestid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_OpenChest).Write(chestid).Write(uniqueid).ToArray(); }
            public static byte[] C2LS_OpenGoodsSet(int goodssetid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_OpenGoodsSet).Write(goodssetid).Write(uniqueid).ToArray(); }
            /// <summary>
            /// backnum is the third field, after the goodsid and uniqueid pair. RecoveryGoodsFail
            /// and RecoveryGoodsOK echo all three in this order.
            /// </summary>
            public static byte[] C2LS_RecoveryGoods(int goodsid, string uniqueid, int backnum) { return new ProtoWriter(MsgId.C2LS_RecoveryGoods).Write(goodsid).Write(uniqueid).Write(backnum).ToArray(); }
            public static byte[] C2LS_RenewGoods(int goodsid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_RenewGoods).Write(goodsid).Write(uniqueid).ToArray(); }
            /// <summary>
            /// exchangeway is sent as a byte between two ints. GoodsExchangeFail and
            /// GoodsExchangeOK echo targetgoodsid, exchangeway and usedcash in this order.
            /// </summary>
            public static byte[] C2LS_GoodsExchange(int targetgoodsid, byte exchangeway, int usedcash) { return new ProtoWriter(MsgId.C2LS_GoodsExchange).Write(targetgoodsid).Write(exchangeway).Write(usedcash).ToArray(); }
            /// <summary>
            /// The single dogid is echoed by UnlockDogsFail. UnlockDogsOK returns it with
            /// consumedCash and an unlockDogs string.
            /// </summary>
            public static byte[] C2LS_UnlockDogs(int dogid) { return new ProtoWriter(MsgId.C2LS_UnlockDogs).Write(dogid).ToArray(); }
            public static byte[] C2LS_OpenPatternMall() { return new ProtoWriter(MsgId.C2LS_OpenPatternMall).ToArray(); }
            /// <summary>
            /// cardcode is the only field. ExchangeActiveCardFail and ExchangeActiveCardOK both
            /// return it as their first field after any error info.
            /// </summary>
            public static byte[] C2LS_ExchangeActiveCard(string cardcode) { return new ProtoWriter(MsgId.C2LS_ExchangeActiveCard).Write(cardcode).ToArray(); }
            public static byte[] C2LS_UnlockGoods(int goodid) { return new ProtoWriter(MsgId.C2LS_UnlockGoods).Write(goodid).ToArray(); }
            /// <summary>
            /// This uses the same int and uniqueid layout as the other item builders.
            /// OpenDogShowNumOK answers with three bytes after the echoed pair.
            /// </summary>
            public static byte[] C2LS_OpenDogShowNum(int goodid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_OpenDogShowNum).Write(goodid).Write(uniqueid).ToArray(); }
            public static byte[] C2LS_ActiveMember(int goodsid, string uniqueid) { return new ProtoWriter(MsgId.C2LS_ActiveMember).Write(goodsid).Write(uniqueid).ToArray(); }
            public static byte[] C2LS_CashBuyGold(int goldnum) { return new ProtoWriter(MsgId.C2LS_CashBuyGold).Write(goldnum).ToArray(); }
            public static byte[] C2LS_GetLuckyDrawItemList(int groupID) { return new ProtoWriter(MsgId.C2LS_GetLuckyDrawItemList).Write(groupID).ToArray(); }
            /// <summary>
            /// The builder writes one int and then a forwhat byte. DestroyDogFail and DestroyDogOK
            /// read one int and one byte back in the same order.
            /// </summary>
            public static byte[] C2LS_DestroyDog(int userdogids, byte forwhat) { return new ProtoWriter(MsgId.C2LS_DestroyDog).Write(userdogids).Write(forwhat).ToArray(); }
            public static byte[] C2LS_QueryCntGiveCashClose() { return new ProtoWriter(MsgId.C2LS_QueryCntGiveCashClose).ToArray(); }
            public static byte[] C2LS_QueryGoodsBuyTime(int goodsID) { return new ProtoWriter(MsgId.C2LS_QueryGoodsBuyTime).Write(goodsID).ToArray(); }
            public static byte[] C2LS_GetPresentActivityInfo(byte activityType) { return new ProtoWriter(MsgId.C2LS_GetPresentActivityInfo).Write(activityType).ToArray(); }
            public static byte[] C2LS_GetChargeGoalActivityList(byte activityType) { return new ProtoWriter(MsgId.C2LS_GetChargeGoalActivityList).Write(activityType).ToArray(); }
            public static byte[] C2LS_TakeChargeGoalActivityAward(byte activityType, int activityID) { return new ProtoWriter(MsgId.C2LS_TakeChargeGoalActivityAward).Write(activityType).Write(activityID).ToArray(); }
            public static byte[] C2LS_CheckNewerTimedRecharge() { return new ProtoWriter(MsgId.C2LS_CheckNewerTimedRecharge).ToArray(); }
            /// <summary>
            /// chargeCash is the only field. RequestRechargeOK returns it followed by a canRecharge
            /// byte.
            /// </summary>
            public static byte[] C2LS_RequestRecharge(int chargeCash) { return new ProtoWriter(MsgId.C2LS_RequestRecharge).Write(chargeCash).ToArray(); }
            /// <summary>
            /// forwhat is a single byte. QuickFosterFail echoes it after the error info, while
            /// QuickFosterOK places it after consumedCash.
            /// </summary>
            public static byte[] C2LS_QuickFoster(byte forwhat) { return new ProtoWriter(MsgId.C2LS_QuickFoster).Write(forwhat).ToArray(); }
            public static byte[] C2LS_GetRecvBounsData() { return new ProtoWriter(MsgId.C2LS_GetRecvBounsData).ToArray(); }
            /// <summary>
            /// protocolorder and protocolid lead the payload, ahead of cashnum and givefor.
            /// CntAddAdCount and CntGiveAdScore start with the same two ints.
            /// </summary>
            public static byte[] C2LS_CntGiveCash(int protocolorder, int protocolid, int cashnum, string givefor) { return new ProtoWriter(MsgId.C2LS_CntGiveCash).Write(protocolorder).Write(protocolid).Write(cashnum).Write(givefor).ToArray(); }
            public static byte[] C2LS_GetCntAdCount(string givefor) { return new ProtoWriter(MsgId.C2LS_GetCntAdCount).Write(givefor).ToArray(); }
            /// <summary>
            /// The fields go out in this order: protocolorder, protocolid, userdogid, addcount,
            /// givefor. CntAddAdCountFail echoes only userdogid, addcount and givefor.
            /// </summary>
            public static byte[] C2LS_CntAddAdCount(int protocolorder, int protocolid, int userdogid, int addcount, string givefor) { return new ProtoWriter(MsgId.C2LS_CntAddAdCount).Write(protocolorder).Write(protocolid).Write(userdogid).Write(addcount).Write(givefor).ToArray(); }
            /// <summary>
            /// CntGiveAdScoreFail echoes addAdScore and givefor but not the two leading protocol
            /// ints.
            /// </summary>
            public static byte[] C2LS_CntGiveAdScore(int protocolorder, int protocolid, int addAdScore, string givefor) { return new ProtoWriter(MsgId.C2LS_CntGiveAdScore).Write(protocolorder).Write(protocolid).Write(addAdScore).Write(givefor).ToArray(); }
            /// <summary>
            /// productID and receiptdata are strings written as given. BuyCashOnAppleFail returns
            /// both, and BuyCashOnAppleOK returns receiptdata again after chargetimesset.
            /// </summary>
            public static byte[] C2LS_BuyCashOnApple(string productID, string receiptdata) { return new ProtoWriter(MsgId.C2LS_BuyCashOnApple).Write(productID).Write(receiptdata).ToArray(); }
            public static byte[] C2LS_GetFreshCowryDayLimitNumSet() { return new ProtoWriter(MsgId.C2LS_GetFreshCowryDayLimitNumSet).ToArray(); }
        }
    }

    /// <summary>
    /// This is the server-to-client half: IReceiveRequest declares one callback per LS2C message,
    /// and ReceiveRequest.Parse decodes a message and calls the matching callback.
    /// </summary>
    public static class ClientRequest
    {
        /// <summary>
        /// Each method's parameters mirror its message's fields in wire order, with sessionID added
        /// last. sessionID is never read from the payload; Parse passes it through from its own
        /// caller. Adding a member here forces every implementer to add it too.
        /// </summary>
        public interface IReceiveRequest
        {
            /// <summary>
            /// Times such as lastBuyTime arrive as strings and are passed on without conversion.
            /// </summary>
            void On_LS2C_QueryGoodsBuyTimeResult(int goodsID, string lastBuyTime, int sessionID);
            void On_LS2C_QueryCntGiveCashCloseResult(byte cntGiveCashClose, int sessionID);
            void On_LS2C_OpenDogMallResult(PtCntDogMallList malldoglist, int sessionID);
            /// <summary>
            /// Every Fail callback takes PtKeyValueInfo errinfo first and then repeats the
            /// request's fields. Here the five BuyDog arguments come back in the order C2LS_BuyDog
            /// wrote them, with usemoneytpye already cast to EnumMoneyType.
            /// </summary>
            void On_LS2C_BuyDogFail(PtKeyValueInfo errinfo, int dogitemid, string dognickname, byte doggender, EnumMoneyType usemoneytpye, int sessionID);
            /// <summary>
            /// C_HasDogTitle is a short and C_TempDiscountAvailableNum is a byte. Parse reads
            /// exactly a short and then a byte for them, so changing either type here requires the
            /// same change there.
            /// </summary>
            void On_LS2C_BuyDogOK(PtCntUserDogInfo userdog, string onceHasDogBreeds, short C_HasDogTitle, byte C_TempDiscountAvailableNum, int sessionID);
            void On_LS2C_OpenDogChestFail(PtKeyValueInfo errinfo, int dogchestid, string uniqueid, int sessionID);
            /// <summary>
            /// getDog precedes userdog on the wire, and Parse decodes userdog unconditionally,
            /// whatever value getDog holds.
            /// </summary>
            void On_LS2C_OpenDogChestOK(byte getDog, PtCntUserDogInfo userdog, string onceHasDogBreeds, short C_HasDogTitle, int sessionID);
            void On_LS2C_DestroyDogFail(PtKeyValueInfo errinfo, int userdogid, byte forwhat, int sessionID);
            /// <summary>
            /// The order is int, byte, int, byte. The two byte fields sit at the second and fourth
            /// positions.
            /// </summary>
            void On_LS2C_DestroyDogOK(int userdogid, byte forwhat, int destroyDogNum4DogProp, byte addPropVal, int sessionID);
            void On_LS2C_GoldBagAccelerateFail(PtKeyValueInfo errinfo, int sessionID);
            void On_LS2C_GoldBagAccelerateOK(int goodsid, string uniqueid, string takeGoldBagTime, int sessionID);
            void On_LS2C_UseRobProtectCardFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_UseRobProtectCardOK(int goodsid, string uniqueid, string protectEndTime, int sessionID);
            void On_LS2C_UseTempDiscountCardFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_UseTempDiscountCardOK(int goodsid, string uniqueid, byte c_TempDiscountAvailableNum, int sessionID);
            void On_LS2C_OpenGoodsSetFail(PtKeyValueInfo errinfo, int goodssetid, string uniqueid, int sessionID);
            void On_LS2C_OpenGoodsSetOK(PtCntUserGoodsList recvedusergoodslist, int sessionID);
            void On_LS2C_OpenGoodsMallResult(int mallid, string viewclass, PtCntGoodsMallList mallgoodslist, int sessionID);
            void On_LS2C_BuyGoodsFail(PtKeyValueInfo errinfo, int mallid, int goodsid, int buynum, EnumMoneyType usemoneytpye, int sessionID);
            /// <summary>
            /// Unlike BuyGoodsFail, the OK reply does not echo goodsid or buynum; it returns
            /// mallid, the received goods list and a byte count.
            /// </summary>
            void On_LS2C_BuyGoodsOK(int mallid, PtCntUserGoodsList recvedusergoodslist, byte C_TempDiscountAvailableNum, int sessionID);
            void On_LS2C_BuyDogBonesFail(PtKeyValueInfo errinfo, int userdogid, int buynum, string buyfor, int sessionID);
            void On_LS2C_BuyDogBonesOK(int userdogid, int buynum, string buyfor, int consumedCash, int afterBones, int sessionID);
            void On_LS2C_OpenChestFail(PtKeyValueInfo errinfo, int chestid, string uniqueid, int sessionID);
            void On_LS2C_OpenChestOK(int addcash, int addgold, PtCntUserGoodsList recvedusergoodslist, int sessionID);
            void On_LS2C_GoodsExchangeFail(PtKeyValueInfo errinfo, int targetgoodsid, byte exchangeway, int usedcash, int sessionID);
            void On_LS2C_GoodsExchangeOK(int targetgoodsid, byte exchangeway, int usedcash, int sessionID);
            void On_LS2C_DogExchangeFail(PtKeyValueInfo errinfo, int targetdogid, byte exchangeway, int usedcash, int sessionID);
            /// <summary>
            /// The new dog's info comes last, after the three echoed exchange fields.
            /// </summary>
            void On_LS2C_DogExchangeOK(int targetdogid, byte exchangeway, int usedcash, PtCntUserDogInfo newuserdog, int sessionID);
            /// <summary>
            /// pageno and totalpage are bytes, so both stay within 0 to 255.
            /// </summary>
            void On_LS2C_GetGoodsExpiredLogListOK(byte pageno, byte totalpage, PtCntUserGameLogList goodsexpiredloglist, int sessionID);
            void On_LS2C_GetGoodsExpiredLogListFail(PtKeyValueInfo errinfo, byte pageno, int sessionID);
            void On_LS2C_RecoveryGoodsFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int backnum, int sessionID);
            void On_LS2C_RecoveryGoodsOK(int goodsid, string uniqueid, int backnum, int sessionID);
            void On_LS2C_RenewGoodsFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_RenewGoodsOK(int goodsid, string uniqueid, int sessionID);
            void On_LS2C_RenewEquipForDogFail(PtKeyValueInfo errinfo, int userdogid, int equipid, string uniqueid, int sessionID);
            void On_LS2C_RenewEquipForDogOK(int userdogid, int equipid, string uniqueid, string newexpiretime, int sessionID);
            void On_LS2C_RenewAllEquipForDogFail(PtKeyValueInfo errinfo, int userdogid, int sessionID);
            void On_LS2C_RenewAllEquipForDogOK(int userdogid, int sessionID);
            /// <summary>
            /// roomid is a short here and in the other room renew callbacks, so Parse uses
            /// ReadShort for it.
            /// </summary>
            void On_LS2C_RenewFurnitureForRoomFail(PtKeyValueInfo errinfo, short roomid, int furnitureid, string uniqueid, int sessionID);
            void On_LS2C_RenewFurnitureForRoomOK(short roomid, int furnitureid, string uniqueid, string newexpiretime, int sessionID);
            void On_LS2C_RenewAllFurnitureForRoomFail(PtKeyValueInfo errinfo, short roomid, int sessionID);
            void On_LS2C_RenewAllFurnitureForRoomOK(short roomid, int sessionID);
            void On_LS2C_ExchangeActiveCardFail(PtKeyValueInfo errinfo, string cardcode, int sessionID);
            void On_LS2C_ExchangeActiveCardOK(string cardcode, int presentgoodsid, int presentnum, PtCntUserGoodsList recvedusergoodslist, int sessionID);
            void On_LS2C_BuyCashOnAppleFail(PtKeyValueInfo errinfo, string productID, string receiptdata, int sessionID);
            /// <summary>
            /// Four of the six payload fields are strings, and their position is the only thing
            /// that tells them apart.
            /// </summary>
            void On_LS2C_BuyCashOnAppleOK(string productID, int cashnum, int rechargedCash, string chargetimesset, string receiptdata, string transactionid, int sessionID);
            void On_LS2C_BuyCashOnWebOK(int buyInCash, int rechargedCash, string chargetimesset, int sessionID);
            /// <summary>
            /// Notify callbacks such as this one and NotifyAgeControl carry no errinfo. Parse
            /// decodes them the same way as replies.
            /// </summary>
            void On_LS2C_NotifyUpdateMonthCardBuy(int chargeCash, string memberExpireTime, int sessionID);
            void On_LS2C_CheckNewerTimedRechargeResult(int chargeCash, byte mustNerverCharged, string endTime, byte canRecharge, int sessionID);
            void On_LS2C_RequestRechargeFail(PtKeyValueInfo errinfo, int chargeCash, int sessionID);
            void On_LS2C_RequestRechargeOK(int chargeCash, byte canRecharge, int sessionID);
            void On_LS2C_RequestRechargeGiveupFail(PtKeyValueInfo errinfo, int chargeCash, int sessionID);
            void On_LS2C_RequestRechargeGiveupOK(int chargeCash, int sessionID);
            void On_LS2C_GetActivityListFail(PtKeyValueInfo errinfo, byte activityType, int sessionID);
            void On_LS2C_GetActivityListOK(byte activityType, PtCntActivityList activityList, int sessionID);
            void On_LS2C_TakeGodOfWealthAwardFail(PtKeyValueInfo errinfo, int activityID, int inputCash, int sessionID);
            void On_LS2C_TakeGodOfWealthAwardOK(int activityID, int inputCash, int awardcash, int sessionID);
            void On_LS2C_TakeActivityAwardFail(PtKeyValueInfo errinfo, byte activityType, int activityID, int sessionID);
            void On_LS2C_TakeActivityAwardOK(byte activityType, int activityID, int awardcash, int awardgold, PtCntUserGoodsList awardgoodslist, int sessionID);
            void On_LS2C_FreshCowryFail(PtKeyValueInfo errinfo, int groupID, byte canUseCash, int sessionID);
            /// <summary>
            /// This payload is an int, a byte, five ints and a final string. A wrong width anywhere
            /// shifts every later field, so this signature and its Parse case must change together.
            /// </summary>
            void On_LS2C_FreshCowryOK(int groupID, byte canUseCash, int consumedCash, int drawedid, int awardItemID, int awardNum, int undrawedCardCount, string hasFreshCowryTimeSet, int sessionID);
            void On_LS2C_LotteryUseGuildScoreFail(PtKeyValueInfo errinfo, int groupID, int sessionID);
            void On_LS2C_LotteryUseGuildScoreOK(int groupID, int consumedGuildScore, int drawedid, int awardItemID, int awardNum, int sessionID);
            void On_LS2C_GetUndrawedCardCountOK(int groupID, int undrawedCardCount, int sessionID);
            void On_LS2C_GetUndrawedCardCountFail(PtKeyValueInfo errinfo, int groupID, int sessionID);
            void On_LS2C_ConvertCardFail(PtKeyValueInfo errinfo, int groupID, int sessionID);
            void On_LS2C_ConvertCardOK(int groupID, int convertCardID, int giveNum, int undrawedCardCount, int sessionID);
            void On_LS2C_UnlockGoodsFail(PtKeyValueInfo errinfo, int goodsid, int sessionID);
            void On_LS2C_UnlockGoodsOK(int goodsid, int consumedCash, string unlockGoods, int sessionID);
            void On_LS2C_UnlockDogsFail(PtKeyValueInfo errinfo, int dogid, int sessionID);
            void On_LS2C_OpenPatternMallResult(PtCntPatternMallList mallpatternlist, int sessionID);
            void On_LS2C_UnlockPatternsFail(PtKeyValueInfo errinfo, int patternid, int sessionID);
            void On_LS2C_UnlockPatternsOK(int patternid, int consumedCash, string unlockPatterns, int sessionID);
            void On_LS2C_UnlockDogsOK(int dogid, int consumedCash, string unlockDogs, int sessionID);
            void On_LS2C_OpenDogShowNumFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_OpenDogShowNumOK(int goodsid, string uniqueid, byte opennum, byte openedDogShowNum, byte totalAvailableDogShowNum, int sessionID);
            void On_LS2C_ActiveMemberFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_ActiveMemberOK(int goodsid, string uniqueid, string memberExpireTime, int sessionID);
            void On_LS2C_UseVrcameraFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_UseVrcameraOK(int goodsid, string uniqueid, int sessionID);
            void On_LS2C_UseARCardFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID);
            void On_LS2C_UseARCardOK(int goodsid, string uniqueid, int sessionID);
            void On_LS2C_CntGiveCashFail(PtKeyValueInfo errinfo, int cashnum, string givefor, int sessionID);
            void On_LS2C_CntGiveCashOK(int cashnum, string givefor, int addcash, int sessionID);
            void On_LS2C_CashBuyGoldFail(PtKeyValueInfo errinfo, int buygoldnum, int sessionID);
            void On_LS2C_CashBuyGoldOK(int buygoldnum, int addgold, int buytimes, byte addpowernum, int consumedcash, int sessionID);
            /// <summary>
            /// The whole lucky-draw list arrives as one PtLuckyDrawItemList after groupID.
            /// </summary>
            void On_LS2C_GetLuckyDrawItemListResult(int groupID, PtLuckyDrawItemList luckyDrawItemList, int sessionID);
            void On_LS2C_DogQualityUpCardMixFail(PtKeyValueInfo errinfo, int userdogid, int targetCardGoodsID, PtIntKeyValueList selectCardList, int sessionID);
            void On_LS2C_DogQualityUpCardMixOK(int userdogid, int targetCardGoodsID, string targetCardUniqueID, int sessionID);
            void On_LS2C_QuerySignInTimesResult(byte hasSignInTimes, string lastSignInTime, byte awardSignInTimes, int sessionID);
            void On_LS2C_SignInFail(PtKeyValueInfo errinfo, int sessionID);
            void On_LS2C_SignInOK(byte hasSignInTimes, string lastSignInTime, byte awardSignInTimes, int awardItemID, int awardNum, int sessionID);
            void On_LS2C_TakeDayPresent4ChargeAwardFail(PtKeyValueInfo errinfo, int activityID, int sessionID);
            void On_LS2C_TakeDayPresent4ChargeAwardOK(int activityID, PtCntActivityInfo activityinfo, int awardcash, int sessionID);
            void On_LS2C_GetPresentActivityInfoFail(PtKeyValueInfo errinfo, byte activityType, int sessionID);
            void On_LS2C_GetPresentActivityInfoOK(byte activityType, PtCntActivityInfo activityInfo, int sessionID);
            void On_LS2C_GetChargeGoalActivityListFail(PtKeyValueInfo errinfo, byte activityType, int sessionID);
            void On_LS2C_GetChargeGoalActivityListOK(byte activityType, PtCntActivityList activityList, int sessionID);
            void On_LS2C_TakeChargeGoalActivityAwardFail(PtKeyValueInfo errinfo, byte activityType, int activityID, int sessionID);
            void On_LS2C_TakeChargeGoalActivityAwardOK(byte activityType, int activityID, int awardcash, int awardgold, PtCntUserGoodsList awardgoodslist, int sessionID);
            void On_LS2C_QuickFosterFail(PtKeyValueInfo errinfo, byte forwhat, int sessionID);
            void On_LS2C_QuickFosterOK(int consumedCash, byte forwhat, int destroyDogNum4DogProp, byte addPropVal, int sessionID);
            void On_LS2C_SetAgeControlFail(PtKeyValueInfo errinfo, byte ageControl, int sessionID);
            /// <summary>
            /// SetAgeControlOK and NotifyAgeControl share one layout: a byte, an int, a string and
            /// an int.
            /// </summary>
            void On_LS2C_SetAgeControlOK(byte ageControl, int C_MonthBuyCash, string C_LastBuyCashTime, int C_MonthBuyCashLimit, int sessionID);
            void On_LS2C_NotifyAgeControl(byte ageControl, int C_MonthBuyCash, string C_LastBuyCashTime, int C_MonthBuyCashLimit, int sessionID);
            void On_LS2C_GetCntAdCountFail(PtKeyValueInfo errinfo, string givefor, int sessionID);
            void On_LS2C_GetCntAdCountOK(string givefor, int totaladdcount, int totalawardcash, int daytimeslimit, int todayaddcount, string lastaddtime, int sessionID);
            void On_LS2C_CntAddAdCountFail(PtKeyValueInfo errinfo, int userdogid, int addcount, string givefor, int sessionID);
            void On_LS2C_CntAddAdCountOK(int userdogid, int addcount, string givefor, int awardcash, int sessionID);
            void On_LS2C_GetRecvBounsDataResult(int todayBounsGold, int weekBounsGold, int totalBounsGold, int sessionID);
            void On_LS2C_CntGiveAdScoreFail(PtKeyValueInfo errinfo, int addAdScore, string givefor, int sessionID);
            /// <summary>
            /// This is the widest callback: nine payload fields with strings at the fourth and
            /// ninth positions, then sessionID.
            /// </summary>
            void On_LS2C_CntGiveAdScoreOK(int addAdScore, int totalAdScore, int leftAdScore, string lastGetTime, int addcash, int totalAddCash, int currConvertRate, int nextConvertRate, string givefor, int sessionID);
            void On_LS2C_GetFreshCowryDayLimitNumSetFail(PtKeyValueInfo errinfo, int sessionID);
            /// <summary>
            /// Both values arrive as strings and are passed on without conversion.
            /// </summary>
            void On_LS2C_GetFreshCowryDayLimitNumSetOK(string dayLimitSet, string dayUsedSet, int sessionID);
        }

        /// <summary>
        /// Parse keeps no state between calls; a new reader is made for each buffer.
        /// </summary>
        public static class ReceiveRequest
        {
            /// <summary>
            /// Returns true once the matching handler has returned, and false for any id without a
            /// case, in which case the handler is not touched. An exception thrown by a handler
            /// propagates out of Parse, because nothing here catches it.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                // The reader wraps the whole buffer and exposes the message id as r.Id. The Read
                // calls in the chosen case then consume the fields one after another.
                ProtoReader r = new ProtoReader(data);
                // C# rejects duplicate constant case labels, so each MsgId reaches exactly one
                // handler, and the order of the cases has no effect.
                switch (r.Id)
                {
                    // C# evaluates arguments left to right, so the reads inside one call run in
                    // parameter order: ReadInt takes goodsID, then ReadString takes lastBuyTime.
                    // Reordering parameters without reordering the wire would silently swap values
                    // of the same type.
                    case MsgId.LS2C_QueryGoodsBuyTimeResult: handler.On_LS2C_QueryGoodsBuyTimeResult(r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_QueryCntGiveCashCloseResult: handler.On_LS2C_QueryCntGiveCashCloseResult(r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_OpenDogMallResult: handler.On_LS2C_OpenDogMallResult(r.Read<PtCntDogMallList>(), sessionID); return true;
                    // The money type is read as an int and cast. A C# enum cast does not check the
                    // value, so an int with no matching member still reaches the handler as an
                    // EnumMoneyType.
                    case MsgId.LS2C_BuyDogFail: handler.On_LS2C_BuyDogFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), r.ReadByte(), (EnumMoneyType)r.ReadInt(), sessionID); return true;
                    // The dog info is decoded first, then the string, the short and the byte,
                    // matching the parameters of On_LS2C_BuyDogOK.
                    case MsgId.LS2C_BuyDogOK: handler.On_LS2C_BuyDogOK(r.Read<PtCntUserDogInfo>(), r.ReadString(), r.ReadShort(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_OpenDogChestFail: handler.On_LS2C_OpenDogChestFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    // The read order is byte, dog info, string, short, which matches the
                    // OpenDogChestOK parameters. The dog info is read even when getDog is zero.
                    case MsgId.LS2C_OpenDogChestOK: handler.On_LS2C_OpenDogChestOK(r.ReadByte(), r.Read<PtCntUserDogInfo>(), r.ReadString(), r.ReadShort(), sessionID); return true;
                    case MsgId.LS2C_DestroyDogFail: handler.On_LS2C_DestroyDogFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadByte(), sessionID); return true;
                    // For example, a payload of 7, 1, 3, 2 gives userdogid 7, forwhat 1,
                    // destroyDogNum4DogProp 3 and addPropVal 2.
                    case MsgId.LS2C_DestroyDogOK: handler.On_LS2C_DestroyDogOK(r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_GoldBagAccelerateFail: handler.On_LS2C_GoldBagAccelerateFail(r.Read<PtKeyValueInfo>(), sessionID); return true;
                    case MsgId.LS2C_GoldBagAccelerateOK: handler.On_LS2C_GoldBagAccelerateOK(r.ReadInt(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseRobProtectCardFail: handler.On_LS2C_UseRobProtectCardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseRobProtectCardOK: handler.On_LS2C_UseRobProtectCardOK(r.ReadInt(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseTempDiscountCardFail: handler.On_LS2C_UseTempDiscountCardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseTempDiscountCardOK: handler.On_LS2C_UseTempDiscountCardOK(r.ReadInt(), r.ReadString(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_OpenGoodsSetFail: handler.On_LS2C_OpenGoodsSetFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_OpenGoodsSetOK: handler.On_LS2C_OpenGoodsSetOK(r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    // The two echoed values, mallid then viewclass, are read before the goods
                    // list.
                    case MsgId.LS2C_OpenGoodsMallResult: handler.On_LS2C_OpenGoodsMallResult(r.ReadInt(), r.ReadString(), r.Read<PtCntGoodsMallList>(), sessionID); return true;
                    case MsgId.LS2C_BuyGoodsFail: handler.On_LS2C_BuyGoodsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), (EnumMoneyType)r.ReadInt(), sessionID); return true;
                    // The goods list sits between mallid and the trailing byte, so its decoded
                    // length decides where that byte is read from.
                    case MsgId.LS2C_BuyGoodsOK: handler.On_LS2C_BuyGoodsOK(r.ReadInt(), r.Read<PtCntUserGoodsList>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_BuyDogBonesFail: handler.On_LS2C_BuyDogBonesFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_BuyDogBonesOK: handler.On_LS2C_BuyDogBonesOK(r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_OpenChestFail: handler.On_LS2C_OpenChestFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_OpenChestOK: handler.On_LS2C_OpenChestOK(r.ReadInt(), r.ReadInt(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_GoodsExchangeFail: handler.On_LS2C_GoodsExchangeFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GoodsExchangeOK: handler.On_LS2C_GoodsExchangeOK(r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_DogExchangeFail: handler.On_LS2C_DogExchangeFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    // The composite dog info is read last, after the int, byte and int echo.
                    case MsgId.LS2C_DogExchangeOK: handler.On_LS2C_DogExchangeOK(r.ReadInt(), r.ReadByte(), r.ReadInt(), r.Read<PtCntUserDogInfo>(), sessionID); return true;
                    // Both page bytes are read before the log list.
                    case MsgId.LS2C_GetGoodsExpiredLogListOK: handler.On_LS2C_GetGoodsExpiredLogListOK(r.ReadByte(), r.ReadByte(), r.Read<PtCntUserGameLogList>(), sessionID); return true;
                    case MsgId.LS2C_GetGoodsExpiredLogListFail: handler.On_LS2C_GetGoodsExpiredLogListFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_RecoveryGoodsFail: handler.On_LS2C_RecoveryGoodsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_RecoveryGoodsOK: handler.On_LS2C_RecoveryGoodsOK(r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_RenewGoodsFail: handler.On_LS2C_RenewGoodsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_RenewGoodsOK: handler.On_LS2C_RenewGoodsOK(r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_RenewEquipForDogFail: handler.On_LS2C_RenewEquipForDogFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_RenewEquipForDogOK: handler.On_LS2C_RenewEquipForDogOK(r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_RenewAllEquipForDogFail: handler.On_LS2C_RenewAllEquipForDogFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_RenewAllEquipForDogOK: handler.On_LS2C_RenewAllEquipForDogOK(r.ReadInt(), sessionID); return true;
                    // roomid needs ReadShort here; the other room cases read it the same way.
                    case MsgId.LS2C_RenewFurnitureForRoomFail: handler.On_LS2C_RenewFurnitureForRoomFail(r.Read<PtKeyValueInfo>(), r.ReadShort(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_RenewFurnitureForRoomOK: handler.On_LS2C_RenewFurnitureForRoomOK(r.ReadShort(), r.ReadInt(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_RenewAllFurnitureForRoomFail: handler.On_LS2C_RenewAllFurnitureForRoomFail(r.Read<PtKeyValueInfo>(), r.ReadShort(), sessionID); return true;
                    case MsgId.LS2C_RenewAllFurnitureForRoomOK: handler.On_LS2C_RenewAllFurnitureForRoomOK(r.ReadShort(), sessionID); return true;
                    case MsgId.LS2C_ExchangeActiveCardFail: handler.On_LS2C_ExchangeActiveCardFail(r.Read<PtKeyValueInfo>(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_ExchangeActiveCardOK: handler.On_LS2C_ExchangeActiveCardOK(r.ReadString(), r.ReadInt(), r.ReadInt(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_BuyCashOnAppleFail: handler.On_LS2C_BuyCashOnAppleFail(r.Read<PtKeyValueInfo>(), r.ReadString(), r.ReadString(), sessionID); return true;
                    // The fields arrive in this order: productID, cashnum, rechargedCash,
                    // chargetimesset, receiptdata, transactionid.
                    case MsgId.LS2C_BuyCashOnAppleOK: handler.On_LS2C_BuyCashOnAppleOK(r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_BuyCashOnWebOK: handler.On_LS2C_BuyCashOnWebOK(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_NotifyUpdateMonthCardBuy: handler.On_LS2C_NotifyUpdateMonthCardBuy(r.ReadInt(), r.ReadString(), sessionID); return true;
                    // This reply has no errinfo; it is an int, a byte, a string and another byte.
                    case MsgId.LS2C_CheckNewerTimedRechargeResult: handler.On_LS2C_CheckNewerTimedRechargeResult(r.ReadInt(), r.ReadByte(), r.ReadString(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_RequestRechargeFail: handler.On_LS2C_RequestRechargeFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_RequestRechargeOK: handler.On_LS2C_RequestRechargeOK(r.ReadInt(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_RequestRechargeGiveupFail: handler.On_LS2C_RequestRechargeGiveupFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_RequestRechargeGiveupOK: handler.On_LS2C_RequestRechargeGiveupOK(r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetActivityListFail: handler.On_LS2C_GetActivityListFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_GetActivityListOK: handler.On_LS2C_GetActivityListOK(r.ReadByte(), r.Read<PtCntActivityList>(), sessionID); return true;
                    case MsgId.LS2C_TakeGodOfWealthAwardFail: handler.On_LS2C_TakeGodOfWealthAwardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeGodOfWealthAwardOK: handler.On_LS2C_TakeGodOfWealthAwardOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeActivityAwardFail: handler.On_LS2C_TakeActivityAwardFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeActivityAwardOK: handler.On_LS2C_TakeActivityAwardOK(r.ReadByte(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_FreshCowryFail: handler.On_LS2C_FreshCowryFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadByte(), sessionID); return true;
                    // Seven reads follow groupID and canUseCash: five ints and then
                    // hasFreshCowryTimeSet as a string.
                    case MsgId.LS2C_FreshCowryOK: handler.On_LS2C_FreshCowryOK(r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_LotteryUseGuildScoreFail: handler.On_LS2C_LotteryUseGuildScoreFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_LotteryUseGuildScoreOK: handler.On_LS2C_LotteryUseGuildScoreOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetUndrawedCardCountOK: handler.On_LS2C_GetUndrawedCardCountOK(r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetUndrawedCardCountFail: handler.On_LS2C_GetUndrawedCardCountFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_ConvertCardFail: handler.On_LS2C_ConvertCardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_ConvertCardOK: handler.On_LS2C_ConvertCardOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UnlockGoodsFail: handler.On_LS2C_UnlockGoodsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UnlockGoodsOK: handler.On_LS2C_UnlockGoodsOK(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    // UnlockDogsFail and UnlockDogsOK sit apart in the switch, which is harmless
                    // because cases match by value, not by position.
                    case MsgId.LS2C_UnlockDogsFail: handler.On_LS2C_UnlockDogsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_OpenPatternMallResult: handler.On_LS2C_OpenPatternMallResult(r.Read<PtCntPatternMallList>(), sessionID); return true;
                    case MsgId.LS2C_UnlockPatternsFail: handler.On_LS2C_UnlockPatternsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UnlockPatternsOK: handler.On_LS2C_UnlockPatternsOK(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UnlockDogsOK: handler.On_LS2C_UnlockDogsOK(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_OpenDogShowNumFail: handler.On_LS2C_OpenDogShowNumFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    // The three trailing bytes map in order to opennum, openedDogShowNum and
                    // totalAvailableDogShowNum.
                    case MsgId.LS2C_OpenDogShowNumOK: handler.On_LS2C_OpenDogShowNumOK(r.ReadInt(), r.ReadString(), r.ReadByte(), r.ReadByte(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_ActiveMemberFail: handler.On_LS2C_ActiveMemberFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_ActiveMemberOK: handler.On_LS2C_ActiveMemberOK(r.ReadInt(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseVrcameraFail: handler.On_LS2C_UseVrcameraFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseVrcameraOK: handler.On_LS2C_UseVrcameraOK(r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseARCardFail: handler.On_LS2C_UseARCardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UseARCardOK: handler.On_LS2C_UseARCardOK(r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_CntGiveCashFail: handler.On_LS2C_CntGiveCashFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_CntGiveCashOK: handler.On_LS2C_CntGiveCashOK(r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_CashBuyGoldFail: handler.On_LS2C_CashBuyGoldFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_CashBuyGoldOK: handler.On_LS2C_CashBuyGoldOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetLuckyDrawItemListResult: handler.On_LS2C_GetLuckyDrawItemListResult(r.ReadInt(), r.Read<PtLuckyDrawItemList>(), sessionID); return true;
                    // The PtIntKeyValueList sent by C2LS_DogQualityUpCardMix comes back here
                    // through Read<PtIntKeyValueList>, after the two int echoes.
                    case MsgId.LS2C_DogQualityUpCardMixFail: handler.On_LS2C_DogQualityUpCardMixFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.Read<PtIntKeyValueList>(), sessionID); return true;
                    case MsgId.LS2C_DogQualityUpCardMixOK: handler.On_LS2C_DogQualityUpCardMixOK(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_QuerySignInTimesResult: handler.On_LS2C_QuerySignInTimesResult(r.ReadByte(), r.ReadString(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_SignInFail: handler.On_LS2C_SignInFail(r.Read<PtKeyValueInfo>(), sessionID); return true;
                    // The order is byte, string, byte, int, int. The two award ints come after the
                    // sign-in state.
                    case MsgId.LS2C_SignInOK: handler.On_LS2C_SignInOK(r.ReadByte(), r.ReadString(), r.ReadByte(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeDayPresent4ChargeAwardFail: handler.On_LS2C_TakeDayPresent4ChargeAwardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    // The activity info is decoded between two ints, so its layout must be exact
                    // for awardcash to be read correctly.
                    case MsgId.LS2C_TakeDayPresent4ChargeAwardOK: handler.On_LS2C_TakeDayPresent4ChargeAwardOK(r.ReadInt(), r.Read<PtCntActivityInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetPresentActivityInfoFail: handler.On_LS2C_GetPresentActivityInfoFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_GetPresentActivityInfoOK: handler.On_LS2C_GetPresentActivityInfoOK(r.ReadByte(), r.Read<PtCntActivityInfo>(), sessionID); return true;
                    case MsgId.LS2C_GetChargeGoalActivityListFail: handler.On_LS2C_GetChargeGoalActivityListFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_GetChargeGoalActivityListOK: handler.On_LS2C_GetChargeGoalActivityListOK(r.ReadByte(), r.Read<PtCntActivityList>(), sessionID); return true;
                    case MsgId.LS2C_TakeChargeGoalActivityAwardFail: handler.On_LS2C_TakeChargeGoalActivityAwardFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeChargeGoalActivityAwardOK: handler.On_LS2C_TakeChargeGoalActivityAwardOK(r.ReadByte(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_QuickFosterFail: handler.On_LS2C_QuickFosterFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_QuickFosterOK: handler.On_LS2C_QuickFosterOK(r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_SetAgeControlFail: handler.On_LS2C_SetAgeControlFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    // This case and NotifyAgeControl decode the same layout but reach different
                    // handlers, because their ids differ.
                    case MsgId.LS2C_SetAgeControlOK: handler.On_LS2C_SetAgeControlOK(r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_NotifyAgeControl: handler.On_LS2C_NotifyAgeControl(r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetCntAdCountFail: handler.On_LS2C_GetCntAdCountFail(r.Read<PtKeyValueInfo>(), r.ReadString(), sessionID); return true;
                    // givefor leads as a string, then four ints, then lastaddtime as a string.
                    case MsgId.LS2C_GetCntAdCountOK: handler.On_LS2C_GetCntAdCountOK(r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_CntAddAdCountFail: handler.On_LS2C_CntAddAdCountFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_CntAddAdCountOK: handler.On_LS2C_CntAddAdCountOK(r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetRecvBounsDataResult: handler.On_LS2C_GetRecvBounsDataResult(r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_CntGiveAdScoreFail: handler.On_LS2C_CntGiveAdScoreFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    // There are nine reads: three ints, lastGetTime, four ints and givefor. Two
                    // strings separated by ints are told apart only by their position.
                    case MsgId.LS2C_CntGiveAdScoreOK: handler.On_LS2C_CntGiveAdScoreOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_GetFreshCowryDayLimitNumSetFail: handler.On_LS2C_GetFreshCowryDayLimitNumSetFail(r.Read<PtKeyValueInfo>(), sessionID); return true;
                    // Both strings are passed to the handler exactly as read.
                    case MsgId.LS2C_GetFreshCowryDayLimitNumSetOK: handler.On_LS2C_GetFreshCowryDayLimitNumSetOK(r.ReadString(), r.ReadString(), sessionID); return true;
                }
                // This is reached only for ids that have no case above, and no handler is called.
                return false;
            }
        }
    }
}
