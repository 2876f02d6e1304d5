using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions queued from other threads (the socket callbacks) on the main thread, each frame.
/// </summary>
public class Loom : MonoBehaviour
{
	public static Loom Current;
	private List<Action> mQueue = new List<Action>();

	/// <summary>
	/// Made once, on the main thread, and kept across scenes.
	/// </summary>
	public static void Initialize()
	{
		if (Current == null)
		{
			GameObject go = new GameObject("Loom");
			DontDestroyOnLoad(go);
			Current = go.AddComponent<Loom>();
		}
	}

	public void QueueOnMainThread(Action action)
	{
		lock (mQueue)
		{
			mQueue.Add(action);
		}
	}

	void Update()
	{
		Action[] actions;
		lock (mQueue)
		{
			actions = mQueue.ToArray();
			mQueue.Clear();
		}
		foreach (Action action in actions)
		{
			action();
		}
	}
}
