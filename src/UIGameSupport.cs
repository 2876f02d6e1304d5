using UnityEngine;

/// <summary>
/// The game support screen: shows the help text fetched from the web.
/// </summary>
public class UIGameSupport : MonoBehaviour
{
	public static UIGameSupport instance;
	public SpriteText HelpText;

	void Awake()
	{
		instance = this;
		HelpText = HelperTool.GetOrAddComponent<SpriteText>(HelperTool.FindChildGameObject(gameObject, "HelpText"));
	}

	public void HelpShow(string text)
	{
		HelpText.Text = WWW.UnEscapeURL(text);
	}
}
