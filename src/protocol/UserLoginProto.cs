// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.UserLoginProto
{
    /// <summary>
    /// Builds the outgoing request messages of the login flow as byte arrays; nothing is sent from
    /// here.
    /// </summary>
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// Each builder starts a ProtoWriter with the message id, appends one field per Write
            /// call in argument order, and returns the bytes from ToArray. The receiving side has
            /// to read the fields in this same order, so the argument order of these methods fixes
            /// the wire layout.
            /// </summary>
            public static byte[] C2AS_UserLoginWithMacCode(string macCode, byte devicetype) { return new ProtoWriter(MsgId.C2AS_UserLoginWithMacCode).Write(macCode).Write(devicetype).ToArray(); }
            /// <summary>
            /// The fields are written as login name, password, email and device type;
            /// AS2C_UserRegAccountFail below echoes the same four back in the same order.
            /// </summary>
            public static byte[] C2AS_UserRegAccount(string loginName, string password, string email, byte devicetype) { return new ProtoWriter(MsgId.C2AS_UserRegAccount).Write(loginName).Write(password).Write(email).Write(devicetype).ToArray(); }
            /// <summary>
            /// The old password is written before the new one; both ChangePass answers echo the
            /// pair in that order.
            /// </summary>
            public static byte[] C2AS_UserChangePass(string oldpw, string newpw) { return new ProtoWriter(MsgId.C2AS_UserChangePass).Write(oldpw).Write(newpw).ToArray(); }
            /// <summary>
            /// The role info is written as one structured value, and LS2C_UserCreateRoleFail
            /// carries the same type back.
            /// </summary>
            public static byte[] C2LS_UserCreateRole(PtUserRoleCreateInfo roleinfo) { return new ProtoWriter(MsgId.C2LS_UserCreateRole).Write(roleinfo).ToArray(); }
            /// <summary>
            /// Only the message id is written, with no payload; the answer,
            /// LS2C_GetCurrSvrTimeResult, carries the time as a string.
            /// </summary>
            public static byte[] C2LS_GetCurrSvrTime() { return new ProtoWriter(MsgId.C2LS_GetCurrSvrTime).ToArray(); }
        }
    }

    /// <summary>
    /// The incoming side: a handler interface and a parser that decodes a message and calls the
    /// matching handler method.
    /// </summary>
    public static class ClientRequest
    {
        /// <summary>
        /// There is one method per incoming message id. Its parameters are the message fields in
        /// wire order, followed by sessionID, which is never read from the message but passed
        /// through unchanged from Parse.
        /// </summary>
        public interface IReceiveRequest
        {
            void On_AS2C_UserRegAccountFail(PtKeyValueInfo errinfo, string loginName, string password, string email, byte devicetype, int sessionID);
            void On_AS2C_UserRegAccountOK(int userid, string loginName, int sessionID);
            void On_AS2C_UserChangePassFail(PtKeyValueInfo errinfo, string oldpassword, string newpassword, int sessionID);
            void On_AS2C_UserChangePassOK(string oldpassword, string newpassword, int sessionID);
            void On_AS2C_UserLoginFail(PtKeyValueInfo errinfo, string loginName, string password, string currMacCode, string platKey, byte loginMode, byte devicetype, int sessionID);
            void On_AS2C_UserLoginOK(PtCntUserInfo userinfo, string svrtime, int sessionID);
            void On_AS2C_UserLoginWithMacCodeFail(PtKeyValueInfo errinfo, string macCode, byte devicetype, int sessionID);
            void On_AS2C_UserLoginWithMacCodeOK(PtCntUserInfo userinfo, string svrtime, int sessionID);
            void On_LS2C_UserEnterGameFail(PtKeyValueInfo errinfo, int sessionID);
            void On_AS2C_UserNeedCreateRole(int sessionID);
            /// <summary>
            /// The enter-game answer arrives as the parts Send1, Send2, Send5, Send6, Send7 and
            /// SendOver. All of them carry the same loadguid as their first field, and the list
            /// parts from Send2 on carry a byte orderid before their list.
            /// </summary>
            void On_LS2C_UserEnterGameOK_Send1(int loadguid, PtCntUserRoleInfo userrole, PtCntUserSelfInfo userself, int sessionID);
            void On_LS2C_UserEnterGameOK_Send2(int loadguid, byte orderid, PtCntUserGoodsList goodsbag, int sessionID);
            void On_LS2C_UserEnterGameOK_Send5(int loadguid, byte orderid, PtCntUserGatherList gatherlist, int sessionID);
            void On_LS2C_UserEnterGameOK_Send6(int loadguid, byte orderid, PtCntUserDogList doglist, int sessionID);
            void On_LS2C_UserEnterGameOK_Send7(int loadguid, byte orderid, PtCntUserAddBuffList addbufflist, int sessionID);
            /// <summary>
            /// This SendOver carries two ints before encryptKey. The create-role SendOver carries
            /// currCash in that place, and the reconnect SendOver has only loadguid and encryptKey.
            /// </summary>
            void On_LS2C_UserEnterGameOK_SendOver(int loadguid, int cashbuygoldtimes, int encryptKey, int sessionID);
            void On_S2C_WillDisconnect(byte reason, string remark, int sessionID);
            /// <summary>
            /// The failure echoes the role-create info that was sent, next to the error.
            /// </summary>
            void On_LS2C_UserCreateRoleFail(PtKeyValueInfo errinfo, PtUserRoleCreateInfo rolecreate, int sessionID);
            void On_LS2C_UserCreateRoleOK_Send1(int loadguid, PtCntUserRoleInfo userrole, PtCntUserSelfInfo userself, int sessionID);
            void On_LS2C_UserCreateRoleOK_Send2(int loadguid, byte orderid, PtCntUserGoodsList goodsbag, int sessionID);
            void On_LS2C_UserCreateRoleOK_SendOver(int loadguid, int currCash, int encryptKey, int sessionID);
            /// <summary>
            /// This message has no payload; the handler gets only the session id.
            /// </summary>
            void On_LS2C_UserHasExpiredGoods(int sessionID);
            void On_LS2C_UserGoodsExpired(PtCntUserGoodsInfo expiredusergoods, int sessionID);
            void On_LS2C_DogEquipExpired(int userdogid, int equipid, string uniqueid, int sessionID);
            void On_LS2C_DogPatternExpired(int userdogid, int patternid, string patternpos, int sessionID);
            void On_LS2C_HouseExpired(int houseid, string houseuniqueid, int sessionID);
            void On_LS2C_RoomSetExpired(short roomid, int furnitureid, string uniqueid, int sessionID);
            void On_LS2C_AddBuffExpired(int buffgoodsid, int targetdogid, int sessionID);
            void On_LS2C_UserRoleLevelUp(byte addlevel, byte currlevel, int currexp, int upgradeexp, int sessionID);
            void On_LS2C_UserDogLevelUp(int userdogid, byte addlevel, byte currlevel, int currexp, int upgradeexp, int sessionID);
            void On_LS2C_HasContinousLoginAward(int continuedays, int awardcash, int awardgold, int awardgem, int awardgoodsid, int sessionID);
            void On_LS2C_VipChanged(byte C_Vip, int sessionID);
            /// <summary>
            /// The reconnect answers mirror the enter-game series part for part, with the same
            /// payload types and loadguid/orderid layout.
            /// </summary>
            void On_LS2C_Reload4ReconnUseXcodeFail(PtKeyValueInfo errinfo, int sessionID);
            void On_LS2C_Reload4ReconnUseXcodeOK_Send1(int loadguid, PtCntUserRoleInfo userrole, PtCntUserSelfInfo userself, int sessionID);
            void On_LS2C_Reload4ReconnUseXcodeOK_Send2(int loadguid, byte orderid, PtCntUserGoodsList goodsbag, int sessionID);
            void On_LS2C_Reload4ReconnUseXcodeOK_Send5(int loadguid, byte orderid, PtCntUserGatherList gatherlist, int sessionID);
            void On_LS2C_Reload4ReconnUseXcodeOK_Send6(int loadguid, byte orderid, PtCntUserDogList doglist, int sessionID);
            void On_LS2C_Reload4ReconnUseXcodeOK_Send7(int loadguid, byte orderid, PtCntUserAddBuffList addbufflist, int sessionID);
            void On_LS2C_Reload4ReconnUseXcodeOK_SendOver(int loadguid, int encryptKey, int sessionID);
            /// <summary>
            /// Both time messages carry the server time as a single string; one answers a request
            /// and the other arrives unasked.
            /// </summary>
            void On_LS2C_GetCurrSvrTimeResult(string currsvrtime, int sessionID);
            void On_LS2C_UpdateCurrSvrTime(string currsvrtime, int sessionID);
        }

        /// <summary>
        /// Decodes one received message into a call on an IReceiveRequest.
        /// </summary>
        public static class ReceiveRequest
        {
            /// <summary>
            /// The reader is built over the whole buffer and its Id picks the case. Each case reads
            /// the fields and calls the handler in one statement. It returns true once a handler
            /// has been called, and false for any id that is not listed here.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    // C# evaluates arguments left to right, so the Read calls consume the fields
                    // in parameter order: errinfo, then the three strings, then the device type.
                    // Reordering the parameters of the interface method would decode the wrong
                    // fields.
                    case MsgId.AS2C_UserRegAccountFail: handler.On_AS2C_UserRegAccountFail(r.Read<PtKeyValueInfo>(), r.ReadString(), r.ReadString(), r.ReadString(), r.ReadByte(), sessionID); return true;
                    case MsgId.AS2C_UserRegAccountOK: handler.On_AS2C_UserRegAccountOK(r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.AS2C_UserChangePassFail: handler.On_AS2C_UserChangePassFail(r.Read<PtKeyValueInfo>(), r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.AS2C_UserChangePassOK: handler.On_AS2C_UserChangePassOK(r.ReadString(), r.ReadString(), sessionID); return true;
                    // Four strings are read, then two bytes; loginMode comes before devicetype on
                    // the wire.
                    case MsgId.AS2C_UserLoginFail: handler.On_AS2C_UserLoginFail(r.Read<PtKeyValueInfo>(), r.ReadString(), r.ReadString(), r.ReadString(), r.ReadString(), r.ReadByte(), r.ReadByte(), sessionID); return true;
                    case MsgId.AS2C_UserLoginOK: handler.On_AS2C_UserLoginOK(r.Read<PtCntUserInfo>(), r.ReadString(), sessionID); return true;
                    case MsgId.AS2C_UserLoginWithMacCodeFail: handler.On_AS2C_UserLoginWithMacCodeFail(r.Read<PtKeyValueInfo>(), r.ReadString(), r.ReadByte(), sessionID); return true;
                    case MsgId.AS2C_UserLoginWithMacCodeOK: handler.On_AS2C_UserLoginWithMacCodeOK(r.Read<PtCntUserInfo>(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UserEnterGameFail: handler.On_LS2C_UserEnterGameFail(r.Read<PtKeyValueInfo>(), sessionID); return true;
                    // No field is read for this id.
                    case MsgId.AS2C_UserNeedCreateRole: handler.On_AS2C_UserNeedCreateRole(sessionID); return true;
                    case MsgId.LS2C_UserEnterGameOK_Send1: handler.On_LS2C_UserEnterGameOK_Send1(r.ReadInt(), r.Read<PtCntUserRoleInfo>(), r.Read<PtCntUserSelfInfo>(), sessionID); return true;
                    case MsgId.LS2C_UserEnterGameOK_Send2: handler.On_LS2C_UserEnterGameOK_Send2(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_UserEnterGameOK_Send5: handler.On_LS2C_UserEnterGameOK_Send5(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserGatherList>(), sessionID); return true;
                    case MsgId.LS2C_UserEnterGameOK_Send6: handler.On_LS2C_UserEnterGameOK_Send6(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserDogList>(), sessionID); return true;
                    case MsgId.LS2C_UserEnterGameOK_Send7: handler.On_LS2C_UserEnterGameOK_Send7(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserAddBuffList>(), sessionID); return true;
                    // All three ints are read positionally: loadguid, cashbuygoldtimes, then
                    // encryptKey.
                    case MsgId.LS2C_UserEnterGameOK_SendOver: handler.On_LS2C_UserEnterGameOK_SendOver(r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.S2C_WillDisconnect: handler.On_S2C_WillDisconnect(r.ReadByte(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UserCreateRoleFail: handler.On_LS2C_UserCreateRoleFail(r.Read<PtKeyValueInfo>(), r.Read<PtUserRoleCreateInfo>(), sessionID); return true;
                    case MsgId.LS2C_UserCreateRoleOK_Send1: handler.On_LS2C_UserCreateRoleOK_Send1(r.ReadInt(), r.Read<PtCntUserRoleInfo>(), r.Read<PtCntUserSelfInfo>(), sessionID); return true;
                    case MsgId.LS2C_UserCreateRoleOK_Send2: handler.On_LS2C_UserCreateRoleOK_Send2(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_UserCreateRoleOK_SendOver: handler.On_LS2C_UserCreateRoleOK_SendOver(r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UserHasExpiredGoods: handler.On_LS2C_UserHasExpiredGoods(sessionID); return true;
                    case MsgId.LS2C_UserGoodsExpired: handler.On_LS2C_UserGoodsExpired(r.Read<PtCntUserGoodsInfo>(), sessionID); return true;
                    case MsgId.LS2C_DogEquipExpired: handler.On_LS2C_DogEquipExpired(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_DogPatternExpired: handler.On_LS2C_DogPatternExpired(r.ReadInt(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_HouseExpired: handler.On_LS2C_HouseExpired(r.ReadInt(), r.ReadString(), sessionID); return true;
                    // The room id is read as a short, the only short field in this parser. Reading
                    // it as an int would shift every following field.
                    case MsgId.LS2C_RoomSetExpired: handler.On_LS2C_RoomSetExpired(r.ReadShort(), r.ReadInt(), r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_AddBuffExpired: handler.On_LS2C_AddBuffExpired(r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_UserRoleLevelUp: handler.On_LS2C_UserRoleLevelUp(r.ReadByte(), r.ReadByte(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    // Unlike role level-up, the dog id int comes first, then the two level bytes,
                    // then the two ints.
                    case MsgId.LS2C_UserDogLevelUp: handler.On_LS2C_UserDogLevelUp(r.ReadInt(), r.ReadByte(), r.ReadByte(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_HasContinousLoginAward: handler.On_LS2C_HasContinousLoginAward(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_VipChanged: handler.On_LS2C_VipChanged(r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_Reload4ReconnUseXcodeFail: handler.On_LS2C_Reload4ReconnUseXcodeFail(r.Read<PtKeyValueInfo>(), sessionID); return true;
                    case MsgId.LS2C_Reload4ReconnUseXcodeOK_Send1: handler.On_LS2C_Reload4ReconnUseXcodeOK_Send1(r.ReadInt(), r.Read<PtCntUserRoleInfo>(), r.Read<PtCntUserSelfInfo>(), sessionID); return true;
                    case MsgId.LS2C_Reload4ReconnUseXcodeOK_Send2: handler.On_LS2C_Reload4ReconnUseXcodeOK_Send2(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserGoodsList>(), sessionID); return true;
                    case MsgId.LS2C_Reload4ReconnUseXcodeOK_Send5: handler.On_LS2C_Reload4ReconnUseXcodeOK_Send5(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserGatherList>(), sessionID); return true;
                    case MsgId.LS2C_Reload4ReconnUseXcodeOK_Send6: handler.On_LS2C_Reload4ReconnUseXcodeOK_Send6(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserDogList>(), sessionID); return true;
                    case MsgId.LS2C_Reload4ReconnUseXcodeOK_Send7: handler.On_LS2C_Reload4ReconnUseXcodeOK_Send7(r.ReadInt(), r.ReadByte(), r.Read<PtCntUserAddBuffList>(), sessionID); return true;
                    // Only two ints are read here, not three as in the enter-game and create-role
                    // SendOver cases.
                    case MsgId.LS2C_Reload4ReconnUseXcodeOK_SendOver: handler.On_LS2C_Reload4ReconnUseXcodeOK_SendOver(r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_GetCurrSvrTimeResult: handler.On_LS2C_GetCurrSvrTimeResult(r.ReadString(), sessionID); return true;
                    case MsgId.LS2C_UpdateCurrSvrTime: handler.On_LS2C_UpdateCurrSvrTime(r.ReadString(), sessionID); return true;
                }
                // When no case matches, the handler is never called.
                return false;
            }
        }
    }
}
