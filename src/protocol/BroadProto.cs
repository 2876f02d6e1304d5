// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.BroadProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// channel and pageno are bytes and userid an int, written in that order; callers
            /// holding int values need explicit casts for the byte parameters.
            /// </summary>
            public static byte[] C2RS_GetUserBroadList(byte channel, int userid, byte pageno) { return new ProtoWriter(MsgId.C2RS_GetUserBroadList).Write(channel).Write(userid).Write(pageno).ToArray(); }
            public static byte[] C2RS_SendUserBroad(byte channel, string broadContext) { return new ProtoWriter(MsgId.C2RS_SendUserBroad).Write(channel).Write(broadContext).ToArray(); }
            /// <summary>
            /// broadid is a long, so the long overload of Write encodes it, and the comment text
            /// follows as a string.
            /// </summary>
            public static byte[] C2RS_CommentUserBroad(long broadid, string commentContext) { return new ProtoWriter(MsgId.C2RS_CommentUserBroad).Write(broadid).Write(commentContext).ToArray(); }
            public static byte[] C2RS_GetUserBroadComment(long broadid, byte pageno) { return new ProtoWriter(MsgId.C2RS_GetUserBroadComment).Write(broadid).Write(pageno).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
        }

        public static class ReceiveRequest
        {
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                // No incoming message is decoded for this protocol, so Parse returns false and
                // never uses handler or data.
                return false;
            }
        }
    }
}
