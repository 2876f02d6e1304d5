using UnityEngine;

/// <summary>
/// The house furniture manager: takes the tutorial's collect task while it is current.
/// </summary>
public class FurniControlManager : MonoBehaviour
{
	public static FurniControlManager instance;
	public bool CollectTask;

	void Awake()
	{
		instance = this;
	}

	public void DisposeCollectTask()
	{
		CollectTask = true;
	}
}

/// <summary>
/// The street manager: takes the tutorial's street event task while it is current.
/// </summary>
public class StreetManager : MonoBehaviour
{
	public static StreetManager instance;
	public bool EventTask;

	void Awake()
	{
		instance = this;
	}

	public void DisposeEventTask()
	{
		EventTask = true;
	}
}

/// <summary>
/// The park's touch ray: takes the tutorial's catch-an-animal task while it is current.
/// </summary>
public class ParkRayCast : MonoBehaviour
{
	public static ParkRayCast instance;
	public bool CatchAnimalTask;

	void Awake()
	{
		instance = this;
	}

	public void DisposeCatchAnimalTask()
	{
		CatchAnimalTask = true;
	}
}

/// <summary>
/// The drops the dogs leave in the house: its children, collected all at once when the scene
/// changes.
/// </summary>
public class GetDropManager : MonoBehaviour
{
	public static GetDropManager instance;

	void Awake()
	{
		instance = this;
	}

	public void CollectAllDrops()
	{
		foreach (Transform drop in GetComponentsInChildren<Transform>())
		{
			if (drop != transform)
			{
				Destroy(drop.gameObject);
			}
		}
	}
}
