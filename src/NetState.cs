/// <summary>
/// Whether NetBase holds a live link to the game's servers.
/// </summary>
public enum NetState { DisConnect, Connect }
