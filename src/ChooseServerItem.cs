using System.Collections.Generic;

/// <summary>
/// One game server of the list the web server sends: one "name,host,port" a line.
/// </summary>
public class ChooseServerItem
{
	public string Server;
	public string IP;
	public short Port;

	public static ChooseServerItem CurChooseServerItem;
	static string defaultServer = string.Empty;

	public static List<ChooseServerItem> GetChooseServerList(object listText)
	{
		List<ChooseServerItem> items = new List<ChooseServerItem>();
		foreach (string line in ((string)listText).Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = line.Split(',');
			if (parts.Length >= 3)
			{
				items.Add(new ChooseServerItem { Server = parts[0].Trim(), IP = parts[1].Trim(), Port = short.Parse(parts[2]) });
			}
		}
		return items;
	}

	/// <summary>
	/// The server to name when the player has chosen none: DownAddr of the update answer.
	/// </summary>
	public static void SetGameServerDefaultSelectOptions(string server)
	{
		defaultServer = server;
	}

	/// <summary>
	/// Chooses the player's saved server, else the default one, else the first of the list, and
	/// points the login at it.
	/// </summary>
	public static void SetNewerstServer(object listText)
	{
		List<ChooseServerItem> items = GetChooseServerList(listText);
		if (items.Count == 0)
		{
			return;
		}
		string saved = NativeDataManager.TypeGetServerChoice();
		CurChooseServerItem = items.Find(i => i.Server == saved) ?? items.Find(i => i.Server == defaultServer) ?? items[0];
		DogsGameDefines.LAST_GAME_NETWORK_IP = CurChooseServerItem.IP;
		DogsGameDefines.LAST_GAME_PORT = CurChooseServerItem.Port;
	}
}
