// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.FriendProto
{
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
