/*
 * Assigns session IDs and keeps the session ID to SocketData table that the service looks up for
 * every send, receive and close. IDs are handed out upward from the last one used, skipping IDs in
 * use and wrapping after int.MaxValue, so a just-closed ID is not reused straight away. Adding a
 * socket starts its receive loop at once, through the service.
 */
using System;
using System.Collections;
using System.Net.Sockets;

namespace BriviNex
{
    /// <summary>
    /// Socket管理类
    /// </summary>
    internal class SocketManager
    {
        private BriviNexService _socketService;
        private Hashtable _socketHash = new Hashtable();

        private int _currentUsedSessionID = -1;

        private ArrayList _queryList = new ArrayList();

        public SocketManager(BriviNexService socketService)
        {
            this._socketService = socketService;
        }

        /// <summary>
        /// The keys are copied first because CloseSocket removes entries through SocketRemove, and
        /// changing a Hashtable while enumerating its keys throws.
        /// </summary>
        public void Destroy()
        {
            lock (this)
            {
                ArrayList sessionIDs = new ArrayList();
                foreach (int item in this._socketHash.Keys)
                {
                    sessionIDs.Add(item);
                }
                for (int i = 0; i < sessionIDs.Count; i++)
                {
                    int key = (int)sessionIDs[i];
                    if (this._socketHash.Contains(key))
                    {
                        SocketData socketData = (SocketData)this._socketHash[key];
                        this._socketService.CloseSocket(socketData, "SocketManager.Destroy");
                    }
                }
            }
        }

        public int SocketAdd(Socket clientSocket, bool acceptLink)
        {
            lock (this)
            {
                if (this._socketHash.Count == int.MaxValue)
                {
                    return -1;
                }

                int newSessionID = -1;

                // Wraps the search back to start at 0.
                if (this._currentUsedSessionID == int.MaxValue)
                {
                    this._currentUsedSessionID = -1;
                }

                // Example: if the last ID used was 7 and 8 is still taken, the new session gets 9.
                for (int i = this._currentUsedSessionID + 1; i <= int.MaxValue; i++)
                {
                    if (!this._socketHash.Contains(i))
                    {
                        newSessionID = i;
                        break;
                    }
                }

                if (newSessionID >= 0)
                {
                    this._currentUsedSessionID = newSessionID;
                    SocketData socketData = new SocketData(newSessionID, clientSocket, acceptLink, _socketService.IsQuickCatchLinkDown());
                    this._socketHash[newSessionID] = socketData;
                    this._queryList.Add(newSessionID);
                    // Runs with this manager's lock held and re-enters the service lock, which is
                    // already held when called from ConnectCallback.
                    this._socketService.ReceiveRequest(newSessionID);

                    return newSessionID;
                }
                else
                {
                    return -1;
                }
            }
        }

        public void SocketRemove(int sessionID)
        {
            lock (this)
            {
                this._socketHash.Remove(sessionID);
                this._queryList.Remove(sessionID);
            }
        }

        public SocketData GetSocketData(int sessionID)
        {
            lock (this)
            {
                if (this._socketHash.Contains(sessionID))
                {
                    return (SocketData)this._socketHash[sessionID];
                }
                else
                {
                    return null;
                }
            }
        }

        public void Update(ref ArrayList updateStatList)
        {

        }
    }
}
