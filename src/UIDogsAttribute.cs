/*
 * Fills the dog attribute panel from a DogsLShowInfo. Start writes the static captions into named
 * children of PlentyTextObject. ShowInfo copies each property into its widget and then sets the
 * icon, star count and rarity. Most text widgets are optional and skipped when unassigned.
 */
using UnityEngine;

public class UIDogsAttribute : UIBaseShowObj<DogsLShowInfo>
{
	public Transform PlentyTextObject;
	public UIDogsStar DogStar;
	public MyPackSpriteText DogsBirth;
	public MyPackSpriteText DogsBlood;
	public MyPackSpriteText DogsBreed;
	public MyPackSpriteText DogsCharm;
	public MyPackSpriteText DogsGeneration;
	public MyPackSpriteText DogsHealth;
	public MyPackSpriteText DogsName;
	public MyPackSpriteText DogsSize;
	public MyPackSpriteText DogsStatus;
	public MyPackSpriteText DogsAge;
	public MyPackSpriteText DogsCharacter;
	public MyPackSpriteText DogsHair;
	public UIStateToggleBtn DogsGender;
	public MyPackUIProcessBar DogsMatrity;
	public MyPackSprite DogsImage;
	public MyPackSpriteText DogsSizePercent;
	public GameObject DogsIconPosi;
	private GameObject DogsIconObj;

	#region 图鉴稀有度

	public MyPackSpriteText RareLevel;

	#endregion


	private string dogsicon = string.Empty;
	private string icon_path = "New Prefab/dogsUI/";

	/// <summary>
	/// The value is a name under icon_path; the prefab is only recreated when that name changes.
	/// </summary>
	public string DogsICon
	{
		set
		{
			if (dogsicon != value)
			{
				if (DogsIconObj != null)
				{
					Destroy(DogsIconObj);
				}
				DogsIconObj = HelperTool.AddPrefabToParent(DogsIconPosi,icon_path + value);
				dogsicon = value;
			}
		}
	}
	private bool IsStart;

	protected virtual void Start()
	{
		PlentyTextObject.FindChild("generation_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.DogsGenerationShowText;
		PlentyTextObject.FindChild("blood_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.DogsBreedShowText;
		PlentyTextObject.FindChild("size_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.DogsGrowthText;
		PlentyTextObject.FindChild("birth_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.Birth_Show_Text;
		PlentyTextObject.FindChild("status_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.Status_Show_Text;
		PlentyTextObject.FindChild("birth_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.Birth_Show_Text;
		PlentyTextObject.FindChild("age_show_text").GetComponent<SpriteText>().Text =
			DogsGameDefines.Age_Show_Text;
	}

	/// <summary>
	/// Text fields and the gender toggle are null-checked and may be left unassigned, but DogStar
	/// and RareLevel are used directly and must be set.
	/// </summary>
	public override void ShowInfo(DogsLShowInfo info)
	{
		if(DogsBirth != null)
			DogsBirth.mText = info.DogsBirth;
		if(DogsBlood != null)
			DogsBlood.mText = info.DogsBlood;
		if(DogsBreed != null)
			DogsBreed.mText = info.DogsBreed;
		if(DogsCharm != null)
			DogsCharm.mText = DogsCharmShow(info);
		if(DogsGeneration != null)
			DogsGeneration.mText = info.DogsGeneration;
		if(DogsHealth != null)
			DogsHealth.mText = info.DogsHealth;
		if(DogsName != null)
			DogsName.mText = info.DogsName;
		if(DogsSize != null)
			DogsSize.mText = info.DogsSize;
		if(DogsStatus != null)
			DogsStatus.mText = info.DogsStatus;
		if(DogsAge != null)
			DogsAge.mText = info.DogsAge;
		if(DogsCharacter != null)
			DogsCharacter.mText = info.DogsCharacter;
		if(DogsHair != null)
			DogsHair.mText = info.DogsHair;
		if(DogsGender != null)
			DogsGender.SetState(info.DogsGender);
		if (DogsMatrity != null)
			DogsMatrity.mValue = info.DogsMatrityPercent;
		DogsICon = info.info.C_Icon;
		if(DogsSizePercent != null)
			DogsSizePercent.mText = info.SizeGrowthPercent;
		DogStar.StarNum = info.info.DogQuality;
		ShowRareLevel(info);
	}

	/// <summary>
	/// Rarity is written only when the dog's item ID exists in the dog config; otherwise an error
	/// is logged and the old text stays.
	/// </summary>
	void ShowRareLevel(DogsLShowInfo info)
	{
		if (DogsInfoConfig.instance.Dog_IsExistDictInfo(info.info.DogItemID))
		{
			DogsInfoConfig.DogInfo dinfo = DogsInfoConfig.instance.GetDogInfo(info.info.DogItemID);
			RareLevel.mText = HelperTool.GetDogRareLevel(dinfo.RareLevel);
		}
		else
		{
			Debug.LogError("the dog is not exist in dict!"); 
		}
	}

	/// <summary>
	/// Resets the charm text colour to white. The returned string has the base charm in
	/// parentheses, then the total charm, with the brown and green Color values joined in as
	/// strings before each part.
	/// </summary>
	string DogsCharmShow(DogsLShowInfo info)
	{
		if (DogsCharm != null)
		{
			DogsCharm.color = Color.white;
		}
		Color originGreen = new Color(0, 0.509803926f, 0);
		Color originBrown = new Color(0.356862754f, 0.137254909f, 0.0980392173f, 1);
		string colorstring = originBrown + "(" + originGreen + info.DogsBaseCharm + originBrown + ")";
		return colorstring + info.DogsCharm;
	}
}
