// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.GatherProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// Three ints then canUseCash as a byte; regionID and captureToolID are both int, so
            /// swapping them at the call site compiles but swaps their wire positions.
            /// </summary>
            public static byte[] C2LS_CollectSmallAnimalInPark(int userdogid, int regionID, int captureToolID, byte canUseCash) { return new ProtoWriter(MsgId.C2LS_CollectSmallAnimalInPark).Write(userdogid).Write(regionID).Write(captureToolID).Write(canUseCash).ToArray(); }
            /// <summary>
            /// Carries no fields; only the MsgId goes out.
            /// </summary>
            public static byte[] C2LS_GetSmallAnimalAppearInHome() { return new ProtoWriter(MsgId.C2LS_GetSmallAnimalAppearInHome).ToArray(); }
            public static byte[] C2LS_CaptureSmallAnimalInHome(int userdogid, int gatherItemID) { return new ProtoWriter(MsgId.C2LS_CaptureSmallAnimalInHome).Write(userdogid).Write(gatherItemID).ToArray(); }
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
                // No reply types are decoded here; Parse returns false for every payload.
                return false;
            }
        }
    }
}
