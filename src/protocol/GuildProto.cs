// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.GuildProto
{
    public static class ClientCallback
    {
        /// <summary>
        /// Each method creates a ProtoWriter with its MsgId, appends its parameters in declaration
        /// order and returns the bytes from ToArray; that order is the layout.
        /// </summary>
        public static class SendCallback
        {
            /// <summary>
            /// Create and Modify share the same four fields, string, int, string, string; Modify
            /// puts the int guildID in front, so the two payloads line up only after that first
            /// int.
            /// </summary>
            public static byte[] C2RS_CreateGuild(string guildName, int guildFlag, string guildPurpose, string guildBroad) { return new ProtoWriter(MsgId.C2RS_CreateGuild).Write(guildName).Write(guildFlag).Write(guildPurpose).Write(guildBroad).ToArray(); }
            public static byte[] C2RS_ModifyGuildInfo(int guildID, string guildName, int guildFlag, string guildPurpose, string guildBroad) { return new ProtoWriter(MsgId.C2RS_ModifyGuildInfo).Write(guildID).Write(guildName).Write(guildFlag).Write(guildPurpose).Write(guildBroad).ToArray(); }
            /// <summary>
            /// Paging values are ints here, while other protocols send pageno as a byte; pageno is
            /// written before numperpage.
            /// </summary>
            public static byte[] C2RS_GetGuildList(int pageno, int numperpage) { return new ProtoWriter(MsgId.C2RS_GetGuildList).Write(pageno).Write(numperpage).ToArray(); }
            public static byte[] C2RS_ViewGuild(int guildID) { return new ProtoWriter(MsgId.C2RS_ViewGuild).Write(guildID).ToArray(); }
            public static byte[] C2RS_SearchGuild(string guildName) { return new ProtoWriter(MsgId.C2RS_SearchGuild).Write(guildName).ToArray(); }
            /// <summary>
            /// This MsgId has the C2LS prefix rather than C2RS like the other guild messages; its
            /// payload is still a single int guildID.
            /// </summary>
            public static byte[] C2LS_ApplyJoinGuild(int guildID) { return new ProtoWriter(MsgId.C2LS_ApplyJoinGuild).Write(guildID).ToArray(); }
            /// <summary>
            /// Three ints: guildID, then pageno and numperpage as in the list request.
            /// </summary>
            public static byte[] C2RS_GetGuildJoinApplyList(int guildID, int pageno, int numperpage) { return new ProtoWriter(MsgId.C2RS_GetGuildJoinApplyList).Write(guildID).Write(pageno).Write(numperpage).ToArray(); }
            /// <summary>
            /// auditResult goes out as a byte after the two ints, with its value passed as given.
            /// </summary>
            public static byte[] C2RS_AuditGuildJoinApply(int guildID, int applyUserID, byte auditResult) { return new ProtoWriter(MsgId.C2RS_AuditGuildJoinApply).Write(guildID).Write(applyUserID).Write(auditResult).ToArray(); }
            public static byte[] C2RS_ViewGuildMember(int guildID, int viewedUserID) { return new ProtoWriter(MsgId.C2RS_ViewGuildMember).Write(guildID).Write(viewedUserID).ToArray(); }
            public static byte[] C2RS_GetGuildMemberList(int guildID, int pageno, int numperpage) { return new ProtoWriter(MsgId.C2RS_GetGuildMemberList).Write(guildID).Write(pageno).Write(numperpage).ToArray(); }
            public static byte[] C2RS_QuitGuild(int guildID) { return new ProtoWriter(MsgId.C2RS_QuitGuild).Write(guildID).ToArray(); }
            /// <summary>
            /// KickOff and ChangeGuildChairman both send guildID then a second user id as two ints,
            /// so only the MsgId separates them.
            /// </summary>
            public static byte[] C2RS_KickOffGuild(int guildID, int kickedUserID) { return new ProtoWriter(MsgId.C2RS_KickOffGuild).Write(guildID).Write(kickedUserID).ToArray(); }
            public static byte[] C2RS_ChangeGuildChairman(int guildID, int newChairmanUserID) { return new ProtoWriter(MsgId.C2RS_ChangeGuildChairman).Write(guildID).Write(newChairmanUserID).ToArray(); }
            public static byte[] C2RS_DisbandGuild(int guildID) { return new ProtoWriter(MsgId.C2RS_DisbandGuild).Write(guildID).ToArray(); }
            /// <summary>
            /// signInMode is a byte written after the int guildID.
            /// </summary>
            public static byte[] C2RS_GuildSignIn(int guildID, byte signInMode) { return new ProtoWriter(MsgId.C2RS_GuildSignIn).Write(guildID).Write(signInMode).ToArray(); }
            /// <summary>
            /// The only parameterless guild request; every other one starts with guildID except
            /// Create, GetGuildList and Search.
            /// </summary>
            public static byte[] C2RS_GetSpointOccupyInfo() { return new ProtoWriter(MsgId.C2RS_GetSpointOccupyInfo).ToArray(); }
            public static byte[] C2RS_GetSpointVieList(int guildID) { return new ProtoWriter(MsgId.C2RS_GetSpointVieList).Write(guildID).ToArray(); }
            public static byte[] C2RS_GetGuildSpointVie(int guildID) { return new ProtoWriter(MsgId.C2RS_GetGuildSpointVie).Write(guildID).ToArray(); }
            public static byte[] C2RS_GetSpointContributeList(int guildID) { return new ProtoWriter(MsgId.C2RS_GetSpointContributeList).Write(guildID).ToArray(); }
            public static byte[] C2RS_GetMySpointContribute(int guildID) { return new ProtoWriter(MsgId.C2RS_GetMySpointContribute).Write(guildID).ToArray(); }
            /// <summary>
            /// contributeNum is an int written after guildID with no bounds applied here.
            /// </summary>
            public static byte[] C2RS_GuildSpointContribute(int guildID, int contributeNum) { return new ProtoWriter(MsgId.C2RS_GuildSpointContribute).Write(guildID).Write(contributeNum).ToArray(); }
            public static byte[] C2RS_TakeSpointAward(int guildID) { return new ProtoWriter(MsgId.C2RS_TakeSpointAward).Write(guildID).ToArray(); }
            /// <summary>
            /// Takes the same single int as C2RS_TakeSpointAward under a different MsgId.
            /// </summary>
            public static byte[] C2RS_QuyTakeSpointAward(int guildID) { return new ProtoWriter(MsgId.C2RS_QuyTakeSpointAward).Write(guildID).ToArray(); }
            /// <summary>
            /// Writes guildid, then title, then context; the two strings are positional, so
            /// swapping them at the call site swaps them on the wire.
            /// </summary>
            public static byte[] C2RS_GuildBroadMail(int guildid, string title, string context) { return new ProtoWriter(MsgId.C2RS_GuildBroadMail).Write(guildid).Write(title).Write(context).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        public interface IReceiveRequest
        {
        }

        public static class ReceiveRequest
        {
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                // Nothing incoming is decoded for this protocol; Parse returns false for any data.
                return false;
            }
        }
    }
}
