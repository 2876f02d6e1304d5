using UnityEngine;

/// <summary>
/// The pop-up shown on entering the house (1 for non-members, 2 for members): shown on Init, gone
/// when its close button is tapped.
/// </summary>
public class GamePop : MonoBehaviour
{
	public byte PopType;

	public void Init(byte popType)
	{
		PopType = popType;
		gameObject.SetActive(true);
		UIButton close = HelperTool.FindChildGameObject(gameObject, "CloseBtn").GetComponent<UIButton>();
		close.scriptWithMethodToInvoke = this;
		close.methodToInvoke = "ClosePop";
	}

	public void ClosePop()
	{
		gameObject.SetActive(false);
	}
}
