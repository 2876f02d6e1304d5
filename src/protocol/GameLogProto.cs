// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.GameLogProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// The enum is cast to int before writing and Parse casts the int back, so any
            /// EnumGameLogType value, declared member or not, makes the round trip unchanged.
            /// </summary>
            public static byte[] C2BS_GetMyGameLogList(EnumGameLogType logtype, byte pageno) { return new ProtoWriter(MsgId.C2BS_GetMyGameLogList).Write((int)logtype).Write(pageno).ToArray(); }
            /// <summary>
            /// Carries no fields beyond the MsgId.
            /// </summary>
            public static byte[] C2BS_GetMyMakeProposalGameLog() { return new ProtoWriter(MsgId.C2BS_GetMyMakeProposalGameLog).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
            void On_BS2C_GetMyGameLogListOK(EnumGameLogType logtype, byte pageno, PtCntUserGameLogList gameloglist, int sessionID);
        }

        public static class ReceiveRequest
        {
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    // Reads int, byte, then PtCntUserGameLogList in the handler's parameter order;
                    // the first two are the same types the request writes for logtype and pageno.
                    case MsgId.BS2C_GetMyGameLogListOK: handler.On_BS2C_GetMyGameLogListOK((EnumGameLogType)r.ReadInt(), r.ReadByte(), r.Read<PtCntUserGameLogList>(), sessionID); return true;
                }
                // Any other id returns false without calling the handler.
                return false;
            }
        }
    }
}
