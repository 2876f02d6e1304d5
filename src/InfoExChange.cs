using UnityEngine;

/// <summary>
/// The records the info panels show: the selected dog's, read from GameData each time, and the
/// panels refreshed when a reply changes the dog or the player.
/// </summary>
public class InfoExChange
{
	public static InfoExChange instance = new InfoExChange();

	public DogsLShowInfo CurDogShowInfo
	{
		get
		{
			return new DogsLShowInfo(GameData.instance.RoleInfo.UserID,
				GameData.instance.GetCntDogInfoByDogID(newGameMain.instance.selectDogManager.dog_id));
		}
	}

	/// <summary>
	/// Shows the selected dog's record again on each dog panel that is open.
	/// </summary>
	public void SetDogsInfo()
	{
		if (newGameMain.instance == null || newGameMain.instance.selectDogManager == null)
		{
			return;
		}
		foreach (UIDogsAttribute panel in Object.FindObjectsOfType<UIDogsAttribute>())
		{
			panel.ShowInfo(CurDogShowInfo);
		}
	}

	/// <summary>
	/// The player's record changed (dogs, gold bag, protection): the dog panels follow it.
	/// </summary>
	public void SetPlayerInfo()
	{
		SetDogsInfo();
	}

	/// <summary>
	/// A dog came from a chest: it is in GameData's list, and the panels show it.
	/// </summary>
	public void HasNewDog(protocol.PtCntUserDogInfo dog)
	{
		SetPlayerInfo();
	}
}
