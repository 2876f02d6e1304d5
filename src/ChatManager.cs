using UnityEngine;

/// <summary>
/// The chat of a player in the game, put on Net_Control once the game is entered.
/// </summary>
public class ChatManager : MonoBehaviour
{
	public static ChatManager instance;

	void Awake()
	{
		instance = this;
	}
}
