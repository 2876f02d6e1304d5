using UnityEngine;

/// <summary>
/// The game's input, read through the engine's mouse (a touch is the left button).
/// </summary>
public static class GameInput
{
	public static bool GetMouseButtonDown(int button)
	{
		return Input.GetMouseButtonDown(button);
	}

	public static bool GetMouseButtonUp(int button)
	{
		return Input.GetMouseButtonUp(button);
	}

	public static bool GetMouseButton(int button)
	{
		return Input.GetMouseButton(button);
	}

	public static Vector3 mousePosition
	{
		get { return Input.mousePosition; }
	}
}
