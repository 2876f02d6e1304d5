/*
 * Holds the per-connection record shared by every manager: the socket, its session ID, activity
 * timestamps and receive state. Close and ReceiveMessage both lock the instance, so a receive
 * cannot start on a socket that is being closed, and shutdown runs only once. Other classes read
 * IsClosed without that lock, as a quick check.
 */
using System;
using System.Net.Sockets;

namespace BriviNex
{
    /// <summary>
    /// socket数据类 
    /// </summary>
    internal class SocketData
    {
        public Socket ClientSocket; //application socket
        public int SessionID = -1;
        public bool AcceptLink = true;
        public bool QuickCatchLinkDown;

        public DateTime LastReceiveTime = DateTime.Now;
        public DateTime LastSendTime = DateTime.Now;
        public DateTime LastZeroPingTime = DateTime.Now;

        public bool IsClosed = false;
        /// <summary>
        /// Set while a BeginReceive is pending and cleared when its callback runs or BeginReceive
        /// throws.
        /// </summary>
        public bool InRecving;
        public ReceiveStateObject ReceiveSO; //接收缓冲区

        public SocketData(int sessionID, Socket clientSocket, bool acceptLink, bool quickCatchLinkDown)
        {
            this.SessionID = sessionID;
            this.ClientSocket = clientSocket;
            this.AcceptLink = acceptLink;
            this.QuickCatchLinkDown = quickCatchLinkDown;
            this.ReceiveSO = new ReceiveStateObject(this);
        }

        public void Close()
        {
            lock (this)
            {
                if (this.IsClosed)
                {
                    return;
                }
                this.IsClosed = true;
                try
                {
                    // Shutdown errors, for example on a socket that is already disconnected, are
                    // ignored so that Close still runs.
                    this.ClientSocket.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                }
                try
                {
                    this.ClientSocket.Close();
                }
                catch
                {
                }
            }
        }

        public bool ReceiveMessage(ReceiveThreadManager receiveThreadManager)
        {
            lock (this)
            {
                if (this.IsClosed)
                {
                    return false;
                }
                return receiveThreadManager.AddReceive(this);
            }
        }
    }
}
