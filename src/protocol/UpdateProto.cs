// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.UpdateProto
{
    /// <summary>
    /// Only a receive side exists for this set. Messages are read and handed to the handler, and
    /// this namespace builds no outgoing messages.
    /// </summary>
    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
            void On_LS2C_UpdateUserInfo2C(PtCntUserInfo userinfo, int sessionID);
            void On_LS2C_UpdateUserCash2C(int cash, int sessionID);
            /// <summary>
            /// Role updates carry two different structures, PtCntUserRoleInfo first and
            /// PtCntUserSelfInfo second.
            /// </summary>
            void On_LS2C_UpdateUserRole2C(PtCntUserRoleInfo userrole, PtCntUserSelfInfo userself, int sessionID);
            /// <summary>
            /// gold, gem and goldBag are ints, followed by takeGoldBagTime as a string.
            /// </summary>
            void On_LS2C_UpdateUserMoney2C(int gold, int gem, int goldBag, string takeGoldBagTime, int sessionID);
            void On_LS2C_UpdateUserPremierCup2C(int premierCup, int sessionID);
            void On_LS2C_UpdateUserDog2C(PtCntUserDogInfo userdog, int sessionID);
            /// <summary>
            /// bones is a short, unlike the int amounts elsewhere in this set, so its reader call
            /// must stay ReadShort.
            /// </summary>
            void On_LS2C_UpdateUserDog4RoleLevelUp2C(int userdogid, short bones, int sessionID);
            void On_LS2C_UpdateUserDogEquip2C(int userdogid, PtCntUserDogEquipInfo userdogequip, int sessionID);
            void On_LS2C_UpdateUserDogPattern2C(int userdogid, PtCntUserDogPatternInfo userdogpattern, int sessionID);
            void On_LS2C_UpdateUserDogMotion2C(int userdogid, PtCntUserDogMotionInfo userdogmotion, int sessionID);
            void On_LS2C_UpdateUserGoods2C(PtCntUserGoodsInfo usergoods, int sessionID);
            /// <summary>
            /// Both goods callbacks take two values of the same type, PtCntUserGoodsInfo, so the
            /// compiler cannot catch a swap. Their meaning rests only on order: received then
            /// merged here, consumed then left below.
            /// </summary>
            void On_LS2C_ReceiveUserGoods2C(PtCntUserGoodsInfo receivedusergoods, PtCntUserGoodsInfo mergedusergoods, int sessionID);
            void On_LS2C_ConsumeUserGoods2C(PtCntUserGoodsInfo consumedusergoods, PtCntUserGoodsInfo leftedusergoods, int sessionID);
            void On_LS2C_UpdateUserRoom2C(PtCntUserRoomInfo userroom, int sessionID);
            void On_LS2C_UpdateUserRoomSet2C(short roomid, PtCntUserRoomSetInfo userroomset, int sessionID);
            void On_LS2C_UpdateUserGather2C(PtCntUserGatherInfo usergather, int sessionID);
            /// <summary>
            /// chargeCash is an int read before the PtCntUserGoodsList of presented goods.
            /// </summary>
            void On_LS2C_HasNewerTimedRechargePresentGoods(int chargeCash, PtCntUserGoodsList presentGoodsList, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// Each case reads fields left to right in parameter order, and sessionID is passed
            /// through untouched. Several cases read an int or short before a structure, so that
            /// prefix must be read first.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    case MsgId.LS2C_UpdateUserInfo2C: handler.On_LS2C_UpdateUserInfo2C(r.Read<PtCntUserInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserCash2C: handler.On_LS2C_UpdateUserCash2C(r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserRole2C: handler.On_LS2C_UpdateUserRole2C(r.Read<PtCntUserRoleInfo>(), r.Read<PtCntUserSelfInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserMoney2C: handler.On_LS2C_UpdateUserMoney2C(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserPremierCup2C: handler.On_LS2C_UpdateUserPremierCup2C(r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserDog2C: handler.On_LS2C_UpdateUserDog2C(r.Read<PtCntUserDogInfo>(), sessionID); return true;
                    // Reads an int userdogid and then a two-byte short, matching the callback's
                    // short bones.
                    case MsgId.LS2C_UpdateUserDog4RoleLevelUp2C: handler.On_LS2C_UpdateUserDog4RoleLevelUp2C(r.ReadInt(), r.ReadShort(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserDogEquip2C: handler.On_LS2C_UpdateUserDogEquip2C(r.ReadInt(), r.Read<PtCntUserDogEquipInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserDogPattern2C: handler.On_LS2C_UpdateUserDogPattern2C(r.ReadInt(), r.Read<PtCntUserDogPatternInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserDogMotion2C: handler.On_LS2C_UpdateUserDogMotion2C(r.ReadInt(), r.Read<PtCntUserDogMotionInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserGoods2C: handler.On_LS2C_UpdateUserGoods2C(r.Read<PtCntUserGoodsInfo>(), sessionID); return true;
                    // The first Read fills receivedusergoods and the second fills mergedusergoods,
                    // because C# evaluates arguments left to right. The consume case below works
                    // the same way for consumed and left goods.
                    case MsgId.LS2C_ReceiveUserGoods2C: handler.On_LS2C_ReceiveUserGoods2C(r.Read<PtCntUserGoodsInfo>(), r.Read<PtCntUserGoodsInfo>(), sessionID); return true;
                    case MsgId.LS2C_ConsumeUserGoods2C: handler.On_LS2C_ConsumeUserGoods2C(r.Read<PtCntUserGoodsInfo>(), r.Read<PtCntUserGoodsInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserRoom2C: handler.On_LS2C_UpdateUserRoom2C(r.Read<PtCntUserRoomInfo>(), sessionID); return true;
                    // roomid is read as a short before the room set structure.
                    case MsgId.LS2C_UpdateUserRoomSet2C: handler.On_LS2C_UpdateUserRoomSet2C(r.ReadShort(), r.Read<PtCntUserRoomSetInfo>(), sessionID); return true;
                    case MsgId.LS2C_UpdateUserGather2C: handler.On_LS2C_UpdateUserGather2C(r.Read<PtCntUserGatherInfo>(), sessionID); return true;
                    case MsgId.LS2C_HasNewerTimedRechargePresentGoods: handler.On_LS2C_HasNewerTimedRechargePresentGoods(r.ReadInt(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                }
                // False means the id matched none of the update messages, and the handler was not
                // called.
                return false;
            }
        }
    }
}
