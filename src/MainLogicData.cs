using System;
using protocol;

// The members of GameData that need the main logic (newGameMain, NetControl, UITutorial); they
// join the build with it.

public partial class GameData
{
	/// <summary>
	/// Once a loading ends, the tutorial hears of the tasks finished while no screen could show
	/// them; they stay queued until their award is taken.
	/// </summary>
	public void CheckFinishTask()
	{
		if (UITutorial.instance != null)
		{
			foreach (int taskId in FinishTaskList.ToArray())
			{
				UITutorial.instance.HasOneTaskFinished(taskId);
			}
		}
	}

	/// <summary>
	/// The visited player's dogs that are at home go into the scene's friend list.
	/// </summary>
	public void AddVisitUserDogs()
	{
		foreach (PtCntUserDogInfo dog in VisitUserRoleInfo.DogList)
		{
			if (dog.State != 1)
			{
				newGameMain.instance.AddDogInFriendsList(dog.DogItemID, dog.UserDogID, VisitUserRoleInfo.UserID);
			}
		}
	}

	/// <summary>
	/// A member is a player whose membership ends after the game time now.
	/// </summary>
	public bool CheckUserMember()
	{
		return !string.IsNullOrEmpty(RoleInfo.MemberExpireTime) && DataAnalysis.ConvertDateTime(RoleInfo.MemberExpireTime) > DataAnalysis.GetGameTime();
	}

	/// <summary>
	/// Uses num of this restore goods from the bag on a dog, adding the given time, maturity and gold.
	/// </summary>
	public void BagUseDogGoods(int userId, int userDogId, int goodsId, int num, int actTimeLen, int addedMaturity, int addedGold)
	{
		foreach (PtCntUserGoodsInfo goods in RoleInfo.GoodsBag)
		{
			if (goods.GoodsID == goodsId && goods.Num >= num)
			{
				for (int i = 0; i < num; i++)
				{
					NetControl.instance.netbase.UseDogRestoreGoods(userId, userDogId, goodsId, goods.UniqueID, actTimeLen, addedMaturity, addedGold, 0);
				}
				return;
			}
		}
	}
}
