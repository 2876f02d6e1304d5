/*
 * Runs client-side TCP networking by wiring three parts together and reporting results to an
 * IBriviNexEvent. A SocketManager assigns session IDs, a MessageManager queues outgoing and
 * incoming frames, and a ReceiveThreadManager reads sockets asynchronously. Connect resolves the
 * host and starts an async connect that races a 10-second timer; whichever of ConnectCallback or
 * the timer first claims the shared FlagInfo decides success or failure. Closing is deferred:
 * CloseSocket queues a notice, and OnClose fires only when the owner's Update drains that queue,
 * alongside delivery of received messages. Most entry points lock on the service instance, so
 * events raised from Update run while that lock is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace BriviNex
{
    /// <summary>
    /// Socket管理类
    /// </summary>
    public class BriviNexService : IBriviNexComm
    {
        /// <summary>
        /// A pending close notice. CloseSocket queues it on whichever thread detected the close,
        /// and CloseQueryUpdate turns it into an OnClose call on the thread that runs Update.
        /// </summary>
        private class CloseRequestInfo
        {
            public int SessionID;
            public string Reason;
            public CloseRequestInfo(int sessionID, string reason)
            {
                this.SessionID = sessionID;
                this.Reason = reason;
            }
        }

        private IBriviNexEvent _eventDealer;
        private SocketManager _socketManager;
        private MessageManager _messageManager;
        private ReceiveThreadManager _receiveThreadManager;

        /// <summary>
        /// Copied into every SocketData that SocketManager.SocketAdd creates, through
        /// IsQuickCatchLinkDown.
        /// </summary>
        private bool _quickCatchLinkDown = false;
        /// <summary>
        /// Cleared by Destroy. MessageManager's send thread loops only while Running is true, so
        /// clearing this ends that thread.
        /// </summary>
        private bool _running = true;

        /// <summary>
        /// Has its own lock because CloseSocket can be called from the send thread and from receive
        /// callbacks. New requests go in at index 0, so the oldest request sits at the end.
        /// </summary>
        private ArrayList _closeQueryList = new ArrayList();

        /// <summary>
        /// The MessageManager constructor starts the send thread immediately. The
        /// ReceiveThreadManager needs that MessageManager, so it must be created afterwards. Its
        /// limit of 1024 is the most sessions that can have a receive registered at once.
        /// </summary>
        public BriviNexService(IBriviNexEvent eventDealer, bool quickCatchLinkDown)
        {
            this._eventDealer = eventDealer;
            this._socketManager = new SocketManager(this);
            this._messageManager = new MessageManager(this);
            this._receiveThreadManager = new ReceiveThreadManager(this, this._messageManager, 1024);
            this._quickCatchLinkDown = quickCatchLinkDown;
        }

        private string IPIsEmpty(string checkedIp, string standbyIp)
        {
            if (string.IsNullOrEmpty(checkedIp))
            {
                return standbyIp;
            }
            else
            {
                return checkedIp;
            }
        }

        private string GetLocalIP()
        {
            IPAddress ipAddress = System.Net.Dns.GetHostAddresses("localhost")[0];
            return ipAddress.ToString();
        }

        private void SetKeepAliveOption(Socket socket)
        {
            uint dummy = 0;
            byte[] inOptionValues = new byte[System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 3];
            BitConverter.GetBytes((uint)1).CopyTo(inOptionValues, 0);
            BitConverter.GetBytes((uint)5000).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy));
            BitConverter.GetBytes((uint)5000).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 2);
            socket.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
        }

        /// <summary>
        /// Walks from the end backwards. Because CloseSocket inserts at index 0, OnClose fires in
        /// the order the sockets were closed. Each entry is removed before its handler runs, so a
        /// handler that throws does not cause that notice to be delivered again.
        /// </summary>
        private void CloseQueryUpdate()
        {
            lock (this._closeQueryList)
            {
                for (int i = this._closeQueryList.Count - 1; i >= 0; i--)
                {
                    BriviNexService.CloseRequestInfo info = (BriviNexService.CloseRequestInfo)this._closeQueryList[i];
                    this._closeQueryList.RemoveAt(i);
                    this._eventDealer.OnClose(info.SessionID, info.Reason);
                }
            }
        }

        internal bool IsQuickCatchLinkDown()
        {
            return this._quickCatchLinkDown;
        }

        /// <summary>
        /// Called by SocketManager.SocketAdd right after a session is registered, to start its
        /// first async receive. Returns false for an unknown or closed session, when the receive
        /// manager is full, or when BeginReceive throws.
        /// </summary>
        internal bool ReceiveRequest(int sessionID)
        {
            lock (this)
            {
                SocketData socketData = this._socketManager.GetSocketData(sessionID);
                if (socketData != null && (!socketData.IsClosed))
                {
                    return socketData.ReceiveMessage(this._receiveThreadManager);
                }
            }
            return false;
        }

        /// <summary>
        /// Reached from MessageManager.Update, which runs inside Update, so OnReceive runs on the
        /// caller's Update thread. The lock keeps it from overlapping sends, connects and closes.
        /// </summary>
        internal void ReceiveParse(int sessionID, byte[] data)
        {
            lock (this)
            {
                this._eventDealer.OnReceive(sessionID, data);
            }
        }

        /// <summary>
        /// Only the first call for a socket does the work, because the IsClosed check runs under
        /// the service lock; later calls return false. The session is unregistered and its queued
        /// sends and receives are discarded before the socket is closed, so nothing new is
        /// scheduled for it. Exactly one close notice is queued.
        /// </summary>
        internal bool CloseSocket(SocketData socketData, string reason)
        {
            lock (this)
            {
                if (socketData != null && (!socketData.IsClosed))
                {
                    this._socketManager.SocketRemove(socketData.SessionID);
                    this._messageManager.AllMessageRemove(socketData.SessionID);
                    this._receiveThreadManager.RemoveReceiveAll(socketData.SessionID);
                    lock (this._closeQueryList)
                    {
                        this._closeQueryList.Insert(0, new BriviNexService.CloseRequestInfo(socketData.SessionID, reason));
                    }
                    socketData.Close();
                    return true;
                }
            }
            return false;
        }

        public bool Running
        {
            get
            {
                return this._running;
            }
        }

        /// <summary>
        /// Clears _running first so the send thread stops looping. SocketManager.Destroy then
        /// closes every session through CloseSocket, which queues close notices. The event dealer
        /// is cleared last.
        /// </summary>
        public void Destroy()
        {
            lock (this)
            {
                this._running = false;
                this._socketManager.Destroy();
                this._receiveThreadManager.Destroy();
                this._eventDealer = null;
            }
        }

        /// <summary>
        /// The owner must call this regularly. It is the only path that delivers received messages
        /// and pending OnClose events, so all those callbacks run on the calling thread. Each
        /// manager appends its timing stats to updateStatList.
        /// </summary>
        public void Update(ref ArrayList updateStatList)
        {
            lock (this)
            {
                this._socketManager.Update(ref updateStatList);
                this._messageManager.Update(ref updateStatList);
                CloseQueryUpdate();
            }
        }

        /// <summary>
        /// Only enqueues a copy of the data; the send thread writes it later. Returns how many
        /// messages are now queued for the session, or 0 if the session is unknown or closed.
        /// </summary>
        public int SendMsg(int sessionID, byte[] data)
        {
            lock (this)
            {
                SocketData socketData = this._socketManager.GetSocketData(sessionID);
                if (socketData != null && (!socketData.IsClosed))
                {
                    return this._messageManager.AddSendMessage(socketData, data);
                }
            }
            return 0;
        }

        public void CloseLink(int sessionID)
        {
            lock (this)
            {
                SocketData socketData = this._socketManager.GetSocketData(sessionID);
                if (socketData != null && (!socketData.IsClosed))
                {
                    this.CloseSocket(socketData, "BriviNexService.CloseLink");
                }
            }
        }

        /// <summary>
        /// Only the first resolved address is tried. A failure to resolve the host or to start the
        /// connect is reported through OnConnectFail synchronously, still inside the lock.
        /// </summary>
        public void Connect(string host, int port, object refId)
        {
            Debuger.Log("Connect, host : " + host + ", port : " + port + ", refId : " + refId);
            lock (this)
            {
                try
                {
                    // A new flag for each attempt. 0 means undecided, 2 means ConnectCallback
                    // claimed it, and 1 means the timeout claimed it.
                    BriviNexService.FlagInfo flagInfo = new BriviNexService.FlagInfo();

                    IPAddress[] ipAddresses = System.Net.Dns.GetHostAddresses(host);
                    IPAddress ipAddress = null;
                    if (ipAddresses.Length > 0)
                    {
                        ipAddress = ipAddresses[0];
                    }

                    if (ipAddress != null)
                    {
                        Socket clientSocket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        // The state array layout (socket, refId, flag) is read back by index in
                        // both ConnectCallback and ConnectTimeOut.
                        IAsyncResult iar = clientSocket.BeginConnect(ipAddress, port, new AsyncCallback(this.ConnectCallback), new object[] { clientSocket, refId, flagInfo });

                        // The timer is started even if the connect finishes first. It still fires
                        // after 10 s, finds the flag non-zero, and only disposes itself.
                        ConnectTimeOutTimer connectTimeOutTimer = new ConnectTimeOutTimer(this._eventDealer, iar);
                        connectTimeOutTimer.Start();
                    }
                    else
                    {
                        this._eventDealer.OnConnectFail(refId, "No IPAddress available");
                    }

                }
                catch (Exception e)
                {
                    Debuger.Log("socket connect error");
                    this._eventDealer.OnConnectFail(refId, e.Message);
                }
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            Debuger.Log("ConnectCallback...");

            lock (this)
            {
                object[] dataList = (object[])ar.AsyncState;
                Socket clientSocket = (Socket)dataList[0];
                object refId = dataList[1];
                BriviNexService.FlagInfo flagInfo = (BriviNexService.FlagInfo)dataList[2];

                // A value of 1 means the timer has already closed the socket and reported failure,
                // so this callback does nothing. Setting 2 before EndConnect stops a later timer
                // from reporting a timeout, even when EndConnect fails here.
                if (flagInfo.Value != 0)
                {
                    return;
                }
                else
                {
                    flagInfo.Value = 2;
                }

                try
                {
                    clientSocket.EndConnect(ar);
                }
                catch (Exception e)
                {
                    Debuger.Log("end connect error..........");
                    this._eventDealer.OnConnectFail(refId, e.Message);
                    return;
                }

                // Registers the socket and starts receiving on it. A negative ID means no free
                // session ID was found.
                int sessionID = this._socketManager.SocketAdd(clientSocket, false);

                Debuger.Log("ConnectCallback, sId : " + sessionID);

                if (sessionID >= 0)
                {
                    this._eventDealer.OnConnect(sessionID, refId);
                }
                else
                {
                    this._eventDealer.OnConnectFail(refId, "No Resource");
                }
            }
        }

        private class FlagInfo
        {
            public byte Value = 0;
        }

        /// <summary>
        /// Its handler disposes the timer on the first Elapsed event, so it acts only once.
        /// </summary>
        private class ConnectTimeOutTimer
        {
            IBriviNexEvent _BriviNexEvent;
            private System.Timers.Timer _TimeOutTimer = new System.Timers.Timer(10 * 1000);
            private System.IAsyncResult _AsyncResult;

            public ConnectTimeOutTimer(IBriviNexEvent se, System.IAsyncResult ar)
            {
                _BriviNexEvent = se;
                _AsyncResult = ar;
                _TimeOutTimer.Elapsed += new ElapsedEventHandler(ConnectTimeOut);
            }

            public void Start()
            {
                _TimeOutTimer.Start();
            }

            public void Stop()
            {
                _TimeOutTimer.Stop();
            }

            public void Dispose()
            {
                _TimeOutTimer.Dispose();
            }

            /// <summary>
            /// Runs on a timer thread without taking the service lock. It claims the flag only if
            /// nobody has yet. Closing the socket makes the pending connect complete;
            /// ConnectCallback then sees the non-zero flag and returns. Failure is reported through
            /// the event object captured at construction.
            /// </summary>
            void ConnectTimeOut(object sender, ElapsedEventArgs e)
            {
                if (_AsyncResult != null)
                {
                    object[] dataList = (object[])_AsyncResult.AsyncState;
                    Socket clientSocket = (Socket)dataList[0];
                    object refId = dataList[1];
                    BriviNexService.FlagInfo flagInfo = (BriviNexService.FlagInfo)dataList[2];

                    if (flagInfo.Value == 0)
                    {
                        flagInfo.Value = 1;

                        try
                        {
                            clientSocket.Close();
                        }
                        catch
                        {
                        }

                        Debuger.Log("ConnectTimeOut, refId : " + refId);
                        _BriviNexEvent.OnConnectFail(refId, "ConnectTimerOut");
                    }
                }
                _TimeOutTimer.Dispose();
            }
        }

    }

    /// <summary>
    /// One per-stage entry that a manager appends to the list passed to Update. It holds the stage
    /// name, how many items were handled, and the elapsed milliseconds.
    /// </summary>
    public class UpdateStatData
    {
        public string Name = string.Empty;
        public int DealedNum;
        public int SpendedTick;

        public UpdateStatData(string name, int dealedNum, int spendedTick)
        {
            this.Name = name;
            this.DealedNum = dealedNum;
            this.SpendedTick = spendedTick;
        }
    }

}
