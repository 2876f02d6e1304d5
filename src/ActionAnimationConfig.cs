/*
 * Loads an XML action table into the shared static ActionList and answers lookups on it, so
 * LoadConfig must run before any lookup. Each child of the <actions> root becomes one Action, with
 * its reply names split on commas and its <animation> cells attached. GetRandomAction picks a name
 * among actions that have replies, and GetActionList maps a name to its animation cells.
 * GetRelativeAction picks one of a named action's replies at random and returns that reply's
 * cells.
 */
using UnityEngine;
using System.Collections;

using System.Xml;
using System;

public static class ActionAnimationConfig
{
	public class AnimationCell
	{
		public string animationName;
		public int loopTime;
	}
	
	public class Action
	{
		public string actionName;
		public string[] reply;
        public bool isOnlyReply = false;
		public ArrayList animationList = new ArrayList();
	};
	
	/// <summary>
	/// Only LoadConfig fills this list, and it appends, so loading twice keeps both copies and name
	/// lookups hit the earlier one.
	/// </summary>
	public static ArrayList ActionList = new ArrayList();
	
	//加载动作配置文件
	public static void LoadConfig(string configFile)
	{
        string configContent = HelperTool.LoadTextAsset(configFile);

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(configContent);

        XmlNode subNode = doc.SelectSingleNode("actions");
        XmlElement subElement = (XmlElement)subNode;

        XmlNodeList childNodes = subElement.ChildNodes;
        for (int i = 0; i < childNodes.Count; ++i)
        {
            // Every child of <actions> is cast to XmlElement, so the root must hold only elements;
            // GetAttribute gives an empty string for a missing name or reply.
            XmlElement pairEle = (XmlElement)childNodes[i];
            Action action = new Action();
            action.actionName = pairEle.GetAttribute("name");
            string replyText = pairEle.GetAttribute("reply");//回复动作可为空，如果有，需要什么动作，通过回复动作
            if (replyText == string.Empty || replyText == null)
            {
                //可以理解为，如果动作的回复动作cell 没有配置回复动作，那么这个动作只能是被回复。不能做随机动作执行
                action.isOnlyReply = true;
            }
            string separator = ",";
            // For reply="wave,jump" this gives {"wave","jump"}; an empty reply gives a single
            // empty entry.
            action.reply = replyText.Split(separator.ToCharArray());
            LoadAnimationList(action.animationList, pairEle);
            ActionList.Add(action);
        }
	}
	
	private static void LoadAnimationList(ArrayList animList,XmlElement subElement)
	{
        XmlNodeList childNodes = subElement.ChildNodes;
        for (int i = 0; i < childNodes.Count; ++i)
        {
            XmlElement pairEle = (XmlElement)childNodes[i];
            // Lower-casing lets <Animation> match too; other child elements are skipped, and
            // int.Parse throws if looptime is missing or not a number.
            string eleName = pairEle.Name.ToLower();
            switch (eleName)
            {
                case "animation":
                    {
                        AnimationCell ani = new AnimationCell();
                        ani.animationName = pairEle.GetAttribute("name");
                        ani.loopTime = int.Parse(pairEle.GetAttribute("looptime"));
                        animList.Add(ani);
                    }
                    break;
            }
        }
	}
	
	//随机获得一个动作
	public static string GetRandomAction()
	{
		int index = UnityEngine.Random.Range(0,ActionList.Count);
        // Draws again until it lands on an action that is not reply-only; Range(0, Count) excludes
        // Count, so every index can come up.
        while (((Action)(ActionList[index])).isOnlyReply)
        {
            index = UnityEngine.Random.Range(0, ActionList.Count);
        }

		Action action = (Action)(ActionList[index]);
		return action.actionName;
	}
	
	public static ArrayList GetActionList(string name)
	{
		for(int i=0; i<ActionList.Count; ++i)
		{
			Action action = (Action)(ActionList[i]);
			if(action.actionName==name)
			{
				return action.animationList;
			}
		}
		return null;
	}
	
	public static ArrayList GetRelativeAction(string name)
	{
		string strAction = null;
		for(int i=0; i<ActionList.Count; ++i)
		{
			Action action = (Action)(ActionList[i]);
			// There is no break, so with duplicate names the last match supplies the reply; with
			// no match strAction stays null and GetActionList returns null, since loaded names are
			// never null.
			if(action.actionName==name)
			{
                //随机取一个回复动作
                int index = UnityEngine.Random.Range(0, action.reply.Length);//注意第二个int只是为了让它概率分布均匀，不要强行在它上面+2什么的
                strAction = action.reply[index];
			}
		}
		return GetActionList(strAction);
	}
}
