// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.SearchProto
{
    public static class ClientCallback
    {
        /// <summary>
        /// Each method returns one complete encoded request. The writer is created with the message
        /// id, then the arguments are appended in parameter order, so the byte layout follows the
        /// order of the Write calls.
        /// </summary>
        public static class SendCallback
        {
            /// <summary>
            /// The fields go out as one int, then five single bytes, then the match string.
            /// Reordering the Write calls or widening a byte parameter changes the layout without
            /// any compile error.
            /// </summary>
            public static byte[] C2RS_SearchPlayer(int referuserid, byte searchupordown, byte gender, byte minlevel, byte maxlevel, byte onlineonly, string match) { return new ProtoWriter(MsgId.C2RS_SearchPlayer).Write(referuserid).Write(searchupordown).Write(gender).Write(minlevel).Write(maxlevel).Write(onlineonly).Write(match).ToArray(); }
            public static byte[] C2RS_GetOnlinePlayerList(int referuserid, byte getupordown) { return new ProtoWriter(MsgId.C2RS_GetOnlinePlayerList).Write(referuserid).Write(getupordown).ToArray(); }
            /// <summary>
            /// This has the same layout as C2RS_GetOnlinePlayerList, an int and then a byte. Only
            /// the message id tells the two requests apart.
            /// </summary>
            public static byte[] C2RS_GetOnlineNonfriendsList(int referuserid, byte getupordown) { return new ProtoWriter(MsgId.C2RS_GetOnlineNonfriendsList).Write(referuserid).Write(getupordown).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
            void On_RS2C_SearchPlayerOK(PtSearchedUserList searcheduserlist, byte cansearchup, byte cansearchdown, int sessionID);
            void On_RS2C_SearchPlayerFail(PtKeyValueInfo errinfo, int sessionID);
            void On_RS2C_GetOnlinePlayerListOK(PtOnlineUserList onlineuserlist, byte cangetup, byte cangetdown, int sessionID);
            void On_RS2C_GetOnlineNonfriendsListOK(PtOnlineUserList onlineuserlist, byte cangetup, byte cangetdown, int sessionID);
            void On_RS2C_LbsSearchFail(PtKeyValueInfo errinfo, int mapScale, double lbsX, double lbsY, int radius, int sessionID);
            void On_RS2C_LbsSearchOK(int mapScale, double lbsX, double lbsY, int radius, PtSearchedUserList searcheduserlist, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// The reader is built from the whole payload and gives the message id before any field
            /// is read. C# evaluates arguments left to right, so each handler call reads fields in
            /// the order its parameters are listed. sessionID never comes from the payload and is
            /// passed through unchanged.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    case MsgId.RS2C_SearchPlayerOK: handler.On_RS2C_SearchPlayerOK(r.Read<PtSearchedUserList>(), r.ReadByte(), r.ReadByte(), sessionID); return true;
                    case MsgId.RS2C_SearchPlayerFail: handler.On_RS2C_SearchPlayerFail(r.Read<PtKeyValueInfo>(), sessionID); return true;
                    // The player-list and nonfriends replies read the same shape: a
                    // PtOnlineUserList, then two single bytes.
                    case MsgId.RS2C_GetOnlinePlayerListOK: handler.On_RS2C_GetOnlinePlayerListOK(r.Read<PtOnlineUserList>(), r.ReadByte(), r.ReadByte(), sessionID); return true;
                    case MsgId.RS2C_GetOnlineNonfriendsListOK: handler.On_RS2C_GetOnlineNonfriendsListOK(r.Read<PtOnlineUserList>(), r.ReadByte(), r.ReadByte(), sessionID); return true;
                    // The failure reply reads errinfo first and then four location fields. The
                    // success reply below reads the location fields first and the user list last,
                    // so the two cases cannot share one reading order.
                    case MsgId.RS2C_LbsSearchFail: handler.On_RS2C_LbsSearchFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadDouble(), r.ReadDouble(), r.ReadInt(), sessionID); return true;
                    case MsgId.RS2C_LbsSearchOK: handler.On_RS2C_LbsSearchOK(r.ReadInt(), r.ReadDouble(), r.ReadDouble(), r.ReadInt(), r.Read<PtSearchedUserList>(), sessionID); return true;
                }
                // A false result means the id matched no case here, and the handler was not
                // called.
                return false;
            }
        }
    }
}
