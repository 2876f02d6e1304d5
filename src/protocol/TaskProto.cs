// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.TaskProto
{
    public static class ClientCallback
    {
        public static class SendCallback
        {
            /// <summary>
            /// tasktype is one byte. Both task-list replies hand the same byte back to the handler.
            /// </summary>
            public static byte[] C2LS_GetTaskList(byte tasktype) { return new ProtoWriter(MsgId.C2LS_GetTaskList).Write(tasktype).ToArray(); }
            /// <summary>
            /// DirectFinishTask and TakeTaskAward share one layout, a single int taskid, and differ
            /// only by message id.
            /// </summary>
            public static byte[] C2LS_DirectFinishTask(int taskid) { return new ProtoWriter(MsgId.C2LS_DirectFinishTask).Write(taskid).ToArray(); }
            public static byte[] C2LS_TakeTaskAward(int taskid) { return new ProtoWriter(MsgId.C2LS_TakeTaskAward).Write(taskid).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
            /// <summary>
            /// HasOneTaskFinished and HasOneTaskAppear carry only a PtCntUserTaskInfo and echo no
            /// request field. The other six callbacks pass back the tasktype or taskid from a
            /// request.
            /// </summary>
            void On_LS2C_HasOneTaskFinished(PtCntUserTaskInfo usertask, int sessionID);
            void On_LS2C_HasOneTaskAppear(PtCntUserTaskInfo usertask, int sessionID);
            void On_LS2C_GetTaskListFail(PtKeyValueInfo errinfo, byte tasktype, int sessionID);
            void On_LS2C_GetTaskListOK(byte tasktype, PtCntUserTaskList taskList, int sessionID);
            void On_LS2C_DirectFinishTaskFail(PtKeyValueInfo errinfo, int taskid, int sessionID);
            void On_LS2C_DirectFinishTaskOK(int taskid, int sessionID);
            void On_LS2C_TakeTaskAwardFail(PtKeyValueInfo errinfo, int taskid, int sessionID);
            void On_LS2C_TakeTaskAwardOK(int taskid, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// Each case reads fields left to right in parameter order, and sessionID is passed
            /// through. When the id matches no case, nothing is read beyond the id and the handler
            /// is not called.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    case MsgId.LS2C_HasOneTaskFinished: handler.On_LS2C_HasOneTaskFinished(r.Read<PtCntUserTaskInfo>(), sessionID); return true;
                    case MsgId.LS2C_HasOneTaskAppear: handler.On_LS2C_HasOneTaskAppear(r.Read<PtCntUserTaskInfo>(), sessionID); return true;
                    // The failure reply reads errinfo before tasktype, while the success reply
                    // reads tasktype before the list. Each case therefore keeps its own order.
                    case MsgId.LS2C_GetTaskListFail: handler.On_LS2C_GetTaskListFail(r.Read<PtKeyValueInfo>(), r.ReadByte(), sessionID); return true;
                    case MsgId.LS2C_GetTaskListOK: handler.On_LS2C_GetTaskListOK(r.ReadByte(), r.Read<PtCntUserTaskList>(), sessionID); return true;
                    // The failure and success replies for both task actions read the int taskid.
                    // In the failure case errinfo comes first.
                    case MsgId.LS2C_DirectFinishTaskFail: handler.On_LS2C_DirectFinishTaskFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_DirectFinishTaskOK: handler.On_LS2C_DirectFinishTaskOK(r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeTaskAwardFail: handler.On_LS2C_TakeTaskAwardFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_TakeTaskAwardOK: handler.On_LS2C_TakeTaskAwardOK(r.ReadInt(), sessionID); return true;
                }
                // False means the id matched none of the eight task messages.
                return false;
            }
        }
    }
}
