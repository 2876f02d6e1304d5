using UnityEngine;

/// <summary>
/// The chat broadcast bar: its new-chat and new-mail marks.
/// </summary>
public class UIChatBroad : MonoBehaviour
{
	public static UIChatBroad instance;
	public GameObject HasOneNewChatNote;
	public GameObject Has_NewMailWindow;

	void Awake()
	{
		instance = this;
		HasOneNewChatNote = HelperTool.FindChildGameObject(gameObject, "HasOneNewChatNote");
		Has_NewMailWindow = HelperTool.FindChildGameObject(gameObject, "Has_NewMailWindow");
	}
}
