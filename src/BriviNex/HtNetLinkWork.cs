/*
 * Serves as the application-facing wrapper and default event sink over BriviNexService, which it
 * creates with itself as the IBriviNexEvent. It tracks each connect target by refid until the
 * attempt succeeds or fails, then by session ID until the link closes. Outgoing payloads can be
 * XOR-masked past their first two bytes and are followed by an 8-byte counter from RollCntMsgNo.
 * The payload is also kept in a bounded history, so ResendSendedMsg can replay everything after a
 * given counter. Create must run first; until then _pNetLink is null and every network operation
 * is skipped.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace BriviNex
{
    public class HtNetLinkWork : IBriviNexEvent
    {
        private IBriviNexComm _pNetLink;
        /// <summary>
        /// Maps sessionid to NetSessionInfo for connected links. Filled by OnConnect and emptied by
        /// OnClose.
        /// </summary>
        private Hashtable _sessioninfo = new Hashtable();
        /// <summary>
        /// Maps refid to the requested address while a connect is in progress. OnConnect moves the
        /// entry into _sessioninfo, and OnConnectFail drops it.
        /// </summary>
        private Hashtable _connectinfo = new Hashtable();
        /// <summary>
        /// A single counter shared by every session; it is not reset when a link closes.
        /// </summary>
        private long _maxCntMsgNo = 0;
        private class SendedMsgItem
        {
            public long MsgNo;
            public byte[] MsgData;
        }
        private List<SendedMsgItem> _sendedMsgCache = new List<SendedMsgItem>();
        private byte _maxSendedMsgCacheNum = 100;

        /// <summary>
        /// Reused on every Update and cleared before each pass, so it only ever holds the latest
        /// pass's stats.
        /// </summary>
        private ArrayList _updateStatList = new ArrayList();

        public HtNetLinkWork()
        {
        }

        public void Create(bool quickCatchLinkDown)
        {
            this._pNetLink = new BriviNexService(this, quickCatchLinkDown);
        }
        /// <summary>
        /// destroy this.
        /// </summary>
        public void Destroy()
        {
            this._sessioninfo.Clear();
            if (this._pNetLink != null)
            {
                this._pNetLink.Destroy();
            }
        }
        /// <summary>
        /// Drives all event delivery. OnReceive and OnClose only arrive while this runs, and they
        /// run on this thread.
        /// </summary>
        public void Update()
        {
            if (this._pNetLink != null)
            {
                this._updateStatList.Clear();

                this._pNetLink.Update(ref this._updateStatList);
            }
        }

        public void CloseLink(int sessionid)
        {
            if (this._pNetLink != null)
            {
                this._pNetLink.CloseLink(sessionid);
            }
        }

        public void CloseLink(int sessionid, string reason)
        {
            if (this._pNetLink != null)
            {
                this._pNetLink.CloseLink(sessionid);
            }
        }

        /// <summary>
        /// 连接指定地址的服务器
        /// </summary>
        /// <param name="addr">目标地址</param>
        /// <param name="port">目标端口</param>
        /// <param name="refid">关联ID</param>
        public void Connect(string addr, int port, int refid)
        {
            // The target is recorded before the connect starts, so OnConnect or OnConnectFail can
            // find it even when they fire synchronously inside Connect. Reusing a refid overwrites
            // the earlier target.
            lock (this._connectinfo)
            {
                if (this._connectinfo.ContainsKey(refid))
                {
                    this._connectinfo[refid] = new NetSessionInfo(refid, addr, port);
                }
                else
                {
                    this._connectinfo.Add(refid, new NetSessionInfo(refid, addr, port));
                }
            }

            if (this._pNetLink != null)
            {
                this._pNetLink.Connect(addr, port, refid);
            }
        }

        /// <summary>
        /// In this implementation the sessionid is ignored and one counter is shared. The first
        /// message ever gets 1.
        /// </summary>
        public virtual long RollCntMsgNo(int sessionid)
        {
            _maxCntMsgNo++;
            return _maxCntMsgNo;
        }

        public long GetMaxCntMsgNo()
        {
            return _maxCntMsgNo;
        }

        /// <summary>
        /// Trims the oldest entries down to the cap before appending, so the list peaks at cap plus
        /// one. Example: with 100 entries nothing is removed and the list grows to 101; the next
        /// call removes one and adds one, staying at 101. The payload array is stored by reference.
        /// </summary>
        public virtual void CacheSendedMsg(int sessionid, long cntmsgno, byte[] msgdata)
        {
            int delpos = System.Math.Max(0, _sendedMsgCache.Count - _maxSendedMsgCacheNum);
            if (delpos > 0)
            {
                _sendedMsgCache.RemoveRange(0, delpos);
            }
            SendedMsgItem item = new SendedMsgItem();
            item.MsgNo = cntmsgno;
            item.MsgData = msgdata;
            _sendedMsgCache.Add(item);
        }

        /// <summary>
        /// Replays cached entries whose counter is above fromcntmsgno, in cache order, reusing each
        /// original counter rather than rolling a new one; the replays are not cached again.
        /// Entries whose first two bytes read as msgid_ReconnUseXcode are skipped. Those bytes are
        /// never masked, so the comparison sees the plain id. Example: cached counters 5 to 9 with
        /// fromcntmsgno 7 resends 8 and 9.
        /// </summary>
        public virtual void ResendSendedMsg(int sessionid, long fromcntmsgno, short msgid_ReconnUseXcode)
        {
            //重发上次连接最后成功发送给服务器的数据
            if (this._pNetLink != null)
            {
                for (int i = 0; i < _sendedMsgCache.Count; i++)
                {
                    SendedMsgItem item = _sendedMsgCache[i];
                    if (item.MsgNo > fromcntmsgno)
                    {
                        short msgid = System.BitConverter.ToInt16(item.MsgData, 0);
                        if (msgid == msgid_ReconnUseXcode)
                        {
                            continue;
                        }

                        byte[] msgNoBytes = System.BitConverter.GetBytes(item.MsgNo);
                        byte[] fullData = new byte[item.MsgData.Length + msgNoBytes.Length];

                        for (int j = 0; j < item.MsgData.Length; j++)
                        {
                            fullData[j] = item.MsgData[j];
                        }
                        for (int j = 0; j < msgNoBytes.Length; j++)
                        {
                            int k = item.MsgData.Length + j;
                            fullData[k] = msgNoBytes[j];
                        }

                        this._pNetLink.SendMsg(sessionid, fullData);
                    }
                }
            }
        }

        /// <summary>
        /// send net message.
        /// </summary>
        /// <param name="data">消息数据，不能为null，长度可为0</param>
        /// <param name="intenalEncrypt">是否要进行内部加密</param>
        public int SendMsg(int sessionid, byte[] data, bool intenalEncrypt, bool needCacheSendedMsg)
        {
            // Empty data returns 0 without sending anything or advancing the counter. Null data
            // throws on the Length read.
            if (data.Length > 0 && this._pNetLink != null)
            {
                byte[] payload;
                if (intenalEncrypt)
                {
                    // The first two bytes stay in clear, so the receiver and ResendSendedMsg can
                    // still read them.
                    payload = this.EncryptProtocolByteArr(data, 2); //要加密包，总长度(2bytes)必须加入明文
                }
                else
                {
                    payload = data;
                }
                //写入CNTMSGNO
                long cntmsgno = RollCntMsgNo(sessionid);
                byte[] msgNoBytes = System.BitConverter.GetBytes(cntmsgno);
                // The data handed to the service is the payload followed by the 8-byte counter in
                // machine byte order; the send thread later adds the 2-byte frame length. Example:
                // a 10-byte payload becomes 18 bytes here and a 20-byte frame on the wire.
                byte[] fullData = new byte[payload.Length + msgNoBytes.Length];

                for (int i = 0; i < payload.Length; i++)
                {
                    fullData[i] = payload[i];
                }
                for (int i = 0; i < msgNoBytes.Length; i++)
                {
                    int j = payload.Length + i;
                    fullData[j] = msgNoBytes[i];
                }

                if (needCacheSendedMsg)
                {
                    // Only the payload is cached, without the counter; ResendSendedMsg appends the
                    // counter again.
                    CacheSendedMsg(sessionid, cntmsgno, payload);
                }

                return this._pNetLink.SendMsg(sessionid, fullData);
            }
            return 0;
        }

        /// <summary>
        /// send net message.
        /// </summary>
        /// <param name="data">消息数据，不能为null，长度可为0</param>
        /// <param name="intenalEncrypt">是否要进行内部加密</param>
        public int SendMsg(int sessionid, byte[] data, bool intenalEncrypt)
        {
            return SendMsg(sessionid, data, intenalEncrypt, true);
        }

        /// <summary>
        /// send net message.
        /// </summary>
        /// <param name="data">消息数据，不能为null，长度可为0</param>
        public int SendMsg(int sessionid, byte[] data)
        {
            // Defaults to masking the payload and caching it for resend.
            return SendMsg(sessionid, data, true, true);
        }

        public void GetRemoteAddress(int sessionid, ref string addr)
        {
            int port = 0;
            GetRemoteAddress(sessionid, ref addr, ref port);
        }

        /// <summary>
        /// 获取远端主机地址及端口 
        /// </summary>
        /// <param name="sessionid">会区sessionid</param>
        /// <param name="addr">远端主机Address</param>
        /// <param name="port">远端主机Port</param>
        public void GetRemoteAddress(int sessionid, ref string addr, ref int port)
        {
            lock (this._sessioninfo)
            {
                NetSessionInfo netsessioninfo = null;
                if (this._sessioninfo.ContainsKey(sessionid))
                {
                    netsessioninfo = (NetSessionInfo)this._sessioninfo[sessionid];
                    addr = netsessioninfo.Address;
                    port = netsessioninfo.Port;
                }
                else
                {
                    addr = "0.0.0.0";
                    port = 0;
                }
            }
        }

        public void GetConnectTargetAddress(int refid, ref string addr)
        {
            int port = 0;
            GetConnectTargetAddress(refid, ref addr, ref port);
        }

        /// <summary>
        /// 获取连接所要连接的主机地址及端口 
        /// </summary>
        /// <param name="refid">关联id</param>
        /// <param name="addr">目标地址</param>
        /// <param name="port">目标端口</param>
        public void GetConnectTargetAddress(int refid, ref string addr, ref int port)
        {
            lock (this._connectinfo)
            {
                NetSessionInfo netsessioninfo = null;
                if (this._connectinfo.ContainsKey(refid))
                {
                    netsessioninfo = (NetSessionInfo)this._connectinfo[refid];
                    addr = netsessioninfo.Address;
                    port = netsessioninfo.Port;
                }
                else
                {
                    addr = "0.0.0.0";
                    port = 0;
                }
            }
        }

        /// <summary>
        /// Drops the first two elements. ArrayList.CopyTo into a byte[] needs every element to be a
        /// boxed byte. Example: a 7-item list gives a 5-byte array; fewer than 2 items gives a
        /// negative size and throws.
        /// </summary>
        public byte[] ConvertPtByteList2ArrForProtocol(ArrayList bytelist)
        {
            byte[] payload = new byte[bytelist.Count - 2];
            bytelist.CopyTo(2, payload, 0, payload.Length);
            return payload;
        }

        /// <summary>
        /// Writes a 2-byte length taken from a short cast, so lengths above 32767 wrap, and then
        /// the masked bytes. Masking starts at offset 2 of bytearr itself, so its own first two
        /// bytes also pass through unchanged.
        /// </summary>
        public void ConvertByteArr2PtByteListForProtocol(byte[] bytearr, ArrayList outbytelist)
        {
            outbytelist.Clear();

            //写入两字节长度(明文)
            byte[] lengthBytes = System.BitConverter.GetBytes((short)bytearr.Length);
            outbytelist.AddRange(lengthBytes);
            //写入加密后的数据包
            byte[] encrypted = this.EncryptProtocolByteArr(bytearr, 2);
            outbytelist.AddRange(encrypted);
        }

        public void ConvertByteArr2PtByteList(byte[] bytearr, ArrayList outbytelist)
        {
            outbytelist.Clear();
            outbytelist.AddRange(bytearr);
        }

        /// <summary>
        /// Copies the bytes before startpos unchanged. Each later byte is XORed with one of three
        /// fixed bytes chosen by (i - startpos) % 3. Because XOR undoes itself, running the output
        /// through this again restores the input. Example: with startpos 2, indexes 2, 3, 4 and 5
        /// use 0x35, 0x6D, 0xB6 and 0x35.
        /// </summary>
        private byte[] EncryptProtocolByteArr(byte[] srcdata, int startpos)
        {
            byte[] outdata = new byte[srcdata.Length];

            if (startpos > 0)
            {
                for (int i = 0; i < startpos; i++)
                {
                    outdata[i] = srcdata[i];
                }
            }
            for (int i = startpos; i < srcdata.Length; i++)
            {
                int groupno = i - startpos;
                byte value = srcdata[i];
                switch (groupno % 3)
                {
                    case 1:
                        value = (byte)(value ^ 0x6D);
                        break;

                    case 2:
                        value = (byte)(value ^ 0xB6);
                        break;

                    default:
                        value = (byte)(value ^ 0x35);
                        break;
                }
                outdata[i] = value;
            }

            return outdata;
        }

        /// <summary>
        /// 会话关闭的通知。 
        /// </summary>
        /// <param name="sessionid">会话id</param>
        /// <param name="reason">关闭原因</param>
        public virtual void OnClose(int sessionid, string reason)
        {
            // Reached from the service's Update, on the owner's thread.
            lock (this._sessioninfo)
            {
                this._sessioninfo.Remove(sessionid);
            }
        }

        /// <summary>
        /// Unboxes refid as an int. Connect here always passes an int, so the cast holds for
        /// connects started through this class.
        /// </summary>
        public virtual void OnConnect(int sessionid, object refid)
        {
            OnConnect(sessionid, (int)refid);
        }
        /// <summary>
        /// 连接成功的通知.
        /// </summary>
        /// <param name="sessionid">会话id</param>
        /// <param name="refid">关联id</param>
        public virtual void OnConnect(int sessionid, int refid)
        {
            NetSessionInfo netsessioninfo = null;
            lock (this._connectinfo)
            {
                if (this._connectinfo.ContainsKey(refid))
                {
                    netsessioninfo = (NetSessionInfo)this._connectinfo[refid];
                    this._connectinfo.Remove(refid);
                    netsessioninfo.SessionID = sessionid;
                }
                else
                {
                    netsessioninfo = new NetSessionInfo(sessionid, string.Empty, 0);
                }
            }

            lock (this._sessioninfo)
            {
                if (this._sessioninfo.ContainsKey(sessionid))
                {
                    this._sessioninfo[sessionid] = netsessioninfo;
                }
                else
                {
                    this._sessioninfo.Add(sessionid, netsessioninfo);
                }
            }
        }

        public virtual void OnConnectFail(object refid, string reason)
        {
            OnConnectFail((int)refid, reason);
        }
        /// <summary>
        /// 连接失败的通知.
        /// </summary>
        /// <param name="refid">关联id</param>
        /// <param name="reason">失败原因</param>
        public virtual void OnConnectFail(int refid, string reason)
        {
            lock (this._connectinfo)
            {
                this._connectinfo.Remove(refid);
            }
        }

        /// <summary>
        /// The default discards incoming data. It runs on the Update thread with the service lock
        /// held.
        /// </summary>
        public virtual void OnReceive(int sessionid, byte[] data)
        {
        }
    }

    /// <summary>
    /// SessionID holds the refid until OnConnect overwrites it with the real session ID.
    /// </summary>
    public class NetSessionInfo
    {
        public int SessionID = -1;
        public string Address = string.Empty;
        public int Port = 0;

        public NetSessionInfo(int sessionid, string address, int port)
        {
            this.SessionID = sessionid;
            this.Address = address;
            this.Port = port;
        }
    }
}
