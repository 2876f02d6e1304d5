// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.QzoneProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// Every request in this class starts with callfor and then openkey as strings, in that
            /// order. The Multi and IsFriend variants append one more string after them.
            /// </summary>
            public static byte[] C2BS_QzoneCheckLogin(string callfor, string openkey) { return new ProtoWriter(MsgId.C2BS_QzoneCheckLogin).Write(callfor).Write(openkey).ToArray(); }
            public static byte[] C2BS_QzoneGetInfo(string callfor, string openkey) { return new ProtoWriter(MsgId.C2BS_QzoneGetInfo).Write(callfor).Write(openkey).ToArray(); }
            /// <summary>
            /// fopenids travels as one string, written exactly as the caller built it. This method
            /// does no splitting or joining.
            /// </summary>
            public static byte[] C2BS_QzoneGetMultiInfo(string callfor, string openkey, string fopenids) { return new ProtoWriter(MsgId.C2BS_QzoneGetMultiInfo).Write(callfor).Write(openkey).Write(fopenids).ToArray(); }
            public static byte[] C2BS_QzoneGetAppFriends(string callfor, string openkey) { return new ProtoWriter(MsgId.C2BS_QzoneGetAppFriends).Write(callfor).Write(openkey).ToArray(); }
            public static byte[] C2BS_QzoneCheckIsFriend(string callfor, string openkey, string fopenid) { return new ProtoWriter(MsgId.C2BS_QzoneCheckIsFriend).Write(callfor).Write(openkey).Write(fopenid).ToArray(); }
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
            /// Returns false for any input and never calls handler, whose interface declares no
            /// members.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                return false;
            }
        }
    }
}
