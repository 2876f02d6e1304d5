/*
 * Handles visited-log messages from the server through a lazily created singleton; the list
 * replies only log, while a newly added log is passed on to the house UI.
 */
using UnityEngine;

using protocol.VisitedLogProto;

public class NetVisitedLog : ClientRequest.IReceiveRequest
{
    private static NetVisitedLog sInstance;

    public NetVisitedLog()
    {

    }


    public static NetVisitedLog instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new NetVisitedLog();
            }
            return sInstance;
        }
    }
    
    //花季数据获取成功
    public void On_BS2C_GetMyVisitedLogListOK(byte pageno, byte totalpage, protocol.PtCntUserVisitedLogList visitedloglist, int sessionID)
    {
        Debuger.Log("On_BS2C_GetMyVisitedLogListOK");
    }

    //花季数据获取失败
    public void On_BS2C_GetMyVisitedLogListFail(protocol.PtKeyValueInfo errinfo, byte pageno, int sessionID)
    {
        Debuger.Log("On_BS2C_GetMyVisitedLogListFail");
    }

    //新增了花季回访记录
    public void On_BS2C_HasAddOneVisitedLog(protocol.PtCntUserVisitedLogInfo visitedlog, int followuserdogid, int sessionID)
    {
        Debuger.Log("On_BS2C_HasAddOneVisitedLog");
        // The log and followuserdogid reach UIHouse only if it exists; otherwise nothing keeps the
        // new entry.
        if (UIHouse.instance != null)
        {
            UIHouse.instance.ReceiveNoticeInfoToArrey(visitedlog,followuserdogid);
        }
    }
}
