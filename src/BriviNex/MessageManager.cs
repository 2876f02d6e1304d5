/*
 * Queues messages per session in both directions and drains them round-robin. Sends can come from
 * any caller and are written by a dedicated thread started in the constructor. That thread takes a
 * session from _sendQueryList, writes up to five frames within about 5 ms, and puts the session
 * back at the end if more remain. Received frames, added from receive callbacks, reach the
 * service's ReceiveParse only when Update runs, under the same limits. Send state is guarded by
 * locks on the send hash and the send list; receive state by a lock on the manager itself.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

namespace BriviNex
{
    /// <summary>
    /// 消息管理类
    /// </summary>
    internal class MessageManager
    {
        private BriviNexService _socketService;
        private Thread _sendThread;

        /// <summary>
        /// Maps session ID to an ArrayList of MessageData waiting to be sent. The entry is removed
        /// when the session closes.
        /// </summary>
        private Hashtable _sendMessageHash = new Hashtable();
        /// <summary>
        /// Round-robin queue of session IDs with pending sends. The IndexOf check keeps each ID in
        /// it at most once.
        /// </summary>
        private ArrayList _sendQueryList = new ArrayList();

        private Hashtable _recvMessageHash = new Hashtable();
        /// <summary>
        /// The same round-robin queue for received frames, guarded together with _recvMessageHash
        /// by lock(this).
        /// </summary>
        private ArrayList _recvQueryList = new ArrayList();

        public MessageManager(BriviNexService socketService)
        {
            this._socketService = socketService;
            this._sendThread = new Thread(new ThreadStart(this.SendThreadRun));
            this._sendThread.Start();
        }

        private char Chr(int ascode)
        {
            return (char)ascode;
        }

        private char Chr(string str)
        {
            return Chr(str, 0);
        }

        private char Chr(string str, int chrpos)
        {
            return str.ToCharArray(chrpos, 1)[0];
        }

        private int Asc(char chr)
        {
            return Convert.ToInt32(chr);
        }

        private int Asc(string str)
        {
            return Asc(str, 0);
        }

        private int Asc(string str, int chrpos)
        {
            return Asc(str.ToCharArray(chrpos, 1)[0]);
        }

        /// <summary>
        /// Copies the data, so the caller may reuse its buffer. The append happens under the
        /// _sendQueryList lock, which is also the lock the send thread holds when removing from a
        /// per-session list. Returns that session's queue length.
        /// </summary>
        public int AddSendMessage(SocketData socketData, byte[] data)
        {
            ArrayList messageList = null;
            lock (this._sendMessageHash)
            {
                messageList = (ArrayList)this._sendMessageHash[socketData.SessionID];
                if (messageList == null)
                {
                    messageList = new ArrayList();
                    this._sendMessageHash.Add(socketData.SessionID, messageList);
                }
            }

            lock (this._sendQueryList)
            {
                byte[] dataCopy = new byte[data.Length];
                data.CopyTo(dataCopy, 0);
                messageList.Add(new MessageData(socketData, false, dataCopy));
                if (this._sendQueryList.IndexOf(socketData.SessionID) < 0)
                {
                    this._sendQueryList.Add(socketData.SessionID);
                }
            }
            return messageList.Count;
        }

        /// <summary>
        /// Called on the receive callback thread. The frame is copied and only handed on later by
        /// Update.
        /// </summary>
        public int AddRecvMessage(SocketData socketData, byte[] data)
        {
            lock (this)
            {
                ArrayList messageList = (ArrayList)this._recvMessageHash[socketData.SessionID];
                if (messageList == null)
                {
                    messageList = new ArrayList();
                    this._recvMessageHash.Add(socketData.SessionID, messageList);
                }
                byte[] dataCopy = new byte[data.Length];
                data.CopyTo(dataCopy, 0);
                messageList.Add(new MessageData(socketData, true, dataCopy));
                if (this._recvQueryList.IndexOf(socketData.SessionID) < 0)
                {
                    this._recvQueryList.Add(socketData.SessionID);
                }
                return messageList.Count;
            }
        }

        /// <summary>
        /// Once a session's hash entries are gone, the requeue checks in Update and SendThreadRun
        /// stop it from being scheduled again.
        /// </summary>
        public void AllMessageRemove(int sessionID)
        {
            lock (this._sendMessageHash)
            {
                this._sendMessageHash.Remove(sessionID);
            }
            lock (this._sendQueryList)
            {
                this._sendQueryList.Remove(sessionID);
            }
            lock (this)
            {
                this._recvMessageHash.Remove(sessionID);
                this._recvQueryList.Remove(sessionID);
            }
        }

        /// <summary>
        /// Caps each session's turn at 5 messages and the whole pass at 5 ms. Sessions are requeued
        /// at the back, so they interleave. Example: A holds 12 and B holds 3, with fast handlers:
        /// A gets 5, B gets 3, A gets 5, then A gets 2.
        /// </summary>
        public void Update(ref ArrayList updateStatList)
        {
            lock (this)
            {
                int maxDealPerSession = 5; //每个会话单次最多处理的消息数
                int maxSpendMilliseconds = 5; //单次最多处理时长
                int dealedNum = 0;
                DateTime startTime = DateTime.Now;

                if (this._recvQueryList.Count > 0)
                {
                    do
                    {
                        int sessionID = (int)this._recvQueryList[0];
                        this._recvQueryList.RemoveAt(0);
                        int sessionDealed = 0;
                        ArrayList messageList;

                        while (true)
                        {
                            messageList = (ArrayList)this._recvMessageHash[sessionID];
                            if (messageList == null || messageList.Count == 0)
                            {
                                break;
                            }

                            MessageData messageData = (MessageData)messageList[0];
                            messageList.RemoveAt(0);
                            if (messageData.IsRecvIn)
                            {
                                this._socketService.ReceiveParse(messageData.SocketData.SessionID, messageData.Data);
                            }
                            dealedNum++;
                            sessionDealed++;

                            // Time is checked after each message, so every turn handles at least
                            // one message even when a handler is slow.
                            if (sessionDealed >= maxDealPerSession || startTime.AddMilliseconds(maxSpendMilliseconds) <= DateTime.Now)
                            {
                                break;
                            }
                        }

                        // A handler that closed this session removed its hash entry through
                        // AllMessageRemove; that lock re-enters on the same thread. The Contains
                        // check keeps such a session from being requeued.
                        if (messageList != null && messageList.Count > 0 && this._recvMessageHash.Contains(sessionID))
                        {
                            this._recvQueryList.Add(sessionID);
                        }
                    }
                    while (this._recvQueryList.Count > 0 && startTime.AddMilliseconds(maxSpendMilliseconds) > DateTime.Now);
                }

                updateStatList.Add(new UpdateStatData("MessageManager.Update.Receive", dealedNum, Convert.ToInt32((DateTime.Now - startTime).TotalMilliseconds)));
            }
        }

        public void SendThreadRun()
        {
            int maxSendPerSession = 5; //每个会话单次最多发送的消息数
            int maxSpendMilliseconds = 5; //单次最多发送时长

            // Ends when the service's Destroy clears Running.
            while (this._socketService != null && this._socketService.Running)
            {
                DateTime startTime = DateTime.Now;
                int startTick = Environment.TickCount;
                int sessionID = -1;

                lock (this._sendQueryList)
                {
                    if (this._sendQueryList.Count > 0)
                    {
                        sessionID = (int)this._sendQueryList[0];
                        this._sendQueryList.RemoveAt(0);
                    }
                }

                if (sessionID >= 0)
                {
                    int sessionSent = 0;
                    ArrayList messageList = null;

                    while (true)
                    {
                        lock (this._sendMessageHash)
                        {
                            messageList = (ArrayList)this._sendMessageHash[sessionID];
                        }
                        if (messageList == null || messageList.Count == 0)
                        {
                            break;
                        }

                        bool sent = false;
                        // A null entry is simply discarded and counted as sent.
                        if (messageList[0] != null)
                        {
                            MessageData messageData = (MessageData)messageList[0];
                            if (!messageData.SocketData.IsClosed)
                            {
                                //包头写入两字节总长度
                                byte[] packet = new byte[messageData.Data.Length + 2];
                                // The header counts its own two bytes and is cast to ushort in
                                // machine byte order, so a payload over 65533 bytes wraps.
                                // Example: an 18-byte payload gets header value 20.
                                byte[] lengthBytes = BitConverter.GetBytes((ushort)(messageData.Data.Length + 2));
                                Buffer.BlockCopy(lengthBytes, 0, packet, 0, lengthBytes.Length);
                                Buffer.BlockCopy(messageData.Data, 0, packet, 2, messageData.Data.Length);

                                try
                                {
                                    // Checked again because CloseSocket can run on another thread
                                    // between the first check and the send.
                                    if (!messageData.SocketData.IsClosed)
                                    {
                                        messageData.SocketData.ClientSocket.Send(packet, 0, packet.Length, SocketFlags.None);
                                        messageData.SocketData.LastSendTime = DateTime.Now;
                                        sent = true;
                                    }
                                }
                                catch
                                {
                                    // A failed send closes the session, which drops its queues.
                                    // With sent left false, the turn ends and the session is not
                                    // requeued.
                                    if (this._socketService != null)
                                    {
                                        this._socketService.CloseSocket(messageData.SocketData, "MessageManager.SendThreadRun.SendException");
                                    }
                                }
                            }
                            // A message is removed only after a successful write, so a socket that
                            // turned out to be closed leaves it at the head.
                            if (sent)
                            {
                                lock (this._sendQueryList)
                                {
                                    messageList.RemoveAt(0);
                                }
                            }
                        }
                        else
                        {
                            sent = true;
                            lock (this._sendQueryList)
                            {
                                messageList.RemoveAt(0);
                            }
                        }
                        sessionSent++;

                        if (!sent || sessionSent >= maxSendPerSession || startTime.AddMilliseconds(maxSpendMilliseconds) <= DateTime.Now)
                        {
                            break;
                        }
                    }

                    bool stillRegistered = false;
                    lock (this._sendMessageHash)
                    {
                        stillRegistered = this._sendMessageHash.Contains(sessionID);
                    }
                    if (messageList != null && messageList.Count > 0 && stillRegistered)
                    {
                        lock (this._sendQueryList)
                        {
                            this._sendQueryList.Add(sessionID);
                        }
                    }
                }

                // Sleeps 1 ms when a pass took no measurable ticks, so an idle loop does not spin.
                if (Environment.TickCount - startTick == 0)
                {
                    Thread.Sleep(1);
                }
            }
        }
    }
}
