/*
 * Turns a dog's raw fields into the strings, fractions and flags the panels show. It works from
 * state values, from date strings converted by DataAnalysis, and from the breed, growth and
 * character configs. Every member is static and no state is kept, so results depend only on the
 * arguments, the configs and the game clock.
 */
using System;
using System.Xml;
using UnityEngine;

/// <summary>
/// How a dog's record shows on its panels. Food, water, cleanliness and intimacy run from 0 to
/// MaxStateValue; below LowStateValue a state gets a red point. Marry state 0 is single, 3 is the
/// pregnancy that follows mating; gender 1 is the male.
/// </summary>
public static class DogsShowInfo
{
	public const int MaxStateValue = 100;
	public const int LowStateValue = 30;
	/// <summary>One bone of energy comes back every this many minutes after the last count.</summary>
	public const int EnergyResumeMinutes = 30;

	public static void SetDogsImage(SimpleSprite image, int dogItemId)
	{
		// The texture path is "Icon/Dogs/" plus the item id, so item 12 gives "Icon/Dogs/12".
		image.SetTexture((Texture2D)HelperTool.CreateTexture2DRes("Icon/Dogs/" + dogItemId));
	}

	public static string GetDogEnergy(short bones, short maxBones)
	{
		return bones + "/" + maxBones;
	}

	public static string GetDogMaturity(int maturity, int maxMaturity)
	{
		return maturity + "/" + maxMaturity;
	}

	public static float GetDogMaturityPercent(int maturity, int maxMaturity)
	{
		// A maximum of 0 or less counts as full (1) instead of being divided by; otherwise 30 of
		// 120 gives 0.25, and 150 of 120 clamps to 1.
		return maxMaturity <= 0 ? 1f : Mathf.Clamp((float)maturity / maxMaturity, 0f, 1f);
	}

	public static string GetDogMaturityPercentText(int maturity, int maxMaturity)
	{
		// Truncates instead of rounding: 0.999 gives "99%", and only a full 1 reaches "100%".
		return (int)(GetDogMaturityPercent(maturity, maxMaturity) * 100) + "%";
	}

	public static bool IsPercentValueFull(float percent)
	{
		return percent >= 1f;
	}

	public static bool IsManturityFull(int maturity, int maxMaturity)
	{
		return maturity >= maxMaturity;
	}

	static float Percent(int value)
	{
		// 45 gives 0.45; values above 100 clamp to 1 and values below 0 clamp to 0.
		return Mathf.Clamp((float)value / MaxStateValue, 0f, 1f);
	}

	public static float GetPercDogsClean(int clean) { return Percent(clean); }
	public static float GetPercDogsMood(int intimacy) { return Percent(intimacy); }
	public static float GetPercDogsFood(int food) { return Percent(food); }
	public static float GetPercDogsWater(int water) { return Percent(water); }

	public static bool GetIsFullState(int food, int intimacy, int water, int clean)
	{
		// All four states must reach 100: 100, 100, 100 and 99 is not full.
		return food >= MaxStateValue && intimacy >= MaxStateValue && water >= MaxStateValue && clean >= MaxStateValue;
	}

	/// <summary>
	/// The test is strictly below 30: 29 gets the red point and 30 does not.
	/// </summary>
	public static bool GetFoodPoint(int food) { return food < LowStateValue; }
	public static bool GetWaterPoint(int water) { return water < LowStateValue; }
	public static bool GetCleanPoint(int clean) { return clean < LowStateValue; }

	public static DateTime GetNextEnergyResumeTime(string lastBonesCalcTime)
	{
		// A last count at 10:00 gives 10:30; only the next single bone is timed, not a full
		// refill.
		return DataAnalysis.ConvertDateTime(lastBonesCalcTime).AddMinutes(EnergyResumeMinutes);
	}

	public static string GetDogsBlood(byte noFullBlood)
	{
		return noFullBlood == 0 ? DogsGameDefines.PureBloodText : DogsGameDefines.MixedBloodText;
	}

	public static string GetDogsBreed(int dogItemId)
	{
		// Checks first, so an unknown id shows an empty string instead of throwing.
		return DogsInfoConfig.instance.Dog_IsExistDictInfo(dogItemId) ? DogsInfoConfig.instance.GetDogInfo(dogItemId).Describe : string.Empty;
	}

	public static string GetDogGeneration(byte generations)
	{
		return string.Format(DogsGameDefines.GenerationText, generations);
	}

	public static string GetDogsStatus(byte marryState)
	{
		// Any state other than 0 and 3, such as 1 or 2, reads as married.
		return marryState == 0 ? DogsGameDefines.SingleText : marryState == 3 ? DogsGameDefines.PregnantText : DogsGameDefines.MarriedText;
	}

	static int DaysSince(string time)
	{
		// A null or empty time counts as 0 days, and a time ahead of the game clock clamps to 0.
		// TimeSpan.Days truncates, so 1 day and 23 hours counts as 1.
		return string.IsNullOrEmpty(time) ? 0 : Math.Max(0, (DataAnalysis.GetGameTime() - DataAnalysis.ConvertDateTime(time)).Days);
	}

	public static string GetDogAge(string getTime)
	{
		return string.Format(DogsGameDefines.DaysText, DaysSince(getTime));
	}

	public static string GetDogCharacterName(byte traits1)
	{
		// Compares the CharacterID text with the byte's decimal form, so "07" in the config never
		// matches 7; the first match wins, and no match gives an empty string.
		foreach (XmlElement e in DogsCharacterShowInfo.DogsCharacterShowList)
		{
			if (e.GetAttribute("CharacterID") == traits1.ToString())
			{
				return e.GetAttribute("Text");
			}
		}
		return string.Empty;
	}

	public static string GetDogHair(int dogItemId)
	{
		DogsInfoConfig.DogInfo dog = DogsInfoConfig.instance.GetDogInfo(dogItemId);
		return dog == null ? string.Empty : dog.Describe;
	}

	public static int GetDogsGender(byte gender)
	{
		return gender;
	}

	public static bool GetIsDogsMarried(byte marryState)
	{
		return marryState != 0;
	}

	/// <summary>
	/// A female (gender other than 1, the male) with a fetation health above 0 is pregnant.
	/// </summary>
	public static bool GetIsPreg(byte gender, int fetationHealth)
	{
		return gender != 1 && fetationHealth > 0;
	}

	public static bool HasPreg(byte gender, byte marryState)
	{
		return gender != 1 && marryState == 3;
	}

	public static byte GetDogsFetation(byte gender, int fetationHealth)
	{
		// Caps the value at 255 so it fits in a byte: health 300 gives 255, and a dog that is not
		// pregnant gives 0.
		return GetIsPreg(gender, fetationHealth) ? (byte)Math.Min(fetationHealth, 255) : (byte)0;
	}

	public static string GetDogsMarryDays(string lastMarryTime)
	{
		return string.Format(DogsGameDefines.DaysText, DaysSince(lastMarryTime));
	}

	public static string GetDogPregTime(byte marryState, string lastParturitionTime)
	{
		return marryState == 3 ? string.Format(DogsGameDefines.DaysText, DaysSince(lastParturitionTime)) : string.Empty;
	}

	public static string GetDogPregState(bool isPreg, byte marryState)
	{
		return isPreg ? DogsGameDefines.PregnantText : GetDogsStatus(marryState);
	}

	/// <summary>
	/// Days since the dog came, as a share of the last growth stage's days.
	/// </summary>
	public static string GetDogGrowthPercent(string getTime)
	{
		int full = GrowInfoConfig.GrowInfoList.Count == 0 ? 0 : GrowInfoConfig.GrowInfoList[GrowInfoConfig.GrowInfoList.Count - 1].Days;
		// Integer maths against the days of the last entry: a full length of 20 days with 5
		// elapsed gives "25%", and 30 elapsed caps at "100%". An empty list, or a last entry with
		// 0 or fewer days, shows "100%".
		return (full <= 0 ? 100 : Math.Min(100, DaysSince(getTime) * 100 / full)) + "%";
	}

	/// <summary>
	/// A dog's attack in contests is its charm.
	/// </summary>
	public static int GetDogAttack(protocol.PtCntUserDogInfo dog)
	{
		return dog.C_Charm;
	}
}
