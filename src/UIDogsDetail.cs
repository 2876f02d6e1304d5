using System.Collections.Generic;

/// <summary>
/// The dog detail panel: which of its items has its detail open.
/// </summary>
public static class UIDogsDetail
{
	private static Dictionary<object, bool> mOpen = new Dictionary<object, bool>();

	public static bool Get_beOpen(object owner)
	{
		bool open;
		return mOpen.TryGetValue(owner, out open) && open;
	}

	public static void Set_beOpen(object owner, bool open)
	{
		mOpen[owner] = open;
	}
}
