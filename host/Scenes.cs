// The engine's part that Unity's scene files play: for each scene, the root objects and components
// that src finds by name (scenes themselves are not written; prefabs come as placeholders, but for
// the few built here). Used by the host and by the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		EngineLoop.Scenes["GameStart"] = GameStart;
		EngineLoop.Scenes["LoadingLevel"] = () => Ui(typeof(SpriteText), "context", "gameAdmonishTxt");
		EngineLoop.Scenes["kennel"] = () =>
		{
			World("kennel");
			GameObject kennel = Make("UI Container/UIKennel", Ui(null));
			Make("GenderBtn", kennel, typeof(UIStateToggleBtn));
			Controls(kennel, "DogNameText", "DogPriceText", "DogPrevBtn", "DogNextBtn", "NickNameField", "RoleNameField", "CreateRoleBtn", "BuyGoldBtn", "BuyCashBtn", "UnlockBtn");
			kennel.AddComponent<UIKennel>();
		};
		EngineLoop.Scenes["house"] = () =>
		{
			World("house");
			Make("TextureManager", null, typeof(TextureManager));
			// The house screen is a prefab in the game: its many panels grow as the code looks them up.
			GameObject house = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("New Prefab/MainHouseUI/UIHouse"));
			house.name = "UIHouse";
			house.transform.parent = Make("UI Container", Ui(null), typeof(UITutorial)).transform;
			GameObject l2 = Make("UIL2TypeWindow", house.transform.parent.gameObject);
			Controls(l2, "TitleText", "CloseBtn", "BackBtn", "ChangeBtn");
			l2.AddComponent<UIL2TypeWindow>();
			l2.SetActive(false);
			Controls(house, "HUD/RoleName", "HUD/RoleLevel", "HUD/RoleGold", "HUD/RoleCash");
			Make("Photo Window/Phtoto", house);
			// The task window holds the task list's toggle; the finished-task prompt points at it.
			Make("PlayerTask Window/TaskAlert", house, typeof(UIStateToggleBtn));
			house.AddComponent<UIHouse>();
			// The prefab's gift and activity contents (hidden until shown) and the red points.
			foreach (Type content in new[] { typeof(UIGift), typeof(UIActivityLogin), typeof(UILevelUp), typeof(UIInvitePeng), typeof(UIActivity), typeof(UIBenefitContent), typeof(UISendGiftContent),
				typeof(UIGiftExchange), typeof(UIMemberContent), typeof(UIGiveDogDetailContent), typeof(UIExchangeDogDetailContent), typeof(UIClanLottery), typeof(UIFirstRechangeContent), typeof(UIGiftPackage) })
			{
				string name = content == typeof(UILevelUp) ? "LevelUpGift" : content.Name.Substring(2).Replace("Content", "");
				Wire(Make(name.EndsWith("DogDetail") ? name + " Window" : name, house, content).GetComponent(content.Name)).gameObject.SetActive(false);
			}
			foreach (string point in new[] { "HUD/GiftRedPoint", "levelredpoint", "loginredpoint", "inviteredpoint" })
				Make(point, house, typeof(UIButton));
			// The HUD's photo button and the photo's frame, the ScreenShot that takes the photo and the
			// share SDKs' objects, named as the SDKs answer them.
			Controls(house, "HUD/PhotoBtn");
			Make("Photo Window/PhotoBG", house, typeof(UIButton));
			foreach (Type sdk in new[] { typeof(ScreenShot), typeof(FacebookAgent), typeof(WeiboBehavior), typeof(WeiXinBehavior) })
				Make(sdk.Name, null, sdk);
			// The dog panels, the note text and the game help (hidden until their house controls open them).
			UIDogsActionContent action = Make("DogsAction", house, typeof(UIDogsActionContent)).GetComponent<UIDogsActionContent>();
			action.scrollList = Make("DogsActionShelfList", action.gameObject, typeof(UIScrollList)).GetComponent<UIScrollList>();
			Wire(action).gameObject.SetActive(false);
			action.DogsActionShelfList.FirstPrefab = null;
			UIDogsActionItem row = action.DogsActionShelfList.ItemPrefab.Prefab.GetComponent<UIDogsActionItem>();
			row.IconPosi = Make("IconPosi", row.gameObject);
			UIButton learn = Make("ActionBtn", row.gameObject, typeof(UIButton)).GetComponent<UIButton>();
			learn.scriptWithMethodToInvoke = row;
			learn.methodToInvoke = "OnClick";
			UIDogsAttribute sheet = (UIDogsAttribute)Wire(Make("DogsAttribute", house, typeof(UIDogsAttribute)).GetComponent<UIDogsAttribute>());
			sheet.DogsIconPosi = Make("DogsIconPosi", sheet.gameObject);
			sheet.gameObject.SetActive(false);
			GameObject noteText = Make("NoteText Window", house, typeof(UINoteTextContent));
			noteText.GetComponent<UINoteTextContent>().NoteText = Make("NoteItem/NoteText", noteText, typeof(SpriteText)).GetComponent<SpriteText>();
			Make("NoteItem", noteText, typeof(UIListItemContainer));
			Wire(noteText.GetComponent<UINoteTextContent>()).gameObject.SetActive(false);
			Controls(house, "GameSupport/HelpText");
			Make("GameSupport", house, typeof(UIGameSupport)).SetActive(false);
			Controls(house, "HUD/DogsActionBtn", "HUD/DogsAttributeBtn", "HUD/NoteTextBtn", "HUD/GameHelpBtn");
			// Each of them closes through its own button: its Hide, else the house's closer.
			foreach ((GameObject panel, MonoBehaviour script, string method) in new (GameObject, MonoBehaviour, string)[] { (action.gameObject, action, "Hide"),
				(noteText, noteText.GetComponent<UINoteTextContent>(), "Hide"), (sheet.gameObject, house.GetComponent<UIHouse>(), "CloseDogsAttribute"),
				(UIGameSupport.instance.gameObject, house.GetComponent<UIHouse>(), "CloseGameHelp") })
			{
				UIButton close = Make("CloseBtn", panel, typeof(UIButton)).GetComponent<UIButton>();
				close.scriptWithMethodToInvoke = script;
				close.methodToInvoke = method;
			}
			// The daily login reward window, hidden until the house shows it.
			GameObject daily = Make("UIDailyReward", house.transform.parent.gameObject);
			Make("DailyRewardWindow", daily, typeof(UIPanel)).GetComponent<UIPanel>().Dismiss();
			for (int day = 1; day <= UIDailyReward.DayCount; day++)
				Make("DailyRewardWindow/Day" + day, daily, typeof(UIStateToggleBtn));
			daily.AddComponent<UIDailyReward>();
			// Its close button calls the house's DailyRewardShow again, which closes a window shown today.
			UIButton closeDaily = Make("DailyRewardWindow/CloseBtn", daily, typeof(UIButton)).GetComponent<UIButton>();
			closeDaily.scriptWithMethodToInvoke = house.GetComponent<UIHouse>();
			closeDaily.methodToInvoke = "DailyRewardShow";
			Controls(house, "HUD/ActivityBtn", "HUD/GiftBtn");
			UIButton recharge = Make("FirstRechange/SignBtn", house, typeof(UIButton)).GetComponent<UIButton>();
			recharge.scriptWithMethodToInvoke = recharge.transform.parent.GetComponent<UIFirstRechangeContent>();
			recharge.methodToInvoke = "OnClick";
			// The dog-chest tab: its two chest rows follow the note row.
			UIDogChestContent chest = Make("DogChest", house, typeof(UIDogChestContent)).GetComponent<UIDogChestContent>();
			chest.uiDogChestItems = new[] { Make("UIDogChestItem2", chest.gameObject, typeof(UIDogChestItem)).GetComponent<UIDogChestItem>(),
				Make("UIDogChestItem3", chest.gameObject, typeof(UIDogChestItem)).GetComponent<UIDogChestItem>() };
			chest.gameObject.SetActive(false);
		};
		foreach (string name in new[] { "contest", "bathroom", "park", "street", "friendshouse", "backyard", "friendsbackyard", "babyhouse" })
		{
			string scene = name;
			EngineLoop.Scenes[scene] = () => { World(scene); Ui(null); };
		}
		Prefabs();
	}

	/// <summary>The managers the scenes make by name; the quick restart's prefabs "New Prefab/ReStart/name" are the same.</summary>
	static readonly Dictionary<string, Func<GameObject>> Managers = new Dictionary<string, Func<GameObject>>
	{
		["GameMainLogic"] = () =>
		{
			GameObject main = Make("GameMainLogic");
			main.AddComponent<newGameMain>().gameMainLogic = main;
			return main;
		},
		["Net_Control"] = () => Make("Net_Control", null, typeof(NetControl), typeof(GameTimeManager)),
		["LoadingManager"] = () =>
		{
			GameObject loading = Make("LoadingManager");
			Make("White BG", loading, typeof(UIButton), typeof(Collider));
			loading.AddComponent<LoadingLevelControl>();
			return loading;
		},
		["MouseManager"] = () => Make("MouseManager", null, typeof(MouseBehaviourManager)),
		["Camera_Target"] = () => Make("Camera_Target", null, typeof(DogsCameraContorl)),
	};

	/// <summary>
	/// The prefabs the game makes copies of with what it finds in them: the quick restart's managers and
	/// the network interrupt window, whose panels wait dismissed and whose wait panel's quit button is
	/// scaled to nothing until the code brings them in.
	/// </summary>
	static void Prefabs()
	{
		foreach (KeyValuePair<string, Func<GameObject>> manager in Managers)
			EngineLoop.Prefabs["New Prefab/ReStart/" + manager.Key] = manager.Value;
		EngineLoop.Prefabs["New Prefab/ReStart/AutoReLoginPart"] = () => Make("AutoReLoginPart", null, typeof(AutoReLogin));
		EngineLoop.Prefabs["New Prefab/MainHouseUI/Network Interrupt"] = () =>
		{
			GameObject window = Make("Network Interrupt");
			Controls(window, "NoticeReStartPanel/Notice Word", "NoticeReStartPanel/ReStartBtn", "NoticeReStartPanel/GameQuitBtn", "NoticeWaitePanel/Notice Word", "NoticeWaitePanel/ReStartBtn");
			Make("NoticeReStartPanel", window, typeof(UIPanel)).GetComponent<UIPanel>().Dismiss();
			Make("NoticeWaitePanel", window, typeof(UIPanel)).GetComponent<UIPanel>().Dismiss();
			Make("NoticeWaitePanel/ReStartBtn", window).transform.localScale = Vector3.zero;
			return window;
		};
	}

	static void GameStart()
	{
		foreach (string manager in new[] { "GameMainLogic", "Net_Control", "LoadingManager", "MouseManager" })
			Managers[manager]();
		Make("MoreGame", null, typeof(RecommendManager), typeof(MoreGameApi));
		GameObject common = Make("Common");
		Controls(common, "MessageText", "ExceptWindow/ExceptText", "ExceptWindow/ExceptOkBtn");
		Make("ConectingWaiting", common);
		Make("ConectingBackground", common);
		common.AddComponent<MyExceptionManager>();
		GameObject note = Make("UINoteWindow", common);
		Controls(note, "Note1Text", "Note2Text", "ItemText", "ConfirmBtn", "CancelBtn");
		Make("StarEffect", note);
		note.AddComponent<UINoteWindow>();
		World("GameStart");
		GameObject login = Make("UI Container/UILogin", Ui(null));
		Controls(login, "ServerText", "ServerBtn", "GuestLoginBtn", "RegisterBtn", "FindPasswordBtn", "NoticeBtn",
			"RegisterPanel/AccountField", "RegisterPanel/PasswordField", "RegisterPanel/InviteCodeField", "RegisterPanel/RegisterOkBtn", "RegisterPanel/RegisterCancelBtn",
			"FindPasswordPanel/FindAccountField", "FindPasswordPanel/FindOkBtn", "FindPasswordPanel/FindCancelBtn",
			"NoticePanel/NoticeText", "NoticePanel/NoticeCloseBtn", "ReturnInfoWindow/ReturnInfoText", "ReturnInfoWindow/ReturnInfoOkBtn", "UpdateWindow/UpdateText");
		login.AddComponent<UILogin>();
		// The server list's window stays in the scene (its list is found by name) as a panel out of sight until shown.
		GameObject window = Make("UI Container/L2TypeWindow", Ui(null), typeof(UIPanel));
		Controls(window, "CloseBtn");
		window.AddComponent<UIL2TypeWindow>().CurShowWindow = window.GetComponent<UIPanel>();
		window.GetComponent<UIPanel>().Dismiss();
		GameObject choose = Make("UIChooseServer", window, typeof(UIScrollList));
		choose.AddComponent<UIChooseServer>().NoteScroller = choose.GetComponent<UIScrollList>();
		choose.GetComponent<UIChooseServer>().ItemPrefab = new MyPrefabObj { Prefab = (GameObject)Resources.Load("New Prefab/ServerChoiceItem") };
	}

	/// <summary>Controls made by their names' ends: "...Btn" a button, "...Field" a text field, "...Text" a label.</summary>
	static void Controls(GameObject parent, params string[] paths)
	{
		foreach (string path in paths)
			Make(path, parent, path.EndsWith("Btn") ? typeof(UIButton) : path.EndsWith("Field") ? typeof(UITextField) : typeof(SpriteText));
	}

	/// <summary>The 3D part of a scene: the main camera, the target it follows and the scene's managers.</summary>
	static void World(string scene)
	{
		Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		Managers["Camera_Target"]();
		if (scene.EndsWith("house") || scene == "bathroom")
			Make("DropManager", null, typeof(GetDropManager), typeof(FurniControlManager));
		if (scene == "street")
		{
			Make("StreetManager", null, typeof(StreetManager), typeof(StreetBehaviourManager));
			Make("StreetDogAnimList", null, typeof(Animation));
		}
		if (scene == "park")
			Make("ParkManager", null, typeof(ParkRayCast));
	}

	/// <summary>The UI camera with its named children, each given the component when there is one.</summary>
	static GameObject Ui(Type component, params string[] children)
	{
		GameObject camera = Make("EZGUI_Camera", null, typeof(Camera), typeof(UIManager));
		foreach (string child in children)
			Make(child, camera, component == null ? new Type[0] : new[] { component });
		return camera;
	}

	static readonly Dictionary<string, string> Clicks = new Dictionary<string, string>
		{ { "SignBtn", "OnClick" }, { "UICollectBtn", "OnClick" }, { "UIunCollectBtn", "OnClick" }, { "GiftBtn", "GiftExchangeClick" } };

	/// <summary>
	/// What a prefab's inspector sets on a game component: each empty public field, from the child named
	/// after it; a list's row prefab ("ItemPrefab") carries the list's row component, set up the same way;
	/// a button named in Clicks calls that method of the component when it has one.
	/// </summary>
	static Component Wire(Component c)
	{
		for (Type t = c.GetType(); t.Assembly == typeof(BaseUIContent).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null)
					f.SetValue(c, Wire(c.transform.FindChild(f.Name).gameObject.GetComponent(f.FieldType.Name)));
				else if (f.FieldType == typeof(MyPrefabObj) && f.GetValue(c) == null)
				{
					GameObject prefab = (GameObject)Resources.Load("New Prefab/Activity/" + c.name + f.Name);
					if (f.Name == "ItemPrefab" && t.IsGenericType)
						Wire(prefab.GetComponent(t.GetGenericArguments()[0].Name));
					f.SetValue(c, new MyPrefabObj { Prefab = prefab });
				}
				if (Clicks.ContainsKey(f.Name) && t.GetMethod(Clicks[f.Name]) != null)
				{
					((AutoSpriteControlBase)f.GetValue(c)).scriptWithMethodToInvoke = (MonoBehaviour)c;
					((AutoSpriteControlBase)f.GetValue(c)).methodToInvoke = Clicks[f.Name];
				}
			}
		return c;
	}

	/// <summary>Makes the object at the path under the parent (or a root), each missing part on the way.</summary>
	public static GameObject Make(string path, GameObject parent = null, params Type[] components)
	{
		Transform at = parent == null ? null : parent.transform;
		foreach (string part in path.Split('/'))
		{
			Transform found = at == null ? null : at.FindChild(part);
			if (found == null)
			{
				found = new GameObject(part).transform;
				found.parent = at;
			}
			at = found;
		}
		foreach (Type component in components)
			at.gameObject.AddComponent(component);
		return at.gameObject;
	}

	/// <summary>Loads the scene as the player starts it: the load happens at the end of a frame.</summary>
	public static void Load(string name)
	{
		Application.LoadLevel(name);
		EngineLoop.Step();
	}

	/// <summary>Runs frames for the game seconds (at least one), each taking its time on the clock times the pace.</summary>
	public static void Run(float seconds, float pace)
	{
		for (float t = 0f; t < seconds || t == 0f; t += EngineLoop.FrameSeconds)
		{
			Thread.Sleep((int)(EngineLoop.FrameSeconds * 1000f * pace));
			EngineLoop.Step();
		}
	}

	/// <summary>The object the path names, as GameObject.Find does; "path#n" names the n-th of them in the scene, as show numbers them.</summary>
	public static GameObject Find(string path)
	{
		int hash = path.LastIndexOf('#'), n;
		if (hash < 0 || !int.TryParse(path.Substring(hash + 1), out n))
			return GameObject.Find(path);
		string[] parts = path.Substring(0, hash).Split('/');
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			Transform at = t;
			int i = parts.Length - 1;
			for (; i >= 0 && at != null && at.name == parts[i]; i--)
				at = at.parent;
			if (i < 0 && --n == 0)
				return t.gameObject;
		}
		return null;
	}

	public static bool Tap(string path)
	{
		GameObject go = Find(path);
		return go != null && EZGUIHost.Tap(go);
	}

	/// <summary>"path text": the path is the shortest start of the line that names a text field.</summary>
	public static bool Type(string pathAndText)
	{
		for (int space = pathAndText.IndexOf(' '); space > 0; space = pathAndText.IndexOf(' ', space + 1))
		{
			GameObject go = Find(pathAndText.Substring(0, space));
			if (go != null && go.GetComponent<UITextField>() != null)
				return EZGUIHost.Type(go, pathAndText.Substring(space + 1));
		}
		return false;
	}
}
