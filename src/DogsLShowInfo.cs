/// <summary>
/// Wraps one server dog record held in the base class's info and exposes each panel value as a
/// read-only property. Each read recomputes its value from info, mostly through DogsShowInfo
/// helpers, and only UserID is stored. DogsSize parses GetTime as a DateTime and passes the whole
/// days since game time to the growth text. FoodRed, WaterRed and CleanRed return false while
/// UserDogID is 0. Otherwise they take the helper's verdict, but clear it when the bag holds either
/// of their listed goods IDs.
/// </summary>
public class DogsLShowInfo : MiddleTransData<protocol.PtCntUserDogInfo>
{
	private int mUserID;

	#region 初始化

	public DogsLShowInfo()
	{
	}

	public DogsLShowInfo(int userid, protocol.PtCntUserDogInfo t)
	{
		UserID = userid;
		SetNewData(t);
	}

	#endregion 初始化

	public void SetDogsImage(SimpleSprite image)
	{
		DogsShowInfo.SetDogsImage(image, info.DogItemID);
	}

	#region 面板显示内容

	public int UserID
	{
		get { return mUserID; }
		set { mUserID = value; }
	}

	public string DogsName
	{
		get { return DataAnalysis.CheckSpechars(info.NickName); }
	}

	public string DogsEnergy
	{
		get { return DogsShowInfo.GetDogEnergy(info.Bones, info.C_MaxBones); }
	}

	public string DogsMatrity
	{
		get { return DogsShowInfo.GetDogMaturity(info.Maturity, info.C_MaxMaturity); }
	}

	public string DogsMatrityPercentText
	{
		get { return DogsShowInfo.GetDogMaturityPercentText(info.Maturity, info.C_MaxMaturity); }
	}

	public float DogsMatrityPercent
	{
		get { return DogsShowInfo.GetDogMaturityPercent(info.Maturity, info.C_MaxMaturity); }
	}

	public float DogsClean
	{
		get { return DogsShowInfo.GetPercDogsClean(info.Clean); }
	}

	public float DogsMood
	{
		get { return DogsShowInfo.GetPercDogsMood(info.Intimacy); }
	}

	public float DogsFood
	{
		get { return DogsShowInfo.GetPercDogsFood(info.Food); }
	}

	public float DogsWater
	{
		get { return DogsShowInfo.GetPercDogsWater(info.Water); }
	}

	public bool IsFullState
	{
		get { return DogsShowInfo.GetIsFullState(info.Food, info.Intimacy, info.Water, info.Clean); }
	}

	public bool FoodRed
	{
		get
		{
			if (info.UserDogID == 0)
			{
				return false;
			}
			bool redPoint = DogsShowInfo.GetFoodPoint(info.Food);
			if (redPoint)
			{
				foreach (protocol.PtCntUserGoodsInfo goods in GameData.instance.RoleInfo.GoodsBag)
				{
					if (goods.GoodsID == 1001 || goods.GoodsID == 1004)
					{
						redPoint = false;
						break;
					}
				}
			}
			return redPoint;
		}
	}

	public bool WaterRed
	{
		get
		{
			if (info.UserDogID == 0)
			{
				return false;
			}
			bool redPoint = DogsShowInfo.GetWaterPoint(info.Water);
			if (redPoint)
			{
				foreach (protocol.PtCntUserGoodsInfo goods in GameData.instance.RoleInfo.GoodsBag)
				{
					if (goods.GoodsID == 1002 || goods.GoodsID == 1005)
					{
						redPoint = false;
						break;
					}
				}
			}
			return redPoint;
		}
	}

	public bool CleanRed
	{
		get
		{
			if (info.UserDogID == 0)
			{
				return false;
			}
			bool redPoint = DogsShowInfo.GetCleanPoint(info.Clean);
			if (redPoint)
			{
				foreach (protocol.PtCntUserGoodsInfo goods in GameData.instance.RoleInfo.GoodsBag)
				{
					if (goods.GoodsID == 4001 || goods.GoodsID == 4002)
					{
						redPoint = false;
						break;
					}
				}
			}
			return redPoint;
		}
	}

	public int DogsUseId
	{
		get { return info.UserDogID; }
	}

	public System.DateTime NextDogsEnergyResumeTime
	{
		get { return DogsShowInfo.GetNextEnergyResumeTime(info.LastBonesCalcTime); }
	}

	public string DogsBirth
	{
		get { return DataAnalysis.ComputeBirth(info.GetTime); }
	}

	public string DogsBlood
	{
		get { return DogsShowInfo.GetDogsBlood(info.NoFullBlood); }
	}

	public string DogsBreed
	{
		get { return DogsShowInfo.GetDogsBreed(info.DogItemID); }
	}

	public string DogsCharm
	{
		get { return info.C_Charm.ToString(); }
	}

	public string DogsGeneration
	{
		get { return DogsShowInfo.GetDogGeneration(info.Generations); }
	}

	public string DogsHealth
	{
		get { return info.Health.ToString(); }
	}

	public string DogsSize
	{
		get
		{
			return GrowInfoConfig.GetGrowthProcessText((DataAnalysis.GetGameTime() - System.DateTime.Parse(info.GetTime)).Days);
		}
	}

	public string DogsStatus
	{
		get { return DogsShowInfo.GetDogsStatus(info.MarryState); }
	}

	public string DogsAge
	{
		get { return DogsShowInfo.GetDogAge(info.GetTime); }
	}

	public string DogsCharacter
	{
		get { return DogsShowInfo.GetDogCharacterName(info.Traits1); }
	}

	public string DogsHair
	{
		get { return DogsShowInfo.GetDogHair(info.DogItemID); }
	}

	public int DogsGender
	{
		get { return DogsShowInfo.GetDogsGender(info.Gender); }
	}

	public bool HasMarry
	{
		get { return DogsShowInfo.GetIsDogsMarried(info.MarryState); }
	}

	public bool IsPreg
	{
		get { return DogsShowInfo.GetIsPreg(info.Gender, info.FetationHealth); }
	}

	public bool HasPregDog
	{
		get { return DogsShowInfo.HasPreg(info.Gender, info.MarryState); }
	}

	public byte PregFetation
	{
		get { return DogsShowInfo.GetDogsFetation(info.Gender, info.FetationHealth); }
	}

	public string MarryData
	{
		get { return DogsShowInfo.GetDogsMarryDays(info.LastMarryTime); }
	}

	public string MarryDay
	{
		get { return DogsGameDefines.MARRY_DATE + DataAnalysis.ComputeBirth(info.LastMarryTime); }
	}

	public string PregnancyTime
	{
		get { return DogsShowInfo.GetDogPregTime(info.MarryState, info.LastParturitionTime); }
	}

	public string PregnancyState
	{
		get { return DogsShowInfo.GetDogPregState(IsPreg, info.MarryState); }
	}

	public string SizeGrowthPercent
	{
		get { return DogsShowInfo.GetDogGrowthPercent(info.GetTime); }
	}

	public string AttackValue
	{
		get { return DogsShowInfo.GetDogAttack(info).ToString(); }
	}

	public string DogsBaseCharm
	{
		get { return info.C_BaseCharm.ToString(); }
	}

	#endregion 面板显示内容
}
