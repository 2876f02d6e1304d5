/// <summary>
/// The anti-addiction admonishment every loading screen shows.
/// </summary>
public class PreventEnthralment
{
	public const string GameAdmonish = "抵制不良游戏，拒绝盗版游戏。注意自我保护，谨防受骗上当。\n适度游戏益脑，沉迷游戏伤身。合理安排时间，享受健康生活。";

	public static readonly PreventEnthralment Instance = new PreventEnthralment();

	public void ShowGameAdmonish(SpriteText text)
	{
		text.Text = GameAdmonish;
	}
}
