// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.StreetProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// startHouseNo goes out as an int and runway as a single byte.
            /// </summary>
            public static byte[] C2MS_GetStreetLodgerList(int startHouseNo, byte runway) { return new ProtoWriter(MsgId.C2MS_GetStreetLodgerList).Write(startHouseNo).Write(runway).ToArray(); }
            public static byte[] C2MS_GetSomeStreetDog(byte neednum) { return new ProtoWriter(MsgId.C2MS_GetSomeStreetDog).Write(neednum).ToArray(); }
            /// <summary>
            /// The start and end house numbers are written as two ints, start first. Nothing here
            /// checks that start is not above end.
            /// </summary>
            public static byte[] C2LS_RefreshStreetEvent(int startHouseNo, int endHouseNo) { return new ProtoWriter(MsgId.C2LS_RefreshStreetEvent).Write(startHouseNo).Write(endHouseNo).ToArray(); }
            /// <summary>
            /// canUseCash is a single byte written last, after three ints. C2MS_LbsAddrExplore
            /// below also puts its canUseCash byte last.
            /// </summary>
            public static byte[] C2LS_TriggerStreetEvent(int userdogid, int houseno, int eventid, byte canUseCash) { return new ProtoWriter(MsgId.C2LS_TriggerStreetEvent).Write(userdogid).Write(houseno).Write(eventid).Write(canUseCash).ToArray(); }
            public static byte[] C2LS_AskStreetFight(int dstUserID) { return new ProtoWriter(MsgId.C2LS_AskStreetFight).Write(dstUserID).ToArray(); }
            public static byte[] C2LS_LuckyDraw(int groupID) { return new ProtoWriter(MsgId.C2LS_LuckyDraw).Write(groupID).ToArray(); }
            /// <summary>
            /// C2MS_GetLbsAddrExploredNumList and C2LS_GetLeftLbsAddrExploreTimes carry no fields,
            /// only the message id.
            /// </summary>
            public static byte[] C2MS_GetLbsAddrExploredNumList() { return new ProtoWriter(MsgId.C2MS_GetLbsAddrExploredNumList).ToArray(); }
            public static byte[] C2MS_LbsAddrExplore(int lbsAddrID, int userdogid, byte canUseCash) { return new ProtoWriter(MsgId.C2MS_LbsAddrExplore).Write(lbsAddrID).Write(userdogid).Write(canUseCash).ToArray(); }
            public static byte[] C2LS_GetLeftLbsAddrExploreTimes() { return new ProtoWriter(MsgId.C2LS_GetLeftLbsAddrExploreTimes).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        /// <summary>
        /// The interface declares no callbacks, so any class can implement it without adding
        /// members.
        /// </summary>
        public interface IReceiveRequest
        {
        }

        public static class ReceiveRequest
        {
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                // This always returns false without building a reader, reading data or calling the
                // handler. Every payload given to it is reported as not handled.
                return false;
            }
        }
    }
}
