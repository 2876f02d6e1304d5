/// <summary>
/// Resources paths of the config files that newGameMain loads and of the dog models and logic prefabs.
/// </summary>
public class GameDefines
{
	public const string petListConfig = "DogConfigs/PetList";
	public const string petInfoConfig = "DogConfigs/PetInfo";
	public const string stateAIConfig = "DogConfigs/StateAI";
	public const string dynamicConfig = "DogConfigs/DynamicCollider";
	public const string avatarInformationConfig = "DogConfigs/AvatarInformation";
	public const string ItemDataConfig = "DogConfigs/ItemData";
	public const string ActionAnimationConfigPath = "DogConfigs/ActionAnimation";
	/// <summary>Folder of "PetControl" and the collider prefabs.</summary>
	public const string logicObject = "LogicObject";
	/// <summary>Folder of the dog models, named as in the pet list ("golden" among them).</summary>
	public const string petResourcesFile = "Pets";
}
