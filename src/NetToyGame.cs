/*
 * Handles mini-game replies from the server through a lazily created singleton. Score lookups go
 * to whichever game manager singleton exists and always to GameData. Play results close the house
 * UI's waiting indicator and, on success, pass the rewards to UIHouse.BackyardGameAward under a
 * game number. These numbers match the score switch: 1 rope skip, 2 throw cookies, 3 head ball, 4
 * push ball, 5 guess cup.
 */
using UnityEngine;

using protocol.ToyGameProto;

public class NetToyGame : ClientRequest.IReceiveRequest
{
    private static NetToyGame sInstance;

    public NetToyGame()
    {

    }


    public static NetToyGame instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new NetToyGame();
            }
            return sInstance;
        }
    }
    
    /// <summary>
    /// Failure only logs, and no manager receives an old top score.
    /// </summary>
    public void On_LS2C_GetGameScoreFail(protocol.PtKeyValueInfo errinfo, int userdogid, short gameid, byte gamemode, int sessionID)
    {
        Debuger.Log("On_LS2C_GetGameScoreFail");
    }

    public void On_LS2C_GetGameScoreOK(int userdogid, short gameid, byte gamemode, int score, string recTime, int updateTimes, int sessionID)
    {
        Debuger.Log("On_LS2C_GetGameScoreOK  " + gameid + "  " + score);
        // Each manager singleton is null-checked and an absent one is skipped; ids outside 1 to 5
        // reach only GameData.
        switch (gameid)
        {
            case 1:
		if(RopeSkipManager.instance != null)
               		 RopeSkipManager.instance.GetOldTopScore(score);
                break;
            case 2:
		if(ThrowCookiesManager.instance != null)
                	ThrowCookiesManager.instance.GetOldTopScore(score);
                break;
            case 3:
		if(HeadBallManager.instance != null)
                	HeadBallManager.instance.GetOldTopScore(score);
                break;
            case 4:
		if(PushBallManager.instance != null)
                	PushBallManager.instance.GetOldTopScore(score);
                break;
	    case 5:
		if(GuessCupManager.instance != null)
                	GuessCupManager.instance.GetOldTopScore(score);
                break;
        }
        // Runs for every game id, whether or not a manager took the score.
        GameData.instance.SetGameInfo(gameid, gamemode, score);
    }

    public void On_LS2C_PlayJumpRopeGameFail(protocol.PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayJumpRopeGameFail");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            // Rope skip resets its game mode on failure as well as on success, but only when the
            // house UI exists.
            RopeSkipManager.instance.ResetGameMode();
        }
    }

    public void On_LS2C_PlayJumpRopeGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayJumpRopeGameOK");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            // The arguments are game number, maturity, added health, experience and gold; every
            // game except push ball passes 0 gold.
            UIHouse.instance.BackyardGameAward(1, awardmaturity, addedhealth, awardexp,0);
            RopeSkipManager.instance.ResetGameMode();
      
        }
    }
    public void On_LS2C_PlayThrowCookieGameFail(protocol.PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayThrowCookieGameFail");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
        }
    }

    public void On_LS2C_PlayThrowCookieGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayThrowCookieGameOK"); 
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);

            // Game number 2 matches the id ThrowCookiesManager uses for scores.
            UIHouse.instance.BackyardGameAward(2, awardmaturity, addedhealth, awardexp,0);
        }
    }

    public void On_LS2C_PlayHeadBallGameFail(protocol.PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayHeadBallGameFail");
        if (UIHouse.instance != null)
        {
            // Failure only closes the waiting indicator, and no game manager is reset.
            UIHouse.instance.OPCloseConectingWaiting(false);
        }
    }
    public void On_LS2C_PlayHeadBallGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayHeadBallGameOK");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            // Game number 3 matches the id HeadBallManager uses for scores.
            UIHouse.instance.BackyardGameAward(3, awardmaturity, addedhealth, awardexp,0);
        }
    }

    public void On_LS2C_PlayGuessCookieGameFail(protocol.PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayGuessCookieGameFail");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
        }
    }
    public void On_LS2C_PlayGuessCookieGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayGuessCookieGameOK");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            // The guess cookie game reports as number 5, the id GuessCupManager uses for scores.
            UIHouse.instance.BackyardGameAward(5, awardmaturity, addedhealth, awardexp,0);
        }
    }
    //小究决勇夺杯 
    public void On_LS2C_PlayPushBallGameFail(protocol.PtKeyValueInfo errinfo, int userdogid, int toygoodsid, int newscore, int sessionID)
    {
        // Unlike the other failure logs, this one adds the error value and the toy goods id.
        Debuger.Log("On_LS2C_PlayPushBallGameFail" + errinfo.Value + "  " + toygoodsid);
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
        }
    }
    public void On_LS2C_PlayPushBallGameOK(int userdogid, int toygoodsid, int newscore, byte updateScore, int currScore, string recTime, int updateTimes, int consumedbones, int awardmaturity, byte addedhealth, int awardexp, int awardgold, int sessionID)
    {
        Debuger.Log("On_LS2C_PlayPushBallGameOK");
        if (UIHouse.instance != null)
        {
            UIHouse.instance.OPCloseConectingWaiting(false);
            // Push ball is the only game here whose reward includes gold, passed as the last
            // argument.
            UIHouse.instance.BackyardGameAward(4, awardmaturity, addedhealth, awardexp, awardgold);
        }
    }
}
