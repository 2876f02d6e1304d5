/*
 * Keeps one asynchronous receive outstanding for each registered socket, up to _maxReceiveNum
 * sessions. Each completed read is joined to the bytes left over from the previous read and cut
 * into frames. The frames are queued on MessageManager, and only then is the next read issued. A
 * zero-byte read, a receive error or an impossible length closes the session through the service.
 */
using System;
using System.Collections;
using System.Net.Sockets;

namespace BriviNex
{
    /// <summary>
    /// 接收管理类：异步接收，按两字节长度（含自身）切包后交给 MessageManager
    /// </summary>
    internal class ReceiveThreadManager
    {
        private BriviNexService _socketService;
        private MessageManager _messageManager;
        private int _maxReceiveNum;
        private Hashtable _receiveHash = new Hashtable();

        public ReceiveThreadManager(BriviNexService socketService, MessageManager messageManager, int maxReceiveNum)
        {
            this._socketService = socketService;
            this._messageManager = messageManager;
            this._maxReceiveNum = maxReceiveNum;
        }

        /// <summary>
        /// Refuses when full, without closing the socket. The indexer means a repeated session ID
        /// overwrites the earlier registration.
        /// </summary>
        public bool AddReceive(SocketData socketData)
        {
            lock (this._receiveHash)
            {
                if (this._receiveHash.Count >= this._maxReceiveNum)
                {
                    return false;
                }
                this._receiveHash[socketData.SessionID] = socketData;
            }
            return this.BeginReceive(socketData);
        }

        public void RemoveReceiveAll(int sessionID)
        {
            lock (this._receiveHash)
            {
                this._receiveHash.Remove(sessionID);
            }
        }

        public void Destroy()
        {
            lock (this._receiveHash)
            {
                this._receiveHash.Clear();
            }
        }

        private bool BeginReceive(SocketData socketData)
        {
            try
            {
                socketData.InRecving = true;
                socketData.ClientSocket.BeginReceive(socketData.ReceiveSO.SigleReceiveBuffer, 0, ReceiveStateObject.SigleBufferSize, SocketFlags.None, new AsyncCallback(this.ReceiveCallback), socketData.ReceiveSO);
                return true;
            }
            catch
            {
                socketData.InRecving = false;
                this._socketService.CloseSocket(socketData, "ReceiveThreadManager.BeginReceive.Exception");
                return false;
            }
        }

        /// <summary>
        /// Runs on an I/O completion thread. An exception from EndReceive is turned into size -1 so
        /// that it follows the close path.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            ReceiveStateObject receiveSO = (ReceiveStateObject)ar.AsyncState;
            SocketData socketData = receiveSO.SocketData;
            int size;
            try
            {
                size = socketData.ClientSocket.EndReceive(ar);
            }
            catch
            {
                size = -1;
            }
            socketData.InRecving = false;
            if (size <= 0)
            {
                //对方断开(0字节)或接收出错
                this._socketService.CloseSocket(socketData, size == 0 ? "ReceiveThreadManager.ReceiveCallback.PeerClosed" : "ReceiveThreadManager.ReceiveCallback.Exception");
                return;
            }
            socketData.LastReceiveTime = DateTime.Now;
            // The next read is issued only after parsing. With a single read outstanding per
            // socket, bytes are processed in order.
            if (this.DealReceive(receiveSO, size) && !socketData.IsClosed)
            {
                this.BeginReceive(socketData);
            }
        }

        /// <summary>
        /// Example with machine-order lengths on a little-endian host: 3 leftover bytes plus a
        /// 10-byte read make 13. A header of 05 00 yields a 3-byte frame and moves pos to 5. The
        /// next header says 10 but only 8 bytes remain, so the loop stops and those 8 bytes are
        /// kept.
        /// </summary>
        private bool DealReceive(ReceiveStateObject receiveSO, int size)
        {
            int leftLength = receiveSO.DealLeftRecvBuffer == null ? 0 : receiveSO.DealLeftRecvBuffer.Length;
            byte[] data = new byte[leftLength + size];
            if (leftLength > 0)
            {
                Buffer.BlockCopy(receiveSO.DealLeftRecvBuffer, 0, data, 0, leftLength);
            }
            Buffer.BlockCopy(receiveSO.SigleReceiveBuffer, 0, data, leftLength, size);

            //包头两字节总长度(含自身)
            int pos = 0;
            while (data.Length - pos >= 2)
            {
                int length = BitConverter.ToUInt16(data, pos);
                // A length below 2 cannot cover its own header and would never advance pos.
                if (length < 2)
                {
                    this._socketService.CloseSocket(receiveSO.SocketData, "ReceiveThreadManager.DealReceive.BadLength");
                    return false;
                }
                if (data.Length - pos < length)
                {
                    break;
                }
                byte[] frame = new byte[length - 2];
                Buffer.BlockCopy(data, pos + 2, frame, 0, frame.Length);
                this._messageManager.AddRecvMessage(receiveSO.SocketData, frame);
                pos += length;
            }

            receiveSO.DealLeftRecvBuffer = null;
            if (pos < data.Length)
            {
                receiveSO.DealLeftRecvBuffer = new byte[data.Length - pos];
                Buffer.BlockCopy(data, pos, receiveSO.DealLeftRecvBuffer, 0, receiveSO.DealLeftRecvBuffer.Length);
            }
            return true;
        }
    }
}
