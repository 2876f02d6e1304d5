using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The component on each dog model: who owns it, its avatar (the clothes it wears), its AI target
/// and state machine, its character and care and pregnancy marks.
/// </summary>
public class AllPetManager : MonoBehaviour
{
	public enum _PET_STATE
	{
		PET_BACK_SCREEN,
		PET_MOVE_SCREEN
	}

	public int user_id;
	public int dog_id;
	public int dog_itemid;
	public int character;
	public int IllnessFlag;
	public string AItarget = string.Empty;
	public string curState = "idle";
	public bool IsFetation;
	public _PET_STATE petState = _PET_STATE.PET_BACK_SCREEN;
	public AlterAvatar alteravatar;
	public Material mShadowMaterial;
	public const float StateSeconds = 5f;

	void Awake()
	{
		alteravatar = new AlterAvatar(this);
		Transform shadow = transform.Find("shadow");
		if (shadow != null && shadow.renderer != null)
		{
			mShadowMaterial = shadow.renderer.material;
		}
	}

	public void SetDogInfo(int user, int dog, int item)
	{
		user_id = user;
		dog_id = dog;
		dog_itemid = item;
	}

	/// <summary>
	/// 99 marks a newborn.
	/// </summary>
	public void SetCharacter(int characterID)
	{
		character = characterID;
	}

	/// <summary>
	/// The scene whose points the dog's AI walks between.
	/// </summary>
	public void ReSetAItarget(string sceneName)
	{
		AItarget = sceneName;
	}

	/// <summary>
	/// The state machine starts again from idle, with the idle clip, and steps every few seconds.
	/// </summary>
	public void ResetSM()
	{
		curState = "idle";
		if (animation != null)
		{
			animation.Play("golden_stand_idle");
		}
		CancelInvoke("NextState");
		InvokeRepeating("NextState", StateSeconds, StateSeconds);
	}

	/// <summary>
	/// The state the dog goes on to from the current one, drawn by the rates of StateMachineConfig;
	/// it stays when the state leads nowhere.
	/// </summary>
	public string NextState()
	{
		List<XmlElement> next = StateMachineConfig.GetNextStates(curState);
		int total = 0;
		foreach (XmlElement ele in next)
		{
			total += int.Parse(ele.GetAttribute("Rate"));
		}
		int roll = Random.Range(0, total);
		foreach (XmlElement ele in next)
		{
			roll -= int.Parse(ele.GetAttribute("Rate"));
			if (roll < 0)
			{
				curState = ele.GetAttribute("Next");
				break;
			}
		}
		return curState;
	}

	/// <summary>
	/// The illness mark over the dog shows while it is ill.
	/// </summary>
	public void CareFlagSet()
	{
		Transform illnessMark = transform.Find("IllnessFlag");
		if (illnessMark != null)
		{
			illnessMark.gameObject.SetActive(IllnessFlag > 0);
		}
	}

	/// <summary>
	/// A dog off the screen is hidden with its controller; back on the screen it shows again.
	/// </summary>
	public void ChangePetState(_PET_STATE state)
	{
		petState = state;
		GameObject dog = transform.parent != null ? transform.parent.gameObject : gameObject;
		dog.SetActive(state == _PET_STATE.PET_BACK_SCREEN);
	}

	/// <summary>
	/// A female with a fetation health above 0 carries puppies.
	/// </summary>
	public void ChangeDogFetationState(int gender, int health)
	{
		IsFetation = DogsShowInfo.GetIsPreg((byte)gender, health);
	}

	public void DestoryPetObject()
	{
		CancelInvoke();
		alteravatar.Clear();
	}
}

/// <summary>
/// A dog's avatar: the clothes it wears are the children of the model named after a cloth of the
/// goods config.
/// </summary>
public class AlterAvatar
{
	private AllPetManager mPet;
	private int mUserDogID;
	private int mDogItemID;
	private List<GameObject> mCloth = new List<GameObject>();

	public AlterAvatar(AllPetManager pet)
	{
		mPet = pet;
	}

	private List<GameObject> WornCloth()
	{
		mCloth.RemoveAll(c => c == null);
		foreach (Transform t in mPet.GetComponentsInChildren<Transform>())
		{
			foreach (int id in GoodsManager.instance.Cloth_StortList)
			{
				if (GoodsManager.instance.Cloth_GetDictInfo(id).GoodsName == t.name && !mCloth.Contains(t.gameObject))
				{
					mCloth.Add(t.gameObject);
				}
			}
		}
		return mCloth;
	}

	public void PutOffAllClothForWashing()
	{
		foreach (GameObject cloth in WornCloth())
		{
			cloth.SetActive(false);
		}
	}

	public void PutOnAllClothForWashing()
	{
		foreach (GameObject cloth in WornCloth())
		{
			cloth.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the dog's own body parts again (after a tattoo preview hid them).
	/// </summary>
	public void ShowPetPart()
	{
		foreach (Transform t in mPet.GetComponentsInChildren<Transform>())
		{
			if (t.name.StartsWith("dog_"))
			{
				t.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The worn clothes become one mesh with the body: only those shown stay in the list.
	/// </summary>
	public void CombineMesh()
	{
		WornCloth().RemoveAll(c => !c.activeSelf);
	}

	/// <summary>
	/// Writes the worn clothes with their bone paths to the log, for the avatar config.
	/// </summary>
	public void GetAvatarInfoForConfig()
	{
		foreach (GameObject cloth in WornCloth())
		{
			Debuger.Log(mDogItemID + ":" + cloth.name + ":" + HelperTool.FillSkeletonPart(cloth.transform.parent.name));
		}
	}

	public void DogInfoReSet(int userDogID, int dogItemID)
	{
		mUserDogID = userDogID;
		mDogItemID = dogItemID;
	}

	public void Clear()
	{
		mCloth.Clear();
	}
}
