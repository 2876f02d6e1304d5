/*
 * Callbacks of a BriviNex connection: a success hands over the session ID that later receives and
 * closes use, and a failure carries only the refId.
 */
namespace BriviNex
{
    /// <summary>
    /// 网络事件接口（HtNetLinkWork 实现）
    /// </summary>
    public interface IBriviNexEvent
    {
        void OnClose(int sessionID, string reason);
        void OnConnect(int sessionID, object refId);
        void OnConnectFail(object refId, string reason);
        void OnReceive(int sessionID, byte[] data);
    }
}
