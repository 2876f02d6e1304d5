// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol.ToyGameProto
{
    public static class ClientCallback
    {
        /// <summary>
        /// All five Play requests share one layout of three ints (userdogid, toygoodsid and
        /// newscore) and differ only by message id. GetGameScore instead writes an int, a short and
        /// a byte.
        /// </summary>
        public static class SendCallback
        {
            /// <summary>
            /// gameid is written as a short and gamemode as a byte. Both GetGameScore replies read
            /// them back with the same widths.
            /// </summary>
            public static byte[] C2LS_GetGameScore(int userdogid, short gameid, byte gamemode) { return new ProtoWriter(MsgId.C2LS_GetGameScore).Write(userdogid).Write(gameid).Write(gamemode).ToArray(); }
            public static byte[] C2LS_PlayJumpRopeGame(int userdogid, int toygoodsid, int newscore) { return new ProtoWriter(MsgId.C2LS_PlayJumpRopeGame).Write(userdogid).Write(toygoodsid).Write(newscore).ToArray(); }
            public static byte[] C2LS_PlayThrowCookieGame(int userdogid, int toygoodsid, int newscore) { return new ProtoWriter(MsgId.C2LS_PlayThrowCookieGame).Write(userdogid).Write(toygoodsid).Write(newscore).ToArray(); }
            public static byte[] C2LS_PlayHeadBallGame(int userdogid, int toygoodsid, int newscore) { return new ProtoWriter(MsgId.C2LS_PlayHeadBallGame).Write(userdogid).Write(toygoodsid).Write(newscore).ToArray(); }
            public static byte[] C2LS_PlayGuessCookieGame(int userdogid, int toygoodsid, int newscore) { return new ProtoWriter(MsgId.C2LS_PlayGuessCookieGame).Write(userdogid).Write(toygoodsid).Write(newscore).ToArray(); }
            /// <summary>
            /// The push-ball request has the same three-int layout as the other games, though its
            /// success reply carries one more field.
            /// </summary>
            public static byte[] C2LS_PlayPushBallGame(int userdogid, int toygoodsid, int newscore) { return new ProtoWriter(MsgId.C2LS_PlayPushBallGame).Write(userdogid).Write(toygoodsid).Write(newscore).ToArray(); }
        }
    }

    public static class ClientRequest
    {
        /// <summary>
        /// Every Fail callback takes errinfo followed by the request's own fields echoed back.
        /// Every OK callback starts with those same fields and then adds results.
        /// </summary>
        public interface IReceiveRequest
        {
            void On_LS2C_GetGameScoreFail(PtKeyValueInfo errinfo, int userdogid, short gameid, byte gamemode, int sessionID);
            void On_LS2C_GetGameScoreOK(int userdogid, short gameid, byte gamemode, int score, string recTime, int updateTimes, int sessionID);
            void On_LS2C_PlayJumpRopeGameFail(PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID);
            /// <summary>
            /// After the three echoed ints, the success shape is: a byte updateScore, an int
            /// currScore, a string recTime, an int updateTimes, ints consumedbones and
            /// awardmaturity, a byte addedhealth and an int awardexp. Two of these are single
            /// bytes, so reading either as an int would shift every later field.
            /// </summary>
            void On_LS2C_PlayJumpRopeGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID);
            void On_LS2C_PlayThrowCookieGameFail(PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID);
            void On_LS2C_PlayThrowCookieGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID);
            void On_LS2C_PlayHeadBallGameFail(PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID);
            void On_LS2C_PlayHeadBallGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID);
            void On_LS2C_PlayGuessCookieGameFail(PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID);
            void On_LS2C_PlayGuessCookieGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID);
            void On_LS2C_PlayPushBallGameFail(PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID);
            /// <summary>
            /// This is the only OK callback with awardgold, an extra int after awardexp and before
            /// sessionID.
            /// </summary>
            void On_LS2C_PlayPushBallGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int awardgold, int sessionID);
        }

        public static class ReceiveRequest
        {
            /// <summary>
            /// C# evaluates arguments left to right, so each case reads the payload in parameter
            /// order. For example, the JumpRope OK case reads int, int, int, byte, int, string,
            /// int, int, int, byte, int: eleven reads in all. sessionID never comes from the
            /// payload.
            /// </summary>
            public static bool Parse(IReceiveRequest handler, byte[] data, int sessionID)
            {
                ProtoReader r = new ProtoReader(data);
                switch (r.Id)
                {
                    // After errinfo this reads an int, a short and a byte, matching the widths
                    // written by C2LS_GetGameScore.
                    case MsgId.LS2C_GetGameScoreFail: handler.On_LS2C_GetGameScoreFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadShort(), r.ReadByte(), sessionID); return true;
                    // This reads the same int, short and byte, then score as an int, recTime as a
                    // string and updateTimes as an int.
                    case MsgId.LS2C_GetGameScoreOK: handler.On_LS2C_GetGameScoreOK(r.ReadInt(), r.ReadShort(), r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), sessionID); return true;
                    // The four failure cases for the Play games share one shape: errinfo, then the
                    // three echoed ints.
                    case MsgId.LS2C_PlayJumpRopeGameFail: handler.On_LS2C_PlayJumpRopeGameFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayJumpRopeGameOK: handler.On_LS2C_PlayJumpRopeGameOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayThrowCookieGameFail: handler.On_LS2C_PlayThrowCookieGameFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayThrowCookieGameOK: handler.On_LS2C_PlayThrowCookieGameOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayHeadBallGameFail: handler.On_LS2C_PlayHeadBallGameFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayHeadBallGameOK: handler.On_LS2C_PlayHeadBallGameOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayGuessCookieGameFail: handler.On_LS2C_PlayGuessCookieGameFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayGuessCookieGameOK: handler.On_LS2C_PlayGuessCookieGameOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), sessionID); return true;
                    case MsgId.LS2C_PlayPushBallGameFail: handler.On_LS2C_PlayPushBallGameFail(r.Read<PtKeyValueInfo>(), r.ReadInt(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                    // This case makes twelve reads, against eleven for the other games, and the
                    // last ReadInt is awardgold. Copying another game's case onto this id would
                    // leave that final int unread and drop awardgold from the call.
                    case MsgId.LS2C_PlayPushBallGameOK: handler.On_LS2C_PlayPushBallGameOK(r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadString(), r.ReadInt(), r.ReadInt(), r.ReadInt(), r.ReadByte(), r.ReadInt(), r.ReadInt(), sessionID); return true;
                }
                // False means the id matched none of the toy-game replies, and the handler was not
                // called.
                return false;
            }
        }
    }
}
