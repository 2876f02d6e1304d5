// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.MailProto
{
    public static class ClientCallback
    {
        /// <summary>
        /// These mail builders keep no state; each starts a ProtoWriter with its own MsgId and
        /// writes its arguments in parameter order before ToArray.
        /// </summary>
        public static class SendCallback
        {
            /// <summary>
            /// The page number travels as a single byte, so only pages 0 to 255 can be requested.
            /// </summary>
            public static byte[] C2BS_GetMyMailList(byte pageno) { return new ProtoWriter(MsgId.C2BS_GetMyMailList).Write(pageno).ToArray(); }
            public static byte[] C2BS_DelMail(long mailid) { return new ProtoWriter(MsgId.C2BS_DelMail).Write(mailid).ToArray(); }
            public static byte[] C2BS_ReadMail(long mailid) { return new ProtoWriter(MsgId.C2BS_ReadMail).Write(mailid).ToArray(); }
            /// <summary>
            /// Writes targetuserid, title, context and attachsendlist in that order. The attachment
            /// list goes through the writer's overload for PtCntMailAttachSendList.
            /// </summary>
            public static byte[] C2BS_SendMail(int targetuserid, string title, string context, PtCntMailAttachSendList attachsendlist) { return new ProtoWriter(MsgId.C2BS_SendMail).Write(targetuserid).Write(title).Write(context).Write(attachsendlist).ToArray(); }
            public static byte[] C2BS_RecvMailAttach(long mailid, byte attachid) { return new ProtoWriter(MsgId.C2BS_RecvMailAttach).Write(mailid).Write(attachid).ToArray(); }
            public static byte[] C2BS_RecvMailAllAttach(long mailid) { return new ProtoWriter(MsgId.C2BS_RecvMailAllAttach).Write(mailid).ToArray(); }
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
            /// Reads nothing from data and returns false, so no mail message counts as handled
            /// here.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                return false;
            }
        }
    }
}
