using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat of a player in the game, put on Net_Control once the game is entered: it keeps the
/// lines that came in, the newest last, up to MaxLines.
/// </summary>
public class ChatManager : MonoBehaviour
{
	public const int MaxLines = 50;
	public static ChatManager instance;
	public List<string> Lines = new List<string>();

	void Awake()
	{
		instance = this;
	}

	public void AddLine(string line)
	{
		Lines.Add(line);
		if (Lines.Count > MaxLines)
		{
			Lines.RemoveAt(0);
		}
	}
}
