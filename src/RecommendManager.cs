using UnityEngine;

/// <summary>
/// Holds the "more games" recommendation that MoreGameApi reports; a new version marks the button.
/// </summary>
public class RecommendManager : MonoBehaviour
{
	public static RecommendManager Instance;
	public string RecommendData = string.Empty;
	public bool IsNewVersion;

	void Awake()
	{
		Instance = this;
	}

	public void SetRecommendData(string recommendData, bool isNewVersion)
	{
		RecommendData = recommendData;
		IsNewVersion = isNewVersion;
	}
}
