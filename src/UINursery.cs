using UnityEngine;

/// <summary>
/// The nursery screen: its photo window and the photo's background.
/// </summary>
public class UINursery : UIBase
{
	public static UINursery instance;
	public SimpleSprite PhotoBG;

	void Awake()
	{
		instance = this;
		PhotoWindow = FindPanel("PhotoWindow");
		PhotoBG = HelperTool.GetOrAddComponent<SimpleSprite>(HelperTool.FindChildGameObject(gameObject, "PhotoBG"));
	}
}
