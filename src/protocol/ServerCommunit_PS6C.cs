// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.ServerCommunit_PS6C
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// msgdata is written as one PtByteList value after the short svrtype. This writer does
            /// not look inside it.
            /// </summary>
            public static byte[] C2PS_CommunitToServer(short svrtype, PtByteList msgdata) { return new ProtoWriter(MsgId.C2PS_CommunitToServer).Write(svrtype).Write(msgdata).ToArray(); }
            /// <summary>
            /// The fields are written as userid, the xcode string and lastsvrmsgno. lastsvrmsgno is
            /// a long, the same width as the svrmsgno read from PS2C_CommunitToClient.
            /// </summary>
            public static byte[] C2PS_ReconnUseXcode(int userid, string xcode, long lastsvrmsgno) { return new ProtoWriter(MsgId.C2PS_ReconnUseXcode).Write(userid).Write(xcode).Write(lastsvrmsgno).ToArray(); }
            /// <summary>
            /// C2PAS_AllocEntryPS and C2PS_ActivePingCnt carry no fields, so each encoded message
            /// holds only what the writer produces from the id.
            /// </summary>
            public static byte[] C2PAS_AllocEntryPS() { return new ProtoWriter(MsgId.C2PAS_AllocEntryPS).ToArray(); }
            public static byte[] C2PS_ActivePingCnt() { return new ProtoWriter(MsgId.C2PS_ActivePingCnt).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
            void On_PS2C_CommunitToClient(short svrtype, long svrmsgno, PtByteList msgdata, int sessionID);
            void On_PS2C_ActivePingCntTimeOut(int sessionID);
            void On_PS2C_SendReconnXcode(string xcode, int sessionID);
            void On_PS2C_ReconnUseXcodeOK(int userid, string xcode, long lastsvrmsgno, long lastcntmsgno, int sessionID);
            void On_PS2C_ReconnUseXcodeFail(PtKeyValueInfo errinfo, int userid, string xcode, long lastsvrmsgno, int sessionID);
            void On_PAS2C_GetVersionResult(string currver, int sessionID);
            void On_PAS2C_AllocEntryPSResult(string psName, string addr, short port, string currver, int sessionID);
            void On_PAS2C_NotifyGameZoneInfo(string gameID, string zoneID, int sessionID);
            void On_PAS2C_GetMonitorInfoResult(string svrtime, PtServerInfoList svrlist, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// One switch handles ids with both the PS2C and the PAS2C prefix. Every field is read
            /// in the order the handler's parameters are listed, and sessionID is passed through.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    case MsgId.PS2C_CommunitToClient: handler.On_PS2C_CommunitToClient(r.ReadShort(), r.ReadLong(), r.Read<PtByteList>(), sessionID); return true;
                    // This message reads no fields, so the handler gets only the sessionID.
                    case MsgId.PS2C_ActivePingCntTimeOut: handler.On_PS2C_ActivePingCntTimeOut(sessionID); return true;
                    case MsgId.PS2C_SendReconnXcode: handler.On_PS2C_SendReconnXcode(r.ReadString(), sessionID); return true;
                    // The success reply reads an int, a string and then two longs, with
                    // lastsvrmsgno before lastcntmsgno. The failure reply below reads errinfo
                    // first and then echoes the three reconnect fields.
                    case MsgId.PS2C_ReconnUseXcodeOK: handler.On_PS2C_ReconnUseXcodeOK(r.ReadInt(), r.ReadString(), r.ReadLong(), r.ReadLong(), sessionID); return true;
                    case MsgId.PS2C_ReconnUseXcodeFail: handler.On_PS2C_ReconnUseXcodeFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadString(), r.ReadLong(), sessionID); return true;
                    case MsgId.PAS2C_GetVersionResult: handler.On_PAS2C_GetVersionResult(r.ReadString(), sessionID); return true;
                    // port is read as a signed short, so here it ranges from -32768 to 32767. It
                    // sits between addr and currver, so the reads must stay string, string, short,
                    // string.
                    case MsgId.PAS2C_AllocEntryPSResult: handler.On_PAS2C_AllocEntryPSResult(r.ReadString(), r.ReadString(), r.ReadShort(), r.ReadString(), sessionID); return true;
                    case MsgId.PAS2C_NotifyGameZoneInfo: handler.On_PAS2C_NotifyGameZoneInfo(r.ReadString(), r.ReadString(), sessionID); return true;
                    case MsgId.PAS2C_GetMonitorInfoResult: handler.On_PAS2C_GetMonitorInfoResult(r.ReadString(), r.Read<PtServerInfoList>(), sessionID); return true;
                }
                // False means the id matched none of the cases here, and the handler was not
                // called.
                return false;
            }
        }
    }
}
