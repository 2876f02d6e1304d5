using System.Collections.Generic;
using protocol;

/// <summary>
/// The lucky-draw turnplates, by group, as the server last sent them.
/// </summary>
public static class TurnplateConfig
{
	public static Dictionary<int, PtLuckyDrawItemList> Turnplates = new Dictionary<int, PtLuckyDrawItemList>();

	public static void ReSetTurnplateFromServer(int groupID, PtLuckyDrawItemList luckyDrawItemList)
	{
		Turnplates[groupID] = luckyDrawItemList;
	}
}
