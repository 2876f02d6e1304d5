/*
 * Shows one motion row in the action shelf and passes its button clicks to UIDogsActionContent.
 * ShowInfo copies the motion's values into the texts, icon, stars and red point, then calls
 * DogSoulInit. DogSoulInit keeps its own copies of the strengthening values and wires the
 * strengthen button by method name. A strengthen request registers RefreshStrengthenLevel as the
 * network callback. That callback updates only this row's name and attack texts.
 */
using UnityEngine;

public class UIDogsActionItem : BaseMyListDateItem<DogsActionInfo>
{
	public SpriteText ActionName;
	public SpriteText ActionAttack;
	public SpriteText DogsSkillShowText;
	public SpriteText DogsSkillPercentText;
	public SpriteText ActionBtnShowText;
	public UIDogsStarIcon DogsStarNum;
	public UIButton redPoint;
	public GameObject IconPosi;
	private GameObject DogsIconObj;


	/// <summary>
	/// Stars equal level minus one, capped at the level limit minus one; level 3 gives 2 stars.
	/// </summary>
	public int DogsStarLevel
	{
		set
		{
			DogsStarNum.StarNum =
				Mathf.Min(value - 1, DogsGameDefines.DogMotionLevelLimited - 1);
		}
	}

	private string dogsicon = string.Empty;

	/// <summary>
	/// Rebuilds the icon prefab only when the path changes, destroying the previous instance first.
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
				DogsIconObj = HelperTool.AddPrefabToParent(IconPosi, value);
				dogsicon = value;
			}
		}
	}

	public void OnClick(UIButton btn)
	{
		if (ShowData == null)
		{
			return;
		}
		// Unlearned motions go to the learn flow and learned ones to the level-up flow.
		if (!ShowData.HasLearn)
		{
			UIDogsActionContent.instance.DogsLearnAction(this);
		}
		else
		{
			UIDogsActionContent.instance.DogsUpdateLevel(this);
		}
	}

	public override void ShowInfo(DogsActionInfo info)
	{
		base.ShowInfo(info);
		ActionName.Text = info.ActionName + " + " + info.StrengthLevel;
		DogsSkillShowText.Text = DogsGameDefines.SkillFull_ShowText;
		DogsSkillPercentText.Text = DogsActionInfo.GetSkillPercentText(info.SkillPercentNum, info.Level);
		DogsICon = info.ActionIcon;
		DogsStarLevel = info.Level;
		if (info.HasLearn)
			ActionBtnShowText.Text = DogsGameDefines.UpdateLevel_Word_Text;
		else
			ActionBtnShowText.Text = DogsGameDefines.Learn_Word_Text;
		DogSoulInit(info);
		// The red point is shown by placing it at x 41 and hidden by pushing it to x -10000.
		if (info.showRedPoint)
		{
			redPoint.transform.localPosition = new Vector3(41, redPoint.transform.localPosition.y,
				redPoint.transform.localPosition.z);
		}
		else
		{
			redPoint.transform.localPosition = new Vector3(-10000, redPoint.transform.localPosition.y,
				redPoint.transform.localPosition.z);
		}
	}

	#region 狗魂相关

	public UIButton ActionStrengthenBtn;
	public SpriteText NeedDogSoulNumTxt;
	short motionID;
	byte StrengthLevel;
	string actionName;
	int NeedDogSoulNUm;
	int DogsAttack;
	int AddAttackPreStrengthLevel;

	/// <summary>
	/// The strengthen button calls StrengthenAction by name, so renaming that method breaks the
	/// button.
	/// </summary>
	void DogSoulInit(DogsActionInfo info)
	{
		ActionStrengthenBtn.Text = DogsGameDefines.ActionStrengthenTxt;
		ActionStrengthenBtn.scriptWithMethodToInvoke = this;
		ActionStrengthenBtn.methodToInvoke = "StrengthenAction";
		motionID = info.MotionID;
		StrengthLevel = info.StrengthLevel;
		actionName = info.ActionName;
		NeedDogSoulNUm = info.strengthNeedDogSoul;
		DogsAttack = info.DogsAttack;
		AddAttackPreStrengthLevel = info.AddAttackPreStrengthLevel;
		// Shown attack is base attack plus strength level times the per-level bonus; for example,
		// 50 + 2 * 5 = 60.
		ActionAttack.Text = (DogsAttack + StrengthLevel * AddAttackPreStrengthLevel).ToString();
		ShowHideStrengthenBtn(info.HasLearn);
	}

	public void StrengthenAction(UIButton btn)
	{
		if (GameData.instance.RoleInfo.DogSoul < NeedDogSoulNUm)
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.NotEnoughOnDogSoul);
			return;
		}
		// NetBehavior holds a single callback, so the row that sent the latest strengthen request
		// is the one that gets refreshed.
		NetBehavior.instance.FunctionRefreshStrengthenLevel = new NetBehavior.HandlerDogMotionStrength(RefreshStrengthenLevel);

		// When UIDogsDetail reports this row as open, a confirm window shows the dog soul cost
		// first and the flag is cleared after confirming. Otherwise the request goes out at once.
		if (UIDogsDetail.Get_beOpen(this))
		{
			UINoteWindow note = new UINoteWindow();
			note.note1 = DogsGameDefines.StrengthNeedDogSoul.Replace("XX", NeedDogSoulNUm.ToString());
			note.UINoteWindowComFirmDele = () =>
			{
				NetControl.instance.netbase.DogMotionStrength(InfoExChange.instance.CurDogShowInfo.info.UserDogID,
															  motionID, (byte)(StrengthLevel + 1));
				UIDogsDetail.Set_beOpen(this, false);
			};
			note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
			UINoteWindow.instance.AddOneShowToNoteList(note);
		}
		else
		{
			NetControl.instance.netbase.DogMotionStrength(InfoExChange.instance.CurDogShowInfo.info.UserDogID,
														  motionID, (byte)(StrengthLevel + 1));
		}		
	}

	/// <summary>
	/// Only the cached copy of StrengthLevel changes here; ShowData keeps its old value until
	/// ShowInfo runs again.
	/// </summary>
	void RefreshStrengthenLevel(int level)
	{
		StrengthLevel = (byte)level;
		if (!string.IsNullOrEmpty(actionName))
		{
			ActionName.Text = actionName + " + " + StrengthLevel;
		}
		else
		{
			Debug.LogError("action is not allocated!");
		}
		ActionAttack.Text = (DogsAttack + StrengthLevel * AddAttackPreStrengthLevel).ToString();
	}

	public void ShowHideStrengthenBtn(bool isShow)
	{
		if(!isShow)
		{
			// Hidden by scaling to zero, then the scroll list camera is updated so the change
			// shows.
			ActionStrengthenBtn.transform.localScale = Vector3.zero;
		}else{
			ActionStrengthenBtn.transform.localScale = Vector3.one;
		}

		UIDogsActionContent.instance.scrollList.UpdateCamera();
	}

	#endregion
}
