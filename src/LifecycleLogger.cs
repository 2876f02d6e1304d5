/*
 * Logs a fixed marker line each time the component is enabled or disabled. Power is an iterator
 * that yields 1, then 0, then 0.
 */
using UnityEngine;
using System.Collections;
public class LifecycleLogger : MonoBehaviour
{
	public static IEnumerable Power()
	{
		int counter = 0;
		
		// returns 1
		int result = 1;
		yield return result;
		
		// returns 0
		yield return 0;
		
		yield return counter;
	}
	void OnDestroy()
	{
	}
	void OnEnable()
	{
		Debuger.Log("eeeeeeeeeeeeeeeeeeeeeeeeeeeeeee");
	}
	void OnDisable()
	{
		Debuger.Log("dddddddddddddddddddddddddddddddd");
	}
}
