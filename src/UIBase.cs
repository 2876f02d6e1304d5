using UnityEngine;

/// <summary>
/// A panel of a screen found by name: its object and its EZGUI panel.
/// </summary>
public class UIPanelObj
{
	public string panelName;
	public GameObject gameObject;
	public UIPanelBase uiPanelBase;

	public Transform transform
	{
		get { return gameObject.transform; }
	}
}

/// <summary>
/// Base of the big screens: finds their panels and toggles by name and shows the connecting
/// overlay.
/// </summary>
public class UIBase : MonoBehaviour
{
	protected UIPanelObj FindPanel(string panelName)
	{
		GameObject go = HelperTool.FindChildGameObject(gameObject, panelName);
		return new UIPanelObj { panelName = panelName, gameObject = go, uiPanelBase = HelperTool.GetOrAddComponent<UIPanel>(go) };
	}

	protected void SetStateToggleMedthod(string toggleName, EZValueChangedDelegate del)
	{
		HelperTool.GetOrAddComponent<UIStateToggleBtn>(HelperTool.FindChildGameObject(gameObject, toggleName)).SetValueChangedDelegate(del);
	}

	public void OPCloseConectingWaiting(bool show = false, bool withBackground = false)
	{
		MyExceptionManager.instance.OPCloseConectingWaiting(show, withBackground);
	}
}
