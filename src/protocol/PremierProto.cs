// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.PremierProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            public static byte[] C2LS_AskRob(int dstUserID) { return new ProtoWriter(MsgId.C2LS_AskRob).Write(dstUserID).ToArray(); }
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
                return false;
            }
        }
    }
}
