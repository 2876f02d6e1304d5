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
/// Base of the big screens: finds their panels and toggles by name, shows the connecting
/// overlay and holds the photo window's share buttons.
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

	/// <summary>The screen's photo window, where ScreenShot puts the share buttons.</summary>
	public UIPanelObj PhotoWindow;

	static string SavedPhotoPath { get { return Application.persistentDataPath + "/SavedScreen.jpg"; } }

	/// <summary>
	/// The photo window's share buttons: the saved picture goes to the share SDK, whose result
	/// class tells the player and reports a shared photo to the server.
	/// </summary>
	public void FacebookSharePicture()
	{
		FacebookAgent.Instance.ShareImage(SavedPhotoPath, string.Empty);
	}

	public void SinaSharePicture()
	{
		WeiboBehavior.Instance.SetShareResult(new WeiboShareResult());
		WeiboBehavior.Instance.ShareImage(SavedPhotoPath, string.Empty);
	}

	public void WXSharePicture()
	{
		WeiXinBehavior.Instance.SetShareResult(new WeiXinShareResult());
		WeiXinBehavior.Instance.ShareImage(SavedPhotoPath, string.Empty);
	}
}
