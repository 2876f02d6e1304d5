/// <summary>
/// Builds the per-motion view models for the dog action panel by joining the static motion config
/// with the server's list of learned motions. GetDogActionList walks config keys 1 through Count,
/// so those keys must be contiguous from 1. For each motion it looks up the dog's entry, which
/// falls back to a new empty info when absent. It treats a motion as learned when that entry's
/// Level is above 0. Proficiency percent is SkillExp over the next level's limit, capped at 100;
/// for example, 30 of 120 gives 25. A red point goes only on the first unlearned motion, and only
/// when the current dog's maturity is full.
/// </summary>
public class DogsActionInfo
{
	public string ActionIcon;
	public string ActionName;
	public int SkillPercentNum;
	public int DogsAttack;
	public int PreMotionID;
	public short MotionID;
	public bool HasLearn;
	public bool showRedPoint;
	public byte Level;
	public MotionLevelDetailInfo LevelInfo;

	#region 狗魂相关

	public int strengthNeedDogSoul;
	public byte StrengthLevel;
	public int AddAttackPreStrengthLevel;

	#endregion

	public static string ActionPrefabPath = "New Prefab/dogsaction/";

	#region 辅助方法

	public static int GetSkillPercent(int SkillExp, byte lev, short motionid)
	{
		int maxexp = PtDogMotionLevelInfoConfig.GetSkillLevLimited(motionid, lev + 1);
		if (maxexp > 0)
		{
			if (SkillExp >= maxexp)
			{
				return 100;
			}
			return (int)(((float)SkillExp / maxexp) * 100);
		}
		return 0;
	}

	public static string GetSkillPercentText(int SkillPercent, byte lev)
	{
		if (lev < DogsGameDefines.DogMotionLevelLimited)
		{
			return SkillPercent + "%";
		}
		else
		{
			return "MAX";
		}
	}

	private static bool IsManturityFull(int maturity, int maxMaturity)
	{
		return DogsShowInfo.IsPercentValueFull(DogsShowInfo.GetDogMaturityPercent(maturity, maxMaturity));
	}

	public static System.Collections.Generic.List<DogsActionInfo> GetDogActionList(protocol.PtCntUserDogMotionList dogactionlist)
	{
		System.Collections.Generic.List<DogsActionInfo> actionlist = new System.Collections.Generic.List<DogsActionInfo>();
		bool redPointShown = false;
		for (int i = 1; i <= PtDogMotionInfoConfig.motionInfoDict.Count; i++)
		{
			DogsActionInfo newaction = new DogsActionInfo();
			newaction.ActionIcon = ActionPrefabPath + PtDogMotionInfoConfig.motionInfoDict[i].Name;
			newaction.ActionName = PtDogMotionInfoConfig.motionInfoDict[i].Describe;
			newaction.PreMotionID = PtDogMotionInfoConfig.motionInfoDict[i].PreMotionID;
			newaction.MotionID = (short)PtDogMotionInfoConfig.motionInfoDict[i].ID;

			#region 狗魂相关

			newaction.strengthNeedDogSoul = PtDogMotionInfoConfig.motionInfoDict[i].strengthNeedDogSoul;
			newaction.AddAttackPreStrengthLevel = PtDogMotionInfoConfig.motionInfoDict[i].AddAttackPreStrengthLevel;
			protocol.PtCntUserDogMotionInfo oneMotionInfo = GetOneDogsMotionInfo(newaction.MotionID, dogactionlist);
			newaction.Level = oneMotionInfo.Level;
			newaction.SkillPercentNum = GetSkillPercent(oneMotionInfo.SkillExp, newaction.Level, newaction.MotionID);
			newaction.HasLearn = CheckIsActionLearn(newaction.MotionID, dogactionlist);
			newaction.StrengthLevel = oneMotionInfo.StrengthLevel;

			#endregion
			newaction.showRedPoint = false;
			if (newaction.HasLearn)
			{
				newaction.LevelInfo = PtDogMotionLevelInfoConfig.GetMotionLevelInfo(newaction.MotionID, newaction.Level);
				newaction.DogsAttack = PtDogMotionLevelInfoConfig.GetScore(newaction.MotionID, newaction.Level);
			}
			else if (!redPointShown && DogsShowInfo.IsManturityFull(InfoExChange.instance.CurDogShowInfo.info.Maturity, InfoExChange.instance.CurDogShowInfo.info.C_MaxMaturity))
			{
				newaction.showRedPoint = true;
				redPointShown = true;
			}
			actionlist.Add(newaction);

		}

		return actionlist;
	}

	public static protocol.PtCntUserDogMotionInfo GetOneDogsMotionInfo(int id, protocol.PtCntUserDogMotionList dogactionlist)
	{
		foreach (protocol.PtCntUserDogMotionInfo info in dogactionlist)
		{
			if (id == info.MotionID)
			{
				return info;
			}
		}
		return new protocol.PtCntUserDogMotionInfo();
	}

	public static int GetDogsMotionNum(protocol.PtCntUserDogMotionList dogactionlis)
	{
		int learnedCount = 0;
		foreach (protocol.PtCntUserDogMotionInfo info in dogactionlis)
		{
			if (info.Level > 0)
			{
				learnedCount++;
			}
		}
		return learnedCount;
	}

	public static bool CheckIsActionLearn(int id, protocol.PtCntUserDogMotionList dogactionlist)
	{
		return GetOneDogsMotionInfo(id, dogactionlist).Level > 0;
	}

	#endregion 辅助方法
}
