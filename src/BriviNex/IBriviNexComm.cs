/*
 * Outgoing side of a BriviNex connection: Connect opens a link, SendMsg and CloseLink address it
 * by session ID, and Update is polled.
 */
using System.Collections;

namespace BriviNex
{
    /// <summary>
    /// 网络连接接口（BriviNexService 实现，HtNetLinkWork 持有）
    /// </summary>
    public interface IBriviNexComm
    {
        void Destroy();
        void Update(ref ArrayList updateStatList);
        int SendMsg(int sessionID, byte[] data);
        void CloseLink(int sessionID);
        void Connect(string host, int port, object refId);
    }
}
