// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.AdProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// The seven strings are written in parameter order after the MsgId; swapping two
            /// arguments still compiles and swaps them on the wire.
            /// </summary>
            public static byte[] C2ADS_GetAdList(string adProvider, string model, string net, string mac, string udid, string openudid, string idfa) { return new ProtoWriter(MsgId.C2ADS_GetAdList).Write(adProvider).Write(model).Write(net).Write(mac).Write(udid).Write(openudid).Write(idfa).ToArray(); }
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
                // No incoming message is decoded here, so every payload yields false.
                return false;
            }
        }
    }
}
