// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.InteractionProto
{
    /// <summary>
    /// Each protocol module pairs a static ClientCallback, which builds outgoing request bytes,
    /// with a ClientRequest, which decodes incoming messages for a handler.
    /// </summary>
    public static class ClientCallback
    {
        /// <summary>
        /// Each builder returns a complete message: a ProtoWriter tagged with the matching MsgId,
        /// one Write per argument in parameter order, then ToArray.
        /// </summary>
        public static class SendCallback
        {
            public static byte[] C2LS_GoHome() { return new ProtoWriter(MsgId.C2LS_GoHome).ToArray(); }
            public static byte[] C2LS_GoPark(int followuserdogid) { return new ProtoWriter(MsgId.C2LS_GoPark).Write(followuserdogid).ToArray(); }
            public static byte[] C2LS_WalkDog(int followuserdogid) { return new ProtoWriter(MsgId.C2LS_WalkDog).Write(followuserdogid).ToArray(); }
            public static byte[] C2LS_EndVisitFriend() { return new ProtoWriter(MsgId.C2LS_EndVisitFriend).ToArray(); }
            /// <summary>
            /// The field order is fixed as followuserdogid, visiteduserid, isreturnvisit as one
            /// byte, then forcommentid as a short, so the receiving side must read the same widths
            /// in this order.
            /// </summary>
            public static byte[] C2LS_VisitFriend(int followuserdogid, int visiteduserid, byte isreturnvisit, short forcommentid) { return new ProtoWriter(MsgId.C2LS_VisitFriend).Write(followuserdogid).Write(visiteduserid).Write(isreturnvisit).Write(forcommentid).ToArray(); }
            public static byte[] C2LS_RequestSomeUserData(string requestfor, PtIntList targetuserlist) { return new ProtoWriter(MsgId.C2LS_RequestSomeUserData).Write(requestfor).Write(targetuserlist).ToArray(); }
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
            /// Leaves data unread and returns false, so this module reports every message as
            /// unhandled.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                return false;
            }
        }
    }
}
