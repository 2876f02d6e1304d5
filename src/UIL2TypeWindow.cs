using UnityEngine;

/// <summary>
/// The shared second-level window: a title, a row of radio tabs built from label lists, and the
/// close, back and change buttons (children "CloseBtn", "BackBtn", "ChangeBtn", title "TitleText").
/// </summary>
public class UIL2TypeWindow : MonoBehaviour
{
	public static UIL2TypeWindow instance { get; private set; }

	public UIRadioBtn[] L2Type_rb = new UIRadioBtn[0];
	public UIPanel CurShowWindow;
	public EZValueChangedDelegate ColseButtonActionDele;
	public bool L2TypeWindowShowFlag;
	public MyL2BaseContent CurL2Content;

	string curShowName = string.Empty;
	EZValueChangedDelegate radioChanged;
	UIButton closeBtn, backBtn, changeBtn;

	public string Cur_Show_Name
	{
		get { return curShowName; }
		set
		{
			curShowName = value;
			Transform title = transform.Find("TitleText");
			if (title != null)
			{
				HelperTool.GetOrAddComponent<SpriteText>(title.gameObject).Text = value;
			}
		}
	}

	void Awake()
	{
		instance = this;
		closeBtn = Button("CloseBtn", "CloseBtnClick");
		backBtn = Button("BackBtn", "BackBtnClick");
		changeBtn = Button("ChangeBtn", null);
		ShowHideBackBtn(false);
	}

	UIButton Button(string childName, string method)
	{
		Transform t = transform.Find(childName);
		if (t == null)
		{
			return null;
		}
		UIButton btn = HelperTool.GetOrAddComponent<UIButton>(t.gameObject);
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = method;
		return btn;
	}

	/// <summary>
	/// Builds one radio button a label, named after the label and captioned with the matching text,
	/// in label order; a change on any of them goes to onChanged.
	/// </summary>
	public void SetUpRadioButton(EZValueChangedDelegate onChanged, string labelNames, string labelTexts)
	{
		foreach (UIRadioBtn old in L2Type_rb)
		{
			if (old != null)
			{
				DestroyImmediate(old.gameObject);
			}
		}
		radioChanged = onChanged;
		string[] names = labelNames.Split('|');
		string[] texts = labelTexts.Split('|');
		L2Type_rb = new UIRadioBtn[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject go = new GameObject(names[i]);
			go.transform.parent = transform;
			UIRadioBtn rb = go.AddComponent<UIRadioBtn>();
			rb.SetGroup(GetHashCode());
			rb.Text = i < texts.Length ? texts[i] : string.Empty;
			rb.SetValueChangedDelegate(RadioBtnChangeStateFunction);
			L2Type_rb[i] = rb;
		}
	}

	public void RadioBtnChangeStateFunction(IUIObject obj)
	{
		if (radioChanged != null)
		{
			radioChanged(obj);
		}
	}

	public void ShowHideChangeBtn(bool show)
	{
		if (changeBtn != null)
		{
			changeBtn.Hide(!show);
		}
	}

	public void ShowHideBackBtn(bool show)
	{
		if (backBtn != null)
		{
			backBtn.Hide(!show);
		}
	}

	public void L2WindowShow()
	{
		L2TypeWindowShowFlag = true;
		gameObject.SetActive(true);
		if (CurL2Content != null)
		{
			CurL2Content.gameObject.SetActive(true);
		}
		if (CurShowWindow != null)
		{
			CurShowWindow.BringIn();
		}
	}

	/// <summary>
	/// Closes the window and hides its content with the content its tabs selected: the close action
	/// registered by the shown screen runs once, then is dropped.
	/// </summary>
	public void L2WindowClose()
	{
		EZValueChangedDelegate closeAction = ColseButtonActionDele;
		ColseButtonActionDele = null;
		MyL2BaseContent content = CurL2Content;
		CurL2Content = null;
		if (content != null)
		{
			content.Hide(null);
			BaseUIContent.CloseLastUI();
		}
		L2TypeWindowShowFlag = false;
		ShowHideBackBtn(false);
		if (closeAction != null)
		{
			closeAction(closeBtn);
		}
		if (CurShowWindow != null)
		{
			CurShowWindow.Dismiss();
		}
		gameObject.SetActive(false);
	}

	void CloseBtnClick()
	{
		if (CurL2Content != null)
		{
			CurL2Content.L2_Close();
		}
		else
		{
			L2WindowClose();
		}
	}

	void BackBtnClick()
	{
		if (CurL2Content != null)
		{
			CurL2Content.L2_Back();
		}
		else
		{
			ShowHideBackBtn(false);
		}
	}
}
