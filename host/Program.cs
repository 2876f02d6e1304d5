// The engine's part, in place of the Unity player: builds the GameStart scene, runs frames and reads
// commands from standard input, one a line; its output is what a player reads instead of the screen.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Scenes.Load("GameStart");
		Console.WriteLine("scene GameStart; commands: wait <seconds>, tap <path>, type <path> <text>, key <KeyCode>, show, scene, quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
			switch (words[0])
			{
				case "wait":
					Scenes.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture), 1f);
					break;
				case "tap":
					Console.WriteLine(Scenes.Tap(arg) ? "tapped " + arg : "nothing to tap at " + arg);
					Scenes.Run(0f, 1f);
					break;
				case "type":
					Console.WriteLine(Scenes.Type(arg) ? "typed " + arg : "no text field at " + arg);
					Scenes.Run(0f, 1f);
					break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
					Scenes.Run(0f, 1f);
					break;
				case "show":
					Console.Write(EZGUIHost.Describe());
					break;
				case "scene":
					Console.WriteLine(Application.loadedLevelName);
					break;
				case "quit":
					Application.Quit();
					return;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		Application.Quit();
	}
}
