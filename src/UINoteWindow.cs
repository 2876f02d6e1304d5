using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A note made with new (its lines, reward items, style and the actions of its buttons), and the
/// window that shows the queued notes one at a time: children "Note1Text", "Note2Text", "ItemText",
/// "ConfirmBtn", "CancelBtn" (shown in the two-button style) and "StarEffect".
/// </summary>
public class UINoteWindow : MonoBehaviour
{
	public enum UINoteStyle
	{
		One_Button,
		Two_Button,
	}

	public delegate void UINoteDelegate();

	public static UINoteWindow instance;

	public string note1 = string.Empty;
	public string note2 = string.Empty;
	public UINoteStyle uinote_style = UINoteStyle.One_Button;
	public UINoteDelegate UINoteWindowComFirmDele;
	public UINoteDelegate UINoteWindowCancelDele;
	public UINoteDelegate UINoteWindowShowingDele;
	List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();

	Queue<UINoteWindow> noteList = new Queue<UINoteWindow>();
	UINoteWindow showing;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		Button("ConfirmBtn", "ComfirmClick");
		Button("CancelBtn", "CancelClick");
		gameObject.SetActive(false);
	}

	void Button(string childName, string method)
	{
		UIButton btn = HelperTool.GetOrAddComponent<UIButton>(transform.Find(childName).gameObject);
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = method;
	}

	T Child<T>(string childName) where T : Component
	{
		return HelperTool.GetOrAddComponent<T>(transform.Find(childName).gameObject);
	}

	/// <summary>
	/// Adds a reward (goods id and number) to this note.
	/// </summary>
	public void AddAnItemToNoteList(int goodsId, int num)
	{
		items.Add(new KeyValuePair<int, int>(goodsId, num));
	}

	public void AddOneShowToNoteList(UINoteWindow note)
	{
		noteList.Enqueue(note);
		if (showing == null)
		{
			ShowNext();
		}
	}

	public void StarEffectInCostDiamontWindowShow()
	{
		transform.Find("StarEffect").gameObject.SetActive(true);
	}

	void ShowNext()
	{
		showing = noteList.Count > 0 ? noteList.Dequeue() : null;
		gameObject.SetActive(showing != null);
		if (showing == null)
		{
			return;
		}
		transform.Find("StarEffect").gameObject.SetActive(false);
		Child<SpriteText>("Note1Text").Text = showing.note1;
		Child<SpriteText>("Note2Text").Text = showing.note2;
		List<string> lines = showing.items.ConvertAll(i => DataAnalysis.GetAwrardNote(i.Key, i.Value));
		Child<SpriteText>("ItemText").Text = string.Join("  ", lines.ToArray());
		Child<UIButton>("CancelBtn").Hide(showing.uinote_style != UINoteStyle.Two_Button);
		if (showing.UINoteWindowShowingDele != null)
		{
			showing.UINoteWindowShowingDele();
		}
	}

	void ComfirmClick()
	{
		Close(showing.UINoteWindowComFirmDele);
	}

	void CancelClick()
	{
		Close(showing.UINoteWindowCancelDele);
	}

	void Close(UINoteDelegate action)
	{
		if (action != null)
		{
			action();
		}
		ShowNext();
	}
}
