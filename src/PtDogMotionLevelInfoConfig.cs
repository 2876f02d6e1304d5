using System.Collections.Generic;
using System.Xml;

/// <summary>
/// One level of a dog motion: the skill exp that reaching it takes and the score it gives.
/// </summary>
public class MotionLevelDetailInfo
{
	public short MotionID;
	public byte Level;
	public int SkillLevLimited;
	public int Score;
}

public static class PtDogMotionLevelInfoConfig
{
	public static List<MotionLevelDetailInfo> motionLevelInfoList = new List<MotionLevelDetailInfo>();

	public static void LoadConfig(string configFile)
	{
		motionLevelInfoList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			MotionLevelDetailInfo info = new MotionLevelDetailInfo();
			info.MotionID = short.Parse(ele.GetAttribute("MotionID"));
			info.Level = byte.Parse(ele.GetAttribute("Level"));
			info.SkillLevLimited = int.Parse(ele.GetAttribute("SkillLevLimited"));
			info.Score = int.Parse(ele.GetAttribute("Score"));
			motionLevelInfoList.Add(info);
		}
	}

	/// <summary>
	/// The entry of this motion and level, or null.
	/// </summary>
	public static MotionLevelDetailInfo GetMotionLevelInfo(short motionId, byte level)
	{
		return motionLevelInfoList.Find(info => info.MotionID == motionId && info.Level == level);
	}

	/// <summary>
	/// The skill exp needed to reach this level; 0 when the motion has no such level.
	/// </summary>
	public static int GetSkillLevLimited(short motionId, int level)
	{
		MotionLevelDetailInfo info = GetMotionLevelInfo(motionId, (byte)level);
		return info == null ? 0 : info.SkillLevLimited;
	}

	public static int GetScore(short motionId, byte level)
	{
		MotionLevelDetailInfo info = GetMotionLevelInfo(motionId, level);
		return info == null ? 0 : info.Score;
	}

	/// <summary>
	/// The highest level this motion has.
	/// </summary>
	public static int GetMaxLevelNum(short motionId)
	{
		int max = 0;
		foreach (MotionLevelDetailInfo info in motionLevelInfoList)
		{
			if (info.MotionID == motionId && info.Level > max)
			{
				max = info.Level;
			}
		}
		return max;
	}
}
