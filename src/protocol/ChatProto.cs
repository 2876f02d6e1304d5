// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.ChatProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            public static byte[] C2RS_WorldChat(string chatmsg) { return new ProtoWriter(MsgId.C2RS_WorldChat).Write(chatmsg).ToArray(); }
            /// <summary>
            /// The target is an int id here or a role name string on the next line; both put the
            /// target first and the message text second.
            /// </summary>
            public static byte[] C2RS_PrivateChat(int tagit_id, string chatmsg) { return new ProtoWriter(MsgId.C2RS_PrivateChat).Write(tagit_id).Write(chatmsg).ToArray(); }
            public static byte[] C2RS_PrivateChatByRoleName(string tagit_name, string chatmsg) { return new ProtoWriter(MsgId.C2RS_PrivateChatByRoleName).Write(tagit_name).Write(chatmsg).ToArray(); }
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
                // With no cases to match, every payload yields false and the handler is never
                // called.
                return false;
            }
        }
    }
}
