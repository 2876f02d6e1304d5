/*
 * Round-trips a server message through ProtoWriter and ClientRequest.ReceiveRequest.Parse into a
 * handler, and checks that Parse rejects a message built for another protocol. The handler's fail
 * and add callbacks set SessionID to -1. A SessionID equal to the value passed to Parse therefore
 * shows that the OK callback was the one dispatched.
 */
using protocol;
using protocol.VisitedLogProto;
using Xunit;

public class ProtocolTests
{
    private class VisitedLogHandler : ClientRequest.IReceiveRequest
    {
        public byte PageNo;
        public byte TotalPage;
        public PtCntUserVisitedLogList List;
        public int SessionID;

        public void On_BS2C_GetMyVisitedLogListOK(byte pageno, byte totalpage, PtCntUserVisitedLogList visitedloglist, int sessionID)
        {
            PageNo = pageno;
            TotalPage = totalpage;
            List = visitedloglist;
            SessionID = sessionID;
        }

        public void On_BS2C_GetMyVisitedLogListFail(PtKeyValueInfo errinfo, byte pageno, int sessionID) { SessionID = -1; }
        public void On_BS2C_HasAddOneVisitedLog(PtCntUserVisitedLogInfo visitedlog, int followuserdogid, int sessionID) { SessionID = -1; }
    }

    [Fact]
    public void ServerMessageSurvivesCodecAndParse()
    {
        PtCntUserVisitedLogList list = new PtCntUserVisitedLogList();
        // A negative ID, multibyte text with a space, an empty string and a null exercise sign
        // handling, text encoding and the empty cases.
        list.Add(new PtCntUserVisitedLogInfo { VisitUserID = -70000, VisitRoleName = "小狗 Rex", VisitTime = "2015-02-09 10:00:00" });
        list.Add(new PtCntUserVisitedLogInfo { VisitUserID = 12, VisitRoleName = "", VisitTime = null });
        // Page 2 and total 200 are written as single bytes; 200 is outside the signed byte range,
        // so reading back 200 shows the byte stays unsigned.
        byte[] data = new ProtoWriter(MsgId.BS2C_GetMyVisitedLogListOK).Write((byte)2).Write((byte)200).Write(list).ToArray();

        VisitedLogHandler handler = new VisitedLogHandler();
        Assert.True(ClientRequest.ReceiveRequest.Parse(handler, data, 7));

        // The first two bytes hold the message id as a 16-bit value, read by BitConverter in host
        // byte order.
        Assert.Equal(MsgId.BS2C_GetMyVisitedLogListOK, System.BitConverter.ToInt16(data, 0));
        Assert.Equal(7, handler.SessionID);
        Assert.Equal(2, handler.PageNo);
        Assert.Equal(200, handler.TotalPage);
        Assert.Equal(2, handler.List.Count);
        Assert.Equal(-70000, handler.List[0].VisitUserID);
        Assert.Equal("小狗 Rex", handler.List[0].VisitRoleName);
        Assert.Equal("2015-02-09 10:00:00", handler.List[0].VisitTime);
        Assert.Equal(12, handler.List[1].VisitUserID);
        // The null VisitTime comes back as an empty string, so the codec does not tell null from
        // empty.
        Assert.Equal("", handler.List[1].VisitTime);
    }

    [Fact]
    public void ParseLeavesAnotherProtosMessage()
    {
        VisitedLogHandler handler = new VisitedLogHandler();
        // A request from the task protocol: Parse must return false without calling any handler
        // method, leaving SessionID at its default 0.
        byte[] data = protocol.TaskProto.ClientCallback.SendCallback.C2LS_GetTaskList(1);

        Assert.False(ClientRequest.ReceiveRequest.Parse(handler, data, 7));
        Assert.Equal(0, handler.SessionID);
    }
}
