using UnityEngine;

/// <summary>
/// The daily login reward window: days "Day1".."Day7", those logged in so far marked.
/// </summary>
public class UIDailyReward : UIBase
{
	public const int DayCount = 7;
	public static UIDailyReward instance;
	private UIPanelObj mWindow;

	void Awake()
	{
		instance = this;
		mWindow = FindPanel("DailyRewardWindow");
	}

	public void ShowDay(int days)
	{
		for (int i = 1; i <= DayCount; i++)
		{
			UIStateToggleBtn day = HelperTool.GetOrAddComponent<UIStateToggleBtn>(HelperTool.FindChildGameObject(gameObject, "Day" + i));
			day.SetState(i <= days ? 1 : 0);
		}
		mWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
	}

	public void CloseDay()
	{
		mWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_MODE_BRINGBACK);
	}
}
