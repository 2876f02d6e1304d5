// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.PhotoProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// size follows the two byte fields, phototype then photoindex, and goes out as an int.
            /// </summary>
            public static byte[] C2LS_ApplyUploadPhoto(byte phototype, byte photoindex, int size) { return new ProtoWriter(MsgId.C2LS_ApplyUploadPhoto).Write(phototype).Write(photoindex).Write(size).ToArray(); }
            /// <summary>
            /// Each call carries one chunk after the verficode string. offset and islast are bytes,
            /// so offset can only take the values 0 to 255.
            /// </summary>
            public static byte[] C2US_UploadPhoto(string verficode, byte offset, byte islast, PtByteList chunk) { return new ProtoWriter(MsgId.C2US_UploadPhoto).Write(verficode).Write(offset).Write(islast).Write(chunk).ToArray(); }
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
            /// Returns false for any input and leaves handler untouched.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                return false;
            }
        }
    }
}
