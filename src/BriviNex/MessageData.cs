/*
 * Represents one queued message: its session's SocketData, a private copy of the bytes, whether it
 * was received rather than queued for sending, and when it was created.
 */
using System;

namespace BriviNex
{
    /// <summary>
    /// 消息数据
    /// </summary>
    internal class MessageData
    {
        public SocketData SocketData;
        public byte[] Data;
        private DateTime _addTime = DateTime.Now;
        public bool IsRecvIn = true; //是否是未序列化的收到包

        public MessageData(SocketData socketData, bool isRecvIn, byte[] data)
        {
            this.SocketData = socketData;
            this.IsRecvIn = isRecvIn;
            this.Data = data;
        }

        public DateTime AddTime
        {
            get
            {
                return this._addTime;
            }
        }
    }
}
