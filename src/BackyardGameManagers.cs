using UnityEngine;

/// <summary>
/// A backyard mini-game: keeps the best score the server holds for it (NetToyGame hands it in).
/// </summary>
public class BackyardGameManager<T> : MonoBehaviour where T : BackyardGameManager<T>
{
	public static T instance;
	public int OldTopScore;

	void Awake()
	{
		instance = (T)this;
	}

	public void GetOldTopScore(int score)
	{
		OldTopScore = score;
	}
}

public class RopeSkipManager : BackyardGameManager<RopeSkipManager>
{
	public bool IsPlaying;

	/// <summary>
	/// After the server has answered a round, the rope waits for the next one.
	/// </summary>
	public void ResetGameMode()
	{
		IsPlaying = false;
	}
}

public class ThrowCookiesManager : BackyardGameManager<ThrowCookiesManager>
{
}

public class PushBallManager : BackyardGameManager<PushBallManager>
{
}

public class HeadBallManager : BackyardGameManager<HeadBallManager>
{
}

public class GuessCupManager : BackyardGameManager<GuessCupManager>
{
}
