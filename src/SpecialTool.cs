/// <summary>
/// The special tools the game asks the bag for, by goods id.
/// </summary>
public enum SpecialTool
{
	SkillUpCard = 99010
}
