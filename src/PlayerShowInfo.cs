/// <summary>
/// How a player's record shows.
/// </summary>
public static class PlayerShowInfo
{
	/// <summary>
	/// Any value above 0 is a VIP level.
	/// </summary>
	public static bool IsVIPs(byte isVip)
	{
		return isVip > 0;
	}
}
