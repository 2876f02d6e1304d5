/// <summary>
/// The map buttons that show a red point; the dog-action panel asks for Action's.
/// </summary>
public enum TipBtn
{
	Action
}

/// <summary>
/// The states of a message button (a UIStateToggleBtn state index).
/// </summary>
public enum EPetMsgButtonState
{
	Normal,
	Forbid
}
