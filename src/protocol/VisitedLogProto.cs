// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.VisitedLogProto
{
    /// <summary>
    /// The incoming side of the visit log messages: one handler interface and a parser, in the same
    /// layout as the login protocol.
    /// </summary>
    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
            /// <summary>
            /// pageno is read before totalpage, both as bytes, and the page's list follows them.
            /// </summary>
            void On_BS2C_GetMyVisitedLogListOK(byte pageno, byte totalpage, PtCntUserVisitedLogList visitedloglist, int sessionID);
            void On_BS2C_GetMyVisitedLogListFail(PtKeyValueInfo errinfo, byte pageno, int sessionID);
            void On_BS2C_HasAddOneVisitedLog(PtCntUserVisitedLogInfo visitedlog, int followuserdogid, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// The switch picks the case by the reader's Id, and the fields are read left to right
            /// in parameter order. It returns true after the handler call.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    case MsgId.BS2C_GetMyVisitedLogListOK: handler.On_BS2C_GetMyVisitedLogListOK(r.ReadByte(), r.ReadByte(), r.Read<PtCntUserVisitedLogList>(), sessionID); return true;
                    case MsgId.BS2C_GetMyVisitedLogListFail: handler.On_BS2C_GetMyVisitedLogListFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.BS2C_HasAddOneVisitedLog: handler.On_BS2C_HasAddOneVisitedLog(r.Read<PtCntUserVisitedLogInfo>(), r.ReadInt(), sessionID); return true;
                }
                // Any id other than these three returns false without calling the handler.
                return false;
            }
        }
    }
}
