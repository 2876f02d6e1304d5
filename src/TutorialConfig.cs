using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// One tutorial step of a task: where it shows (scene, primary and secondary UI state; a
/// SecondaryIF of -2 matches any state but -1), what it shows (arrow, words or both, by
/// DogsGameDefines.TUTORIAL_SHOWTYPE) and the dog property that ends it.
/// </summary>
public class TUTORIAL_INFO
{
	public int Scene;
	public int PrimaryIF;
	public int SecondaryIF;
	public byte TaskStep;
	public byte LoaderType;
	public Vector3 TargetPosi;
	public Vector3 TargetEalur;
	public Vector3 LoaderWordPosi;
	public string LoaderWord;
	public int CheckAttribute;
	public int CheckPercent;
	public string eventId;
}

/// <summary>
/// The tutorial steps of each task that has a tutorial, in step order.
/// </summary>
public static class TutorialConfig
{
	private static Dictionary<int, List<TUTORIAL_INFO>> TutorialList = new Dictionary<int, List<TUTORIAL_INFO>>();

	public static void LoadFromXml(string configFile)
	{
		TutorialList.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			int taskId = int.Parse(ele.GetAttribute("TaskID"));
			TUTORIAL_INFO info = new TUTORIAL_INFO();
			info.Scene = int.Parse(ele.GetAttribute("Scene"));
			info.PrimaryIF = int.Parse(ele.GetAttribute("PrimaryIF"));
			info.SecondaryIF = int.Parse(ele.GetAttribute("SecondaryIF"));
			info.TaskStep = byte.Parse(ele.GetAttribute("TaskStep"));
			info.LoaderType = byte.Parse(ele.GetAttribute("LoaderType"));
			info.TargetPosi = HelperTool.StringToVector3(ele.GetAttribute("TargetPosi"));
			info.TargetEalur = HelperTool.StringToVector3(ele.GetAttribute("TargetEalur"));
			info.LoaderWordPosi = HelperTool.StringToVector3(ele.GetAttribute("LoaderWordPosi"));
			info.LoaderWord = ele.GetAttribute("LoaderWord");
			info.CheckAttribute = int.Parse(ele.GetAttribute("CheckAttribute"));
			info.CheckPercent = int.Parse(ele.GetAttribute("CheckPercent"));
			info.eventId = ele.GetAttribute("eventId");
			if (!TutorialList.ContainsKey(taskId))
			{
				TutorialList[taskId] = new List<TUTORIAL_INFO>();
			}
			TutorialList[taskId].Add(info);
		}
		foreach (List<TUTORIAL_INFO> steps in TutorialList.Values)
		{
			steps.Sort((a, b) => a.TaskStep.CompareTo(b.TaskStep));
		}
	}

	public static bool Tutorial_IsExistDictInfo(int taskId)
	{
		return TutorialList.ContainsKey(taskId);
	}

	public static List<TUTORIAL_INFO> Tutorial_GetDictInfo(int taskId)
	{
		return TutorialList[taskId];
	}
}
