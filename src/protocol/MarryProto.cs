// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.MarryProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// The receiver reads fields by position, so the Write order here (own dog id, then
            /// target user id, then target dog id) is the layout on the wire. Swapping two int
            /// arguments still compiles but sends the ids in the wrong slots.
            /// </summary>
            public static byte[] C2LS_DogMakeProposal(int myuserdogid, int targetuserid, int targetuserdogid) { return new ProtoWriter(MsgId.C2LS_DogMakeProposal).Write(myuserdogid).Write(targetuserid).Write(targetuserdogid).ToArray(); }
            /// <summary>
            /// auditresult is a byte, so it goes through the byte overload of Write after the three
            /// int ids.
            /// </summary>
            public static byte[] C2LS_AuditMakeProposal(int myuserdogid, int applyuserid, int applyuserdogid, byte auditresult) { return new ProtoWriter(MsgId.C2LS_AuditMakeProposal).Write(myuserdogid).Write(applyuserid).Write(applyuserdogid).Write(auditresult).ToArray(); }
            /// <summary>
            /// canusecash is a byte, not a bool, so it takes the byte overload of Write.
            /// philtregoodsid sits between the target dog id and that flag.
            /// </summary>
            public static byte[] C2LS_DogCopulation(int myuserdogid, int targetuserid, int targetuserdogid, int philtregoodsid, byte canusecash) { return new ProtoWriter(MsgId.C2LS_DogCopulation).Write(myuserdogid).Write(targetuserid).Write(targetuserdogid).Write(philtregoodsid).Write(canusecash).ToArray(); }
            public static byte[] C2LS_DogBreakMarriage(int myuserdogid, int targetuserid, int targetuserdogid) { return new ProtoWriter(MsgId.C2LS_DogBreakMarriage).Write(myuserdogid).Write(targetuserid).Write(targetuserdogid).ToArray(); }
            public static byte[] C2LS_DogMedicineAbortion(int myuserdogid, int targetuserid, int targetuserdogid, int medicinegoodsid) { return new ProtoWriter(MsgId.C2LS_DogMedicineAbortion).Write(myuserdogid).Write(targetuserid).Write(targetuserdogid).Write(medicinegoodsid).ToArray(); }
            /// <summary>
            /// There is no payload: the message is only the id that the ProtoWriter is started
            /// with.
            /// </summary>
            public static byte[] C2MS_GetBabyDog() { return new ProtoWriter(MsgId.C2MS_GetBabyDog).ToArray(); }
            /// <summary>
            /// babyDogID is a long, so it takes the long overload of Write, unlike the int dog ids
            /// of the lair requests above.
            /// </summary>
            public static byte[] C2MS_TakeInBabyDog(long babyDogID) { return new ProtoWriter(MsgId.C2MS_TakeInBabyDog).Write(babyDogID).ToArray(); }
            /// <summary>
            /// The exchange code string is written first, then the byte flag.
            /// </summary>
            public static byte[] C2MS_ExchangeBabyDog(string exchangeCode, byte canUseBriritixCard) { return new ProtoWriter(MsgId.C2MS_ExchangeBabyDog).Write(exchangeCode).Write(canUseBriritixCard).ToArray(); }
            public static byte[] C2LS_GetMateInfo(int myuserdogid) { return new ProtoWriter(MsgId.C2LS_GetMateInfo).Write(myuserdogid).ToArray(); }
            public static byte[] C2LS_GetOthersDogInfo(int targetuserid, int targetuserdogid, string forwhat) { return new ProtoWriter(MsgId.C2LS_GetOthersDogInfo).Write(targetuserid).Write(targetuserdogid).Write(forwhat).ToArray(); }
            public static byte[] C2MS_TakeInDogSoul(long babyDogID) { return new ProtoWriter(MsgId.C2MS_TakeInDogSoul).Write(babyDogID).ToArray(); }
            public static byte[] C2MS_ExchangeDogSoul(string exchangeCode) { return new ProtoWriter(MsgId.C2MS_ExchangeDogSoul).Write(exchangeCode).ToArray(); }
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
            /// Returns false for every data array and session id without calling handler.
            /// IReceiveRequest declares no members, so there is nothing on it to call.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                return false;
            }
        }
    }
}
