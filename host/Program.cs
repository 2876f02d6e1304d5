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
		Console.WriteLine("scene GameStart; commands: wait <seconds>, tap <path>, type <path> <text>, key <KeyCode>, click <x> <y>, slide <path> <value>, scroll <path> <position>, show, scene, quit");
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
				case "click":
					Console.WriteLine(Click(arg));
					break;
				case "slide":
					Console.WriteLine(Set(arg, EZGUIHost.Slide) ? "slid " + arg : "no slider at " + arg);
					Scenes.Run(0f, 1f);
					break;
				case "scroll":
					Console.WriteLine(Set(arg, Scroll) ? "scrolled " + arg : "no list at " + arg);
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

	/// <summary>"path value": the last word is the value for the object at the path.</summary>
	static bool Set(string pathAndValue, Func<GameObject, float, bool> set)
	{
		int space = pathAndValue.LastIndexOf(' ');
		float value;
		GameObject go = space < 0 ? null : Scenes.Find(pathAndValue.Substring(0, space));
		return go != null && float.TryParse(pathAndValue.Substring(space + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && set(go, value);
	}

	/// <summary>Scrolls the list on the object to the position, 0 the top and 1 the bottom, as a drag does.</summary>
	static bool Scroll(GameObject go, float position)
	{
		UIScrollList list = go.GetComponent<UIScrollList>();
		if (list == null)
			return false;
		list.ScrollPosition = position;
		return true;
	}

	/// <summary>A press and release of the mouse at the screen point; tells which particles then play and where.</summary>
	static string Click(string xy)
	{
		string[] words = xy.Split(' ');
		Vector3 at = new Vector3(float.Parse(words[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), 0f);
		Input.SetMouseButton(0, true, at);
		Scenes.Run(0f, 1f);
		Input.SetMouseButton(0, false, at);
		Scenes.Run(0f, 1f);
		string said = "clicked at " + at;
		foreach (ParticleSystem ps in UnityEngine.Object.FindObjectsOfType<ParticleSystem>())
			if (ps.isPlaying)
				said += "; " + ps.name + " plays at " + ps.transform.position;
		return said;
	}
}
