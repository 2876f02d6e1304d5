using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The dogs' state machine: the states each state may go on to (from StateAIConfig), built on first
/// use and dropped on every scene change.
/// </summary>
public static class StateMachineConfig
{
	private static Dictionary<string, List<XmlElement>> mNextStates;

	public static List<XmlElement> GetNextStates(string state)
	{
		if (mNextStates == null)
		{
			mNextStates = new Dictionary<string, List<XmlElement>>();
			foreach (XmlElement ele in StateAIConfig.StateAIList)
			{
				string from = ele.GetAttribute("State");
				if (!mNextStates.ContainsKey(from))
				{
					mNextStates[from] = new List<XmlElement>();
				}
				mNextStates[from].Add(ele);
			}
		}
		List<XmlElement> list;
		return mNextStates.TryGetValue(state, out list) ? list : new List<XmlElement>();
	}

	public static void Reset()
	{
		mNextStates = null;
	}
}
