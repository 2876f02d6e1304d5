/*
 * Holds per-socket receive state: a 64 KiB buffer reused for every read, and any partial frame
 * carried over to the next read by ReceiveThreadManager.DealReceive.
 */
namespace BriviNex
{
    /// <summary>
    /// 封装接收状态
    /// </summary>
    internal class ReceiveStateObject
    {
        public const int SigleBufferSize = 65536; //单次接收缓冲大小

        public SocketData SocketData;
        public byte[] SigleReceiveBuffer = new byte[ReceiveStateObject.SigleBufferSize];
        public byte[] DealLeftRecvBuffer; //仅在处理读取时生效

        public ReceiveStateObject(SocketData socketData)
        {
            this.SocketData = socketData;
        }
    }
}
