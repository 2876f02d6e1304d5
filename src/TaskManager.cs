using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Tasks by task id: the task (type 0 = main task), its condition text and its awards (goods id
/// and number; goods ids under 10 are currencies: 1 diamond, 2 gold, 9 experience).
/// </summary>
public static class TaskManager
{
	public class TaskInfo
	{
		public int TaskID;
		public int TaskType;
		public string TaskName;
		public string TaskDesc;
	}

	public class TaskCondInfo
	{
		public string CondDesc;
	}

	public class TaskAwardInfo
	{
		public int GoodsID;
		public int Num;
	}

	public static Dictionary<int, TaskInfo> TaskInfo_List = new Dictionary<int, TaskInfo>();
	public static Dictionary<int, TaskCondInfo> TaskCondInfo_List = new Dictionary<int, TaskCondInfo>();
	public static Dictionary<int, ArrayList> TaskAwardInfo_List = new Dictionary<int, ArrayList>();

	public static void TaskInfo_LoadFromXml(string configFile)
	{
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			TaskInfo info = new TaskInfo();
			info.TaskID = int.Parse(ele.GetAttribute("TaskID"));
			info.TaskType = int.Parse(ele.GetAttribute("TaskType"));
			info.TaskName = ele.GetAttribute("TaskName");
			info.TaskDesc = ele.GetAttribute("TaskDesc");
			TaskInfo_List[info.TaskID] = info;
		}
	}

	public static void TaskCondInfo_LoadFromXml(string configFile)
	{
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			TaskCondInfo info = new TaskCondInfo();
			info.CondDesc = ele.GetAttribute("CondDesc");
			TaskCondInfo_List[int.Parse(ele.GetAttribute("TaskID"))] = info;
		}
	}

	/// <summary>
	/// Each entry is one award of a task; a task's awards keep the order of the file.
	/// </summary>
	public static void TaskAwardInfo_LoadFromXml(string configFile)
	{
		TaskAwardInfo_List.Clear();
		foreach (XmlElement ele in HelperTool.LoadConfigData(configFile))
		{
			int taskId = int.Parse(ele.GetAttribute("TaskID"));
			TaskAwardInfo info = new TaskAwardInfo();
			info.GoodsID = int.Parse(ele.GetAttribute("GoodsID"));
			info.Num = int.Parse(ele.GetAttribute("Num"));
			if (!TaskAwardInfo_List.ContainsKey(taskId))
			{
				TaskAwardInfo_List[taskId] = new ArrayList();
			}
			TaskAwardInfo_List[taskId].Add(info);
		}
	}
}
