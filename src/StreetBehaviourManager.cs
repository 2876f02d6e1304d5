using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The other players' dogs walking the street: newGameMain hands each one in when it is built; all
/// are removed when the scene changes.
/// </summary>
public class StreetBehaviourManager : MonoBehaviour
{
	public static StreetBehaviourManager instance;
	public List<newGameMain.SceneDogs> StreetDogs = new List<newGameMain.SceneDogs>();

	void Awake()
	{
		instance = this;
	}

	public void ReceiveStreetDog(newGameMain.SceneDogs sd)
	{
		StreetDogs.Add(sd);
	}

	public void ClearAllStreetDogsForChangeScene()
	{
		foreach (newGameMain.SceneDogs sd in StreetDogs)
		{
			newGameMain.instance.RemoveDogInStreet(sd);
		}
		StreetDogs.Clear();
	}
}
