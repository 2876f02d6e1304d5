// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.BehaviorProto
{
    /// <summary>
    /// Holds the encoders for outgoing messages; nothing here keeps state, so each call builds a
    /// fresh byte array independent of earlier calls.
    /// </summary>
    public static class ClientCallback
    {
        /// <summary>
        /// Every method follows one pattern: a ProtoWriter is created with the message's MsgId,
        /// each parameter is appended with Write in declaration order, and ToArray yields the
        /// finished bytes. The Write overload is chosen from each parameter's declared type, so
        /// int, short, byte, string and the Pt types each go through their own overload.
        /// </summary>
        public static class SendCallback
        {
            /// <summary>
            /// This and the next method take the same three values, int then int then string, and
            /// differ only in the MsgId the writer is created with.
            /// </summary>
            public static byte[] C2LS_DogFullBloodRandom(int userdogid, int randomgoodsid, string randomgoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_DogFullBloodRandom).Write(userdogid).Write(randomgoodsid).Write(randomgoodsuniqueid).ToArray(); }
            public static byte[] C2LS_DogTraitsRandom(int userdogid, int randomgoodsid, string randomgoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_DogTraitsRandom).Write(userdogid).Write(randomgoodsid).Write(randomgoodsuniqueid).ToArray(); }
            /// <summary>
            /// The Query variant on the next line carries exactly the same two int fields under a
            /// different MsgId, so the two payloads differ only in the id.
            /// </summary>
            public static byte[] C2LS_AdvanceDogShift(int userdogid, int shifteduserdogid) { return new ProtoWriter(MsgId.C2LS_AdvanceDogShift).Write(userdogid).Write(shifteduserdogid).ToArray(); }
            public static byte[] C2LS_QueryAdvanceDogShiftConsume(int userdogid, int shifteduserdogid) { return new ProtoWriter(MsgId.C2LS_QueryAdvanceDogShiftConsume).Write(userdogid).Write(shifteduserdogid).ToArray(); }
            /// <summary>
            /// Paired with the Query variant below in the same way: identical two-int payload,
            /// different MsgId.
            /// </summary>
            public static byte[] C2LS_DogQualityMix(int userdogid, int mixeduserdogid) { return new ProtoWriter(MsgId.C2LS_DogQualityMix).Write(userdogid).Write(mixeduserdogid).ToArray(); }
            public static byte[] C2LS_QueryDogQualityMixConsume(int userdogid, int mixeduserdogid) { return new ProtoWriter(MsgId.C2LS_QueryDogQualityMixConsume).Write(userdogid).Write(mixeduserdogid).ToArray(); }
            /// <summary>
            /// Both ids are ints, so swapping the arguments still compiles and encodes without
            /// error but swaps which id comes first in the payload.
            /// </summary>
            public static byte[] C2LS_DogInherit(int userdogid, int posterityuserdogid) { return new ProtoWriter(MsgId.C2LS_DogInherit).Write(userdogid).Write(posterityuserdogid).ToArray(); }
            public static byte[] C2LS_BindGameAccount(string bindaccount, string bindpass) { return new ProtoWriter(MsgId.C2LS_BindGameAccount).Write(bindaccount).Write(bindpass).ToArray(); }
            public static byte[] C2LS_ChangeRoleName(string newrolename) { return new ProtoWriter(MsgId.C2LS_ChangeRoleName).Write(newrolename).ToArray(); }
            /// <summary>
            /// The whole PtUserRoleModifyInfo goes to a single Write call, so its own encoding, not
            /// this method, decides how the role fields are laid out.
            /// </summary>
            public static byte[] C2LS_ModifyRoleInfo(PtUserRoleModifyInfo rolemodify) { return new ProtoWriter(MsgId.C2LS_ModifyRoleInfo).Write(rolemodify).ToArray(); }
            public static byte[] C2LS_ChangeDogName(int userdogid, string newdogname) { return new ProtoWriter(MsgId.C2LS_ChangeDogName).Write(userdogid).Write(newdogname).ToArray(); }
            /// <summary>
            /// newgender is a byte, which selects the byte overload of Write; a caller holding an
            /// int needs an explicit cast.
            /// </summary>
            public static byte[] C2LS_ChangeDogGender(int userdogid, byte newgender) { return new ProtoWriter(MsgId.C2LS_ChangeDogGender).Write(userdogid).Write(newgender).ToArray(); }
            public static byte[] C2LS_PraiseHouse(int visiteduserid) { return new ProtoWriter(MsgId.C2LS_PraiseHouse).Write(visiteduserid).ToArray(); }
            /// <summary>
            /// Six ints in a fixed order; because they share a type, mixing up two of them at the
            /// call site still compiles and encodes them in the wrong slots.
            /// </summary>
            public static byte[] C2LS_CaressUpgradeDogProp(int targetuserid, int targetuserdogid, int addedintimacy, int addedmaturity, int addedgold, int addedexp) { return new ProtoWriter(MsgId.C2LS_CaressUpgradeDogProp).Write(targetuserid).Write(targetuserdogid).Write(addedintimacy).Write(addedmaturity).Write(addedgold).Write(addedexp).ToArray(); }
            /// <summary>
            /// Writes int, int, int, string, int, int, int, int; LS2C_UseDogRestoreGoodsOK in Parse
            /// reads back the same eight in the same types and order, and the Fail reply reads the
            /// first four after its PtKeyValueInfo.
            /// </summary>
            public static byte[] C2LS_UseDogRestoreGoods(int targetuserid, int targetuserdogid, int dogrestoregoodsid, string dogrestoregoodsuniqueid, int acttimelen, int addedmaturity, int addedgold, int addedexp) { return new ProtoWriter(MsgId.C2LS_UseDogRestoreGoods).Write(targetuserid).Write(targetuserdogid).Write(dogrestoregoodsid).Write(dogrestoregoodsuniqueid).Write(acttimelen).Write(addedmaturity).Write(addedgold).Write(addedexp).ToArray(); }
            public static byte[] C2LS_TreatDogIllness(int targetuserid, int targetuserdogid, int dogmedicgoodsid, string dogmedicgoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_TreatDogIllness).Write(targetuserid).Write(targetuserdogid).Write(dogmedicgoodsid).Write(dogmedicgoodsuniqueid).ToArray(); }
            public static byte[] C2LS_UseDogUpgradeGoods(int targetuserid, int targetuserdogid, int dogupgradegoodsid, string dogupgradegoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_UseDogUpgradeGoods).Write(targetuserid).Write(targetuserdogid).Write(dogupgradegoodsid).Write(dogupgradegoodsuniqueid).ToArray(); }
            public static byte[] C2LS_UseRoleUpgradeGoods(int roleupgradegoodsid, string roleupgradegoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_UseRoleUpgradeGoods).Write(roleupgradegoodsid).Write(roleupgradegoodsuniqueid).ToArray(); }
            public static byte[] C2LS_UseDogBuffGoods(int userdogid, int dogbuffgoodsid, string dogbuffgoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_UseDogBuffGoods).Write(userdogid).Write(dogbuffgoodsid).Write(dogbuffgoodsuniqueid).ToArray(); }
            public static byte[] C2LS_UseRoleBuffGoods(int rolebuffgoodsid, string rolebuffgoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_UseRoleBuffGoods).Write(rolebuffgoodsid).Write(rolebuffgoodsuniqueid).ToArray(); }
            /// <summary>
            /// Same field types and order as C2LS_UseDogRestoreGoods, under a different MsgId.
            /// </summary>
            public static byte[] C2LS_UseDogCareGoods(int targetuserid, int targetuserdogid, int dogcaregoodsid, string dogcaregoodsuniqueid, int acttimelen, int addedmaturity, int addedgold, int addedexp) { return new ProtoWriter(MsgId.C2LS_UseDogCareGoods).Write(targetuserid).Write(targetuserdogid).Write(dogcaregoodsid).Write(dogcaregoodsuniqueid).Write(acttimelen).Write(addedmaturity).Write(addedgold).Write(addedexp).ToArray(); }
            /// <summary>
            /// Up and Down take identical arguments; only the MsgId tells the two apart.
            /// </summary>
            public static byte[] C2LS_DogWearUp(int userdogid, int weargoodsid, string weargoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_DogWearUp).Write(userdogid).Write(weargoodsid).Write(weargoodsuniqueid).ToArray(); }
            public static byte[] C2LS_DogWearDown(int userdogid, int weargoodsid, string weargoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_DogWearDown).Write(userdogid).Write(weargoodsid).Write(weargoodsuniqueid).ToArray(); }
            /// <summary>
            /// resetAll is sent as a byte rather than a bool, so the caller picks the numeric
            /// value; patternpos is written as the string given, with no formatting here.
            /// </summary>
            public static byte[] C2LS_DogDrawPattern(int userdogid, int drawgoodsid, string drawgoodsunique, byte resetAll, int patternid, string patternpos) { return new ProtoWriter(MsgId.C2LS_DogDrawPattern).Write(userdogid).Write(drawgoodsid).Write(drawgoodsunique).Write(resetAll).Write(patternid).Write(patternpos).ToArray(); }
            /// <summary>
            /// Here the short roomid is followed by a PtRoomSetChangeList written by one Write
            /// call, so the list's own encoding defines the rest of the payload.
            /// </summary>
            public static byte[] C2LS_RoomSetSaveAll(short roomid, PtRoomSetChangeList roomsetchangelist) { return new ProtoWriter(MsgId.C2LS_RoomSetSaveAll).Write(roomid).Write(roomsetchangelist).ToArray(); }
            /// <summary>
            /// Up and Move share the same seven fields: short roomid, int id, string unique id,
            /// three int coordinates and a byte posforward; only the MsgId differs.
            /// </summary>
            public static byte[] C2LS_RoomSetUp(short roomid, int furnitureid, string furnitureuniqueid, int posx, int posy, int posz, byte posforward) { return new ProtoWriter(MsgId.C2LS_RoomSetUp).Write(roomid).Write(furnitureid).Write(furnitureuniqueid).Write(posx).Write(posy).Write(posz).Write(posforward).ToArray(); }
            public static byte[] C2LS_RoomSetMove(short roomid, int furnitureid, string furnitureuniqueid, int posx, int posy, int posz, byte posforward) { return new ProtoWriter(MsgId.C2LS_RoomSetMove).Write(roomid).Write(furnitureid).Write(furnitureuniqueid).Write(posx).Write(posy).Write(posz).Write(posforward).ToArray(); }
            /// <summary>
            /// Down, like the wallpaper, carpet and floor changes below, sends only short roomid,
            /// an int id and a string unique id.
            /// </summary>
            public static byte[] C2LS_RoomSetDown(short roomid, int furnitureid, string furnitureuniqueid) { return new ProtoWriter(MsgId.C2LS_RoomSetDown).Write(roomid).Write(furnitureid).Write(furnitureuniqueid).ToArray(); }
            public static byte[] C2LS_RoomChangeWallpaper(short roomid, int wallpaperid, string wallpaperuniqueid) { return new ProtoWriter(MsgId.C2LS_RoomChangeWallpaper).Write(roomid).Write(wallpaperid).Write(wallpaperuniqueid).ToArray(); }
            public static byte[] C2LS_RoomChangeCarpet(short roomid, int carpetid, string carpetuniqueid) { return new ProtoWriter(MsgId.C2LS_RoomChangeCarpet).Write(roomid).Write(carpetid).Write(carpetuniqueid).ToArray(); }
            public static byte[] C2LS_RoomChangeFloor(short roomid, int floorid, string flooruniqueid) { return new ProtoWriter(MsgId.C2LS_RoomChangeFloor).Write(roomid).Write(floorid).Write(flooruniqueid).ToArray(); }
            public static byte[] C2LS_ChangeHouse(int houseid, string houseuniqueid) { return new ProtoWriter(MsgId.C2LS_ChangeHouse).Write(houseid).Write(houseuniqueid).ToArray(); }
            /// <summary>
            /// Two PtIntList values are written back to back, the tied list first and the untied
            /// list second; that order is the layout.
            /// </summary>
            public static byte[] C2LS_TieAndUntieDog(PtIntList tieduserdogidlist, PtIntList untieduserdogidlist) { return new ProtoWriter(MsgId.C2LS_TieAndUntieDog).Write(tieduserdogidlist).Write(untieduserdogidlist).ToArray(); }
            public static byte[] C2LS_CallDog(int userdogid) { return new ProtoWriter(MsgId.C2LS_CallDog).Write(userdogid).ToArray(); }
            public static byte[] C2LS_AwardForFullStateDog(int awardgold) { return new ProtoWriter(MsgId.C2LS_AwardForFullStateDog).Write(awardgold).ToArray(); }
            /// <summary>
            /// Field order is int, short, int, string, byte, byte; canUseCash and ignoreCoolTime
            /// are passed through as the caller gives them.
            /// </summary>
            public static byte[] C2LS_FurnitureDrop(int userdogid, short roomid, int furnitureID, string uniqueID, byte canUseCash, byte ignoreCoolTime) { return new ProtoWriter(MsgId.C2LS_FurnitureDrop).Write(userdogid).Write(roomid).Write(furnitureID).Write(uniqueID).Write(canUseCash).Write(ignoreCoolTime).ToArray(); }
            /// <summary>
            /// Unlike C2LS_FurnitureDrop this starts with frienduserid and has no trailing byte
            /// values, so the two layouts are not interchangeable.
            /// </summary>
            public static byte[] C2LS_StealFurnitureDrop(int frienduserid, int userdogid, short roomid, int furnitureID, string uniqueID) { return new ProtoWriter(MsgId.C2LS_StealFurnitureDrop).Write(frienduserid).Write(userdogid).Write(roomid).Write(furnitureID).Write(uniqueID).ToArray(); }
            /// <summary>
            /// All four amounts are ints written as given, whatever their sign.
            /// </summary>
            public static byte[] C2LS_PickDropedGold(int homeuserid, int pickedgold, int fullstategold, int pickedroleexp) { return new ProtoWriter(MsgId.C2LS_PickDropedGold).Write(homeuserid).Write(pickedgold).Write(fullstategold).Write(pickedroleexp).ToArray(); }
            /// <summary>
            /// This and the three messages below take no parameters and carry nothing beyond what
            /// ProtoWriter writes for the MsgId.
            /// </summary>
            public static byte[] C2LS_GoldBagLvlUp() { return new ProtoWriter(MsgId.C2LS_GoldBagLvlUp).ToArray(); }
            public static byte[] C2LS_SharePhoto() { return new ProtoWriter(MsgId.C2LS_SharePhoto).ToArray(); }
            public static byte[] C2LS_GiveAppScore() { return new ProtoWriter(MsgId.C2LS_GiveAppScore).ToArray(); }
            public static byte[] C2LS_MessageInvite() { return new ProtoWriter(MsgId.C2LS_MessageInvite).ToArray(); }
            public static byte[] C2LS_ClientNotify(string notifyfor) { return new ProtoWriter(MsgId.C2LS_ClientNotify).Write(notifyfor).ToArray(); }
            public static byte[] C2LS_SetInviteCode(string invitecode) { return new ProtoWriter(MsgId.C2LS_SetInviteCode).Write(invitecode).ToArray(); }
            public static byte[] C2LS_DogBornMotionChange(int userdogid, int cardgoodsid, string cardgoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_DogBornMotionChange).Write(userdogid).Write(cardgoodsid).Write(cardgoodsuniqueid).ToArray(); }
            /// <summary>
            /// motionid is a short and targetlevel a byte, the same types LS2C_DogMotionLevelUpFail
            /// reads back after its PtKeyValueInfo.
            /// </summary>
            public static byte[] C2LS_DogMotionLevelUp(int userdogid, short motionid, byte targetlevel) { return new ProtoWriter(MsgId.C2LS_DogMotionLevelUp).Write(userdogid).Write(motionid).Write(targetlevel).ToArray(); }
            /// <summary>
            /// trainsucc is a byte supplied by the caller; this method only encodes it.
            /// </summary>
            public static byte[] C2LS_DogMotionTrain(int userdogid, short motionid, int traingoodsid, byte trainsucc) { return new ProtoWriter(MsgId.C2LS_DogMotionTrain).Write(userdogid).Write(motionid).Write(traingoodsid).Write(trainsucc).ToArray(); }
            /// <summary>
            /// Three ints, myuserdogid, visiteduserid and visiteduserdogid, then canUseCash as a
            /// byte.
            /// </summary>
            public static byte[] C2LS_DogInteractive(int myuserdogid, int visiteduserid, int visiteduserdogid, byte canUseCash) { return new ProtoWriter(MsgId.C2LS_DogInteractive).Write(myuserdogid).Write(visiteduserid).Write(visiteduserdogid).Write(canUseCash).ToArray(); }
            /// <summary>
            /// onoff is a byte, followed by two strings, token then languageType, both written as
            /// passed.
            /// </summary>
            public static byte[] C2LS_SetIosNotifyPush(byte onoff, string token, string languageType) { return new ProtoWriter(MsgId.C2LS_SetIosNotifyPush).Write(onoff).Write(token).Write(languageType).ToArray(); }
            public static byte[] C2LS_DogQualityUpgrade(int userdogid, int upgradegoodsid, string upgradegoodsuniqueid) { return new ProtoWriter(MsgId.C2LS_DogQualityUpgrade).Write(userdogid).Write(upgradegoodsid).Write(upgradegoodsuniqueid).ToArray(); }
            public static byte[] C2LS_ShakeDogDrop(int userdogid) { return new ProtoWriter(MsgId.C2LS_ShakeDogDrop).Write(userdogid).ToArray(); }
            /// <summary>
            /// fightordlist travels as one PtIntKeyValueList written in a single call.
            /// </summary>
            public static byte[] C2LS_SetDogFightOrd(PtIntKeyValueList fightordlist) { return new ProtoWriter(MsgId.C2LS_SetDogFightOrd).Write(fightordlist).ToArray(); }
            public static byte[] C2LS_GetInviteCodeUsedNum() { return new ProtoWriter(MsgId.C2LS_GetInviteCodeUsedNum).ToArray(); }
            /// <summary>
            /// invitecodeusednum is one int; both LS2C_ClickReceiveInviteAward replies read a
            /// single int in the same place, after the PtKeyValueInfo in the Fail case.
            /// </summary>
            public static byte[] C2LS_ClickReceiveInviteAward(int invitecodeusednum) { return new ProtoWriter(MsgId.C2LS_ClickReceiveInviteAward).Write(invitecodeusednum).ToArray(); }
            public static byte[] C2LS_GetContinuousLoginNum() { return new ProtoWriter(MsgId.C2LS_GetContinuousLoginNum).ToArray(); }
            /// <summary>
            /// Same shape as the invite award request: one int, and both
            /// LS2C_GetContinuousLoginAward replies read one int back.
            /// </summary>
            public static byte[] C2LS_GetContinuousLoginAward(int continuousloginnum) { return new ProtoWriter(MsgId.C2LS_GetContinuousLoginAward).Write(continuousloginnum).ToArray(); }
            public static byte[] C2LS_GetDogCanBuyListInfo() { return new ProtoWriter(MsgId.C2LS_GetDogCanBuyListInfo).ToArray(); }
            /// <summary>
            /// The order here is int goods id, string unique id and only then the short roomid,
            /// unlike the room messages that put roomid first.
            /// </summary>
            public static byte[] C2LS_UseFurnitureDropCard(int usedgoodsid, string goodsuniqueid, short roomid) { return new ProtoWriter(MsgId.C2LS_UseFurnitureDropCard).Write(usedgoodsid).Write(goodsuniqueid).Write(roomid).ToArray(); }
            /// <summary>
            /// Same shape as C2LS_DogMotionLevelUp, int then short then byte, answered by the
            /// DogMotionStrength OK and Fail cases in Parse.
            /// </summary>
            public static byte[] C2LS_DogMotionStrength(int userdogid, short motionid, byte targetStrengthLevel) { return new ProtoWriter(MsgId.C2LS_DogMotionStrength).Write(userdogid).Write(motionid).Write(targetStrengthLevel).ToArray(); }
            public static byte[] C2LS_GetBriritixCardAwardInfo() { return new ProtoWriter(MsgId.C2LS_GetBriritixCardAwardInfo).ToArray(); }
            public static byte[] C2LS_TakeBriritixCardAward() { return new ProtoWriter(MsgId.C2LS_TakeBriritixCardAward).ToArray(); }
            /// <summary>
            /// The exchange code is written as the caller gives it, as a single string.
            /// </summary>
            public static byte[] C2LS_ExchangeBriritixCardAward(string usedExchangeCode) { return new ProtoWriter(MsgId.C2LS_ExchangeBriritixCardAward).Write(usedExchangeCode).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        /// <summary>
        /// A handler implements one method per incoming message; each receives the decoded fields
        /// in wire order plus the sessionID given to Parse, passed through untouched.
        /// </summary>
        public interface IReceiveRequest
        {
            /// <summary>
            /// Fail callbacks start with a PtKeyValueInfo, then carry the same types in the same
            /// order as the leading fields of the request of the same name.
            /// </summary>
            void On_LS2C_UseDogRestoreGoodsFail(PtKeyValueInfo errinfo, int targetuserid, int targetuserdogid, int dogrestoregoodsid, string dogrestoregoodsuniqueid, int sessionID);
            void On_LS2C_UseDogRestoreGoodsOK(int targetuserid, int targetuserdogid, int dogrestoregoodsid, string dogrestoregoodsuniqueid, int acttimelen, int addedmaturity, int addedgold, int addedexp, int sessionID);
            void On_LS2C_DogMotionLevelUpFail(PtKeyValueInfo errinfo, int userdogid, short motionid, byte targetlevel, int sessionID);
            /// <summary>
            /// The OK reply has the same int, short, byte shape as the request, but its byte is
            /// named currlevel rather than targetlevel.
            /// </summary>
            void On_LS2C_DogMotionLevelUpOK(int userdogid, short motionid, byte currlevel, int sessionID);
            void On_LS2C_DogMotionStrengthFail(PtKeyValueInfo errinfo, int userdogid, short motionid, byte targetStrengthLevel, int sessionID);
            void On_LS2C_DogMotionStrengthOK(int userdogid, short motionid, byte currStrengthLevel, int sessionID);
            /// <summary>
            /// The result pairs an int with a PtInviteValueList decoded through the generic
            /// Read&lt;T&gt;.
            /// </summary>
            void On_LS2C_GetInviteCodeUsedNumResult(int invitecodeusednum, PtInviteValueList invitevaluelist, int sessionID);
            void On_LS2C_ClickReceiveInviteAwardFail(PtKeyValueInfo errinfo, int invitecodeusednum, int sessionID);
            void On_LS2C_ClickReceiveInviteAwardOK(int invitecodeusednum, int sessionID);
            void On_LS2C_GetContinuousLoginNumResult(int continuousloginnum, PtLoginValueList loginvaluelist, int sessionID);
            void On_LS2C_GetContinuousLoginAwardFail(PtKeyValueInfo errinfo, int continuousloginnum, int sessionID);
            void On_LS2C_GetContinuousLoginAwardOK(int continuousloginnum, int sessionID);
            /// <summary>
            /// briritixCardHasTaked arrives as a byte, not a bool, so handlers see the raw number.
            /// </summary>
            void On_LS2C_GetBriritixCardAwardInfoOK(byte briritixCardHasTaked, string briritixCardExchangeCode, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// Returns true only when the message id matches a case below, after the handler has
            /// run; any other id returns false without calling the handler, so a caller can offer
            /// the same bytes to another protocol's Parse.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                // The reader is built over the whole payload and its Id is checked before any
                // field is read.
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    // C# evaluates arguments left to right, so the Read calls in each case consume
                    // the payload in parameter order; reordering them, or reading a type other
                    // than the one written, shifts every later field. Here the reader takes a
                    // PtKeyValueInfo, then three ints, then a string, mirroring the handler's
                    // parameters.
                    case MsgId.LS2C_UseDogRestoreGoodsFail: handler.On_LS2C_UseDogRestoreGoodsFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    // Reads exactly the eight fields C2LS_UseDogRestoreGoods writes, in its order:
                    // three ints, a string, four ints.
                    case MsgId.LS2C_UseDogRestoreGoodsOK: handler.On_LS2C_UseDogRestoreGoodsOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    // Motion level-up and strength replies share one layout: the Fail form is
                    // PtKeyValueInfo, int, short, byte, and the OK form drops the PtKeyValueInfo.
                    case MsgId.LS2C_DogMotionLevelUpFail: handler.On_LS2C_DogMotionLevelUpFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadShort(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_DogMotionLevelUpOK: handler.On_LS2C_DogMotionLevelUpOK(r.ReadInt(), r.ReadShort(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_DogMotionStrengthFail: handler.On_LS2C_DogMotionStrengthFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadShort(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_DogMotionStrengthOK: handler.On_LS2C_DogMotionStrengthOK(r.ReadInt(), r.ReadShort(), r.ReadByte(), sessionID); return true;
                    // Composite values use Read<T>, while scalars use the typed ReadInt, ReadShort
                    // and ReadByte calls.
                    case MsgId.LS2C_GetInviteCodeUsedNumResult: handler.On_LS2C_GetInviteCodeUsedNumResult(r.ReadInt(), r.Read<PtInviteValueList>(), sessionID); return true;
                    case MsgId.LS2C_ClickReceiveInviteAwardFail: handler.On_LS2C_ClickReceiveInviteAwardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_ClickReceiveInviteAwardOK: handler.On_LS2C_ClickReceiveInviteAwardOK(r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetContinuousLoginNumResult: handler.On_LS2C_GetContinuousLoginNumResult(r.ReadInt(), r.Read<PtLoginValueList>(), sessionID); return true;
                    case MsgId.LS2C_GetContinuousLoginAwardFail: handler.On_LS2C_GetContinuousLoginAwardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetContinuousLoginAwardOK: handler.On_LS2C_GetContinuousLoginAwardOK(r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetBriritixCardAwardInfoOK: handler.On_LS2C_GetBriritixCardAwardInfoOK(r.ReadByte(), r.ReadString(), sessionID); return true;
                }
                // Reached for every id not listed above; nothing is read past r.Id.
                return false;
            }
        }
    }
}
