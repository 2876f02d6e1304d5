using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every window content. Contents register by object name when they wake, so SelectOne can
/// show one by name; Show and Hide switch the content's object on and off, and Show starts a content
/// not started yet.
/// </summary>
public class BaseUIContent : MonoBehaviour
{
	static Dictionary<string, BaseUIContent> contents = new Dictionary<string, BaseUIContent>();
	static BaseUIContent lastSelected;

	protected bool IsStart { get; private set; }

	protected virtual void Awake()
	{
		contents[name] = this;
	}

	protected virtual void Start()
	{
		IsStart = true;
	}

	public virtual void Show(object mood)
	{
		gameObject.SetActive(true);
		if (!IsStart)
		{
			Start();
		}
	}

	public virtual void Hide(object mood)
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the content selected last and shows the one whose object has this name.
	/// </summary>
	public static void SelectOne(string contentName)
	{
		BaseUIContent content;
		if (!contents.TryGetValue(contentName, out content) || content == null)
		{
			Debug.LogError("no content named " + contentName);
			return;
		}
		CloseLastUI();
		lastSelected = content;
		content.Show(null);
	}

	/// <summary>
	/// Hides the content selected last.
	/// </summary>
	public static void CloseLastUI()
	{
		if (lastSelected != null)
		{
			lastSelected.Hide(null);
		}
		lastSelected = null;
	}
}

/// <summary>
/// A content shown in the shared second-level window: it sets the window up before it shows, and
/// answers the window's close and back buttons.
/// </summary>
public class MyL2BaseContent : BaseUIContent
{
	protected virtual void L2_SetupPre()
	{
	}

	protected string CurShowName
	{
		set { UIL2TypeWindow.instance.Cur_Show_Name = value; }
	}

	protected void L2_Setting()
	{
		L2_SetupPre();
		UIL2TypeWindow.instance.CurL2Content = this;
		UIL2TypeWindow.instance.L2WindowShow();
	}

	public override void Show(object mood)
	{
		L2_Setting();
		base.Show(mood);
	}

	public virtual void L2_Close()
	{
		UIL2TypeWindow.instance.L2WindowClose();
	}

	public virtual void L2_Back()
	{
		UIL2TypeWindow.instance.ShowHideBackBtn(false);
	}
}
