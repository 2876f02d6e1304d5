// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.RankProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// gameID is a short and gameMode a byte, so each takes its own Write overload. pageno
            /// follows as an int.
            /// </summary>
            public static byte[] C2RS_GetGameRank(short gameID, byte gameMode, int pageno) { return new ProtoWriter(MsgId.C2RS_GetGameRank).Write(gameID).Write(gameMode).Write(pageno).ToArray(); }
            /// <summary>
            /// The enum is cast to int before writing, so its numeric value is what is sent.
            /// EnumUserRankType declares no members, so any value other than 0 has to be produced
            /// by casting an integer.
            /// </summary>
            public static byte[] C2RS_GetUserRank(EnumUserRankType ranktype, int pageno) { return new ProtoWriter(MsgId.C2RS_GetUserRank).Write((int)ranktype).Write(pageno).ToArray(); }
            public static byte[] C2RS_GetMyUserRankNo(EnumUserRankType ranktype) { return new ProtoWriter(MsgId.C2RS_GetMyUserRankNo).Write((int)ranktype).ToArray(); }
            public static byte[] C2RS_GetMyGameRankNo(short gameID, byte gameMode) { return new ProtoWriter(MsgId.C2RS_GetMyGameRankNo).Write(gameID).Write(gameMode).ToArray(); }
            /// <summary>
            /// The street-fight ranktype is a plain byte, not EnumUserRankType. It is therefore
            /// written with the byte overload instead of as an int.
            /// </summary>
            public static byte[] C2RS_GetStreetFightRank(byte ranktype, int pageno) { return new ProtoWriter(MsgId.C2RS_GetStreetFightRank).Write(ranktype).Write(pageno).ToArray(); }
            public static byte[] C2RS_GetMyStreetFightRankNo(byte ranktype) { return new ProtoWriter(MsgId.C2RS_GetMyStreetFightRankNo).Write(ranktype).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// Returns false for any input without reading data.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                return false;
            }
        }
    }
}
