/// <summary>
/// Acts as the main controller of the dog game. It tracks the current scene, builds and destroys
/// dog objects, and keeps the selected dog alive from scene to scene. A scene change runs in two
/// halves: ChangeNextScene, reached directly or through ChangeGameScene, tears down the old dogs,
/// sets per-scene state and starts loading the level; SceneInit then places dogs and sets up the
/// camera, and OverTheScene undoes scene-specific changes before leaving. Dogs live as SceneDogs
/// entries in mydogslist or frienddogslist, and dogList points at whichever one the scene uses.
/// Update also drives a timed network-interrupt window and three reward-list requests whose results
/// light the gift red points.
/// </summary>
public class newGameMain : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// One dog known to the current scene: petControl is the instantiated controller, petModel is
	/// the breed model parented under it, and petManager is the AllPetManager added to the model.
	/// House placeholder entries carry only IDs, with null objects, until InitHouseDog creates
	/// them.
	/// </summary>
	public class SceneDogs
	{
		public int dogItemID;

		public int dog_ID;

		public int user_ID;

		/// <summary>
		/// Marks the dog the player controls. DestoryDogs spares an entry with this set, which is
		/// how the chosen dog survives a scene change.
		/// </summary>
		public bool isSelected;

		public UnityEngine.GameObject petModel;

		public UnityEngine.GameObject petControl;

		public AllPetManager petManager;
	}

	/// <summary>
	/// Carries the three IDs into CreateDogInStreet, since a coroutine started by name takes a
	/// single argument.
	/// </summary>
	private class SD_Info
	{
		public int id;

		public int dog_id;

		public int user_id;

		public SD_Info(int itemid, int dogid, int userid)
		{
			id = itemid;
			dog_id = dogid;
			user_id = userid;
		}
	}

	/// <summary>
	/// Scene identifiers switched on by ChangeNextScene, SceneInit, OverTheScene and
	/// SetDogsInitPosi; a scene with no case in one of those switches simply gets no action there.
	/// </summary>
	public enum GameScene
	{
		_GAMESTART = 0,
		_GAMEKENNEL = 1,
		_GAMEHOUSE = 2,
		_GAMESTREET = 3,
		_GAMEPARK = 4,
		_GAMEBATHROOM = 5,
		_FRIENDSHOUSE = 6,
		_GAMEBACKYARD = 7,
		_FRIENDSBACKYARD = 8,
		_GAMECONTEST = 9,
		_GAMENURSERY = 12
	}

	/// <summary>
	/// Overwritten at the start of ChangeNextScene, before the new level loads, so SceneInit and
	/// SetDogsInitPosi already see the target scene.
	/// </summary>
	public GameScene curScene;

	/// <summary>
	/// Dogs of a visited user. ChangeNextScene clears it on entering the friends' house and then
	/// appends a copy of the player's selected dog.
	/// </summary>
	private System.Collections.ArrayList frienddogslist = new System.Collections.ArrayList();

	/// <summary>
	/// The player's own dogs. The list is rebuilt from RoleInfo.DogList on entering the house
	/// whenever GameData.choosedog is false.
	/// </summary>
	public System.Collections.ArrayList mydogslist = new System.Collections.ArrayList();

	/// <summary>
	/// Whether each house pop-up has been handled. Both flags are reset only when the house is
	/// entered straight from the start scene.
	/// </summary>
	private bool m_gamePop1Showed;

	private bool m_gamePop2Showed;

	public static bool ifCamerastay = false;

	/// <summary>
	/// Root object kept across level loads. Both restart paths destroy it with DestroyImmediate to
	/// end this controller.
	/// </summary>
	public UnityEngine.GameObject gameMainLogic;

	/// <summary>
	/// Refers to mydogslist or frienddogslist itself, not a copy, so adding or clearing through it
	/// changes the list it points at.
	/// </summary>
	public System.Collections.ArrayList dogList;

	public AllPetManager selectDogManager;

	public UnityEngine.GameObject selectPetControl;

	public UnityEngine.GameObject selectPetModel;

	/// <summary>
	/// Per-scene value set by ChangeNextScene: 0 at start and contest, 20 in the bathroom, 40 in
	/// the kennel, 160 in both backyards, 190 in the house, park and friends' house, and 220 in the
	/// street; the nursery leaves the previous value.
	/// </summary>
	public int ClickRayDis;

	/// <summary>
	/// ID of the player's dog copied into the friend list on visiting. OverTheScene reselects this
	/// dog when the friends' house is left with a visited dog selected.
	/// </summary>
	public int VisitFriendsDogID = -1;

	private bool InitScene;

	private static newGameMain sInstance;

	/// <summary>
	/// Static, so notifications are made once per process even when a restart creates a new
	/// controller.
	/// </summary>
	private static bool mNotificationHasMake;

	/// <summary>
	/// Colliders under the selected model. They are turned off on entering the street and turned
	/// back on by OverTheScene when leaving it.
	/// </summary>
	private UnityEngine.Collider[] mColliderCollection;

	/// <summary>
	/// Static guard for LoadResConfig, so the configs load only on the first start scene of the
	/// process.
	/// </summary>
	private static bool ConfigHasInitialized;

	/// <summary>
	/// Animation on the StreetDogAnimList object. The first street dog finds and caches it, and
	/// later street dogs reuse it as their clip source.
	/// </summary>
	private UnityEngine.Animation StreetResourceDogAnimation;

	private UnityEngine.Object petControlSource;

	/// <summary>
	/// Collider prefabs indexed like DynamicColliderConfig.colliderList; DynamicAddCollider relies
	/// on that shared index.
	/// </summary>
	private UnityEngine.Object[] colliderSource;

	private UnityEngine.GameObject NetworkInterruptWindow;

	private UIPanel NoticeReStartPanel;

	private UIPanel NoticeWaitePanel;

	private UIButton WaiteReStart;

	/// <summary>
	/// True while the waiting panel is up and the timer started in NItimer runs. ShowRestart turns
	/// true once the restart panel has replaced the waiting panel.
	/// </summary>
	public bool NIStartToCheck;

	private float NItimer;

	private bool ShowRestart;

	/// <summary>
	/// Armed with each interrupt, so the quit button on the waiting panel is revealed only once.
	/// </summary>
	private bool RestartButStillConnect;

	/// <summary>
	/// Set by BeginToReStartGame. While it is true, Update does nothing but try the restart, and
	/// ReStartType picks which one: 1 is the full restart, 2 the quick re-login.
	/// </summary>
	private bool BeginToReStart;

	private byte ReStartType;

	/// <summary>
	/// Each flag runs 0 idle, 1 request sent, 2 result stored. Update turns 2 back to 0 and
	/// refreshes the red points, which also lets a later request go out again.
	/// </summary>
	public byte m_GetLevelUpListFlag;

	public byte m_GetInviteGiftListFlag;

	public byte m_GetContinuousLoginListFlag;

	/// <summary>
	/// Lazily finds the component on the object named GameMainLogic. When that object is absent,
	/// the getter logs an error and returns null rather than throwing.
	/// </summary>
	public static newGameMain instance
	{
		get
		{
			if (sInstance == null)
			{
				UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("GameMainLogic");
				if (gameObject != null)
				{
					sInstance = gameObject.GetComponent<newGameMain>();
				}
				if (sInstance == null)
				{
					UnityEngine.Debug.LogError("Could not locate a GameMain object. We have to have exactly one GameMain in the scene to start game.");
				}
			}
			return sInstance;
		}
	}

	private void Start()
	{
		DogsGameDefines.SetEnableLog();
		if (sInstance == null)
		{
			sInstance = gameObject.GetComponent<newGameMain>();
		}
		if (gameMainLogic != null)
		{
			UnityEngine.Object.DontDestroyOnLoad(gameMainLogic);
		}
		else
		{
			Debuger.LogError("game MainLogic is null");
		}
		ifCamerastay = false;
		// dogList must be set before ChangeNextScene, because that call runs DestoryDogs over it.
		dogList = mydogslist;
		ChangeNextScene(GameScene._GAMESTART);
		// Runs after the start-scene case of ChangeNextScene, whose LoadResConfig fills the
		// DynamicColliderConfig.colliderList that this reads.
		PetSourceInit();
		PluginAgent.Instance.Init();
		// Static flag, so notifications are scheduled once per process.
		if (!mNotificationHasMake)
		{
			mNotificationHasMake = true;
			NotificationSetup();
		}
		Loom.Initialize();
	}

	private void Update()
	{
		CheckForRestart();
		// While a restart is pending, each frame retries it until LoadingLevel is in place, and
		// nothing else here runs.
		if (this.BeginToReStart)
		{
			if (this.ReStartType == 1)
			{
				ReStartGame();
			}
			else if (this.ReStartType == 2)
			{
				ReStartGameQuick();
			}
			return;
		}
		// Several results may land in the same frame; the red points are then refreshed once for
		// all of them.
		bool anyResultStored = false;
		if (this.m_GetLevelUpListFlag == 2)
		{
			this.m_GetLevelUpListFlag = 0;
			anyResultStored = true;
		}
		if (this.m_GetInviteGiftListFlag == 2)
		{
			this.m_GetInviteGiftListFlag = 0;
			anyResultStored = true;
		}
		if (this.m_GetContinuousLoginListFlag == 2)
		{
			this.m_GetContinuousLoginListFlag = 0;
			anyResultStored = true;
		}
		if (anyResultStored)
		{
			ActivityRedPoint();
		}
	}

	/// <summary>
	/// Only on Android does each key and value of GameData.Notification become a native
	/// notification; on other platforms the loop does nothing.
	/// </summary>
	private void NotificationSetup()
	{
		System.Collections.Generic.Dictionary<string, int> notification = GameData.instance.Notification;
		foreach (System.Collections.Generic.KeyValuePair<string, int> item in notification)
		{
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
			{
				AndroidInterface.MakeNotification(item.Key, item.Value);
			}
		}
	}

	/// <summary>
	/// Debug hook: pressing G in the house while the clothes panel is showing calls
	/// GetAvatarInfoForConfig on the selected dog's avatar.
	/// </summary>
	private void GetAvatarInfoByKey()
	{
		if (UnityEngine.Application.loadedLevelName == "house" && UIHouse.cur_showstate == UIHouse.SHOW_STATE.Clothes_State && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.G))
		{
			selectDogManager.alteravatar.GetAvatarInfoForConfig();
		}
	}

	/// <summary>
	/// Undoes per-scene changes for curScene. It must run while curScene still names the scene
	/// being left, that is, before ChangeNextScene overwrites it.
	/// </summary>
	public void OverTheScene()
	{
		LoadPhotoManager.instance.ClearAllLoadPhoto();
		switch (curScene)
		{
		case GameScene._GAMEKENNEL:
			RemoveDogInScene(0, GameData.instance.RoleInfo.UserID);
			break;
		case GameScene._GAMESTREET:
			if (StreetBehaviourManager.instance != null)
			{
				StreetBehaviourManager.instance.ClearAllStreetDogsForChangeScene();
			}
			// Restores the colliders that ChangeNextScene turned off for the street.
			// mColliderCollection is filled only on entering the street, so this case depends on
			// that step.
			foreach (UnityEngine.Collider collider in mColliderCollection)
			{
				collider.enabled = true;
				collider.gameObject.SetActive(true);
			}
			break;
		case GameScene._GAMEBATHROOM:
			// Puts back the clothes that SceneInit took off for washing, unless the player has
			// chosen to keep clothes hidden.
			if (!GameData.instance.IsClothInVisable)
			{
				selectDogManager.alteravatar.PutOnAllClothForWashing();
			}
			if (GetDropManager.instance != null)
			{
				GetDropManager.instance.CollectAllDrops();
			}
			break;
		case GameScene._GAMECONTEST:
			// Re-enables physics on the selected dog's controller, which is the parent of its
			// model.
			selectDogManager.transform.parent.rigidbody.isKinematic = false;
			break;
		case GameScene._GAMEHOUSE:
			if (GetDropManager.instance != null)
			{
				GetDropManager.instance.CollectAllDrops();
			}
			break;
		case GameScene._FRIENDSHOUSE:
			// If a visited dog is selected, reselect the player's own dog. dogList is still the
			// friend list here, and it holds a copy of the player's dog under the player's user
			// ID, so SetSelectPet finds it.
			if (selectDogManager.user_id != GameData.instance.RoleInfo.UserID)
			{
				SetSelectPet(VisitFriendsDogID, GameData.instance.RoleInfo.UserID);
			}
			if (GetDropManager.instance != null)
			{
				GetDropManager.instance.CollectAllDrops();
			}
			break;
		case GameScene._FRIENDSBACKYARD:
			break;
		}
	}

	/// <summary>
	/// Outside LoadingLevel, the loading controller is told the target scene; inside it, the scene
	/// change runs at once.
	/// </summary>
	public void ChangeGameScene(GameScene scene)
	{
		Debuger.Log("ChangeGameScene: " + scene);
		if (UnityEngine.Application.loadedLevelName != "LoadingLevel")
		{
			LoadingLevelControl.instance.ResetInfoForNextLevel(scene);
		}
		else
		{
			ChangeNextScene(scene);
		}
	}

	public void ChangeNextScene(GameScene scene)
	{
		// The previous scene is kept so the kennel and house cases can tell a fresh start from a
		// return.
		GameScene gameScene = curScene;
		curScene = scene;
		// Frees the non-selected dogs of the scene being left, using that scene's dogList; the
		// kennel and friends' house cases switch or rebuild lists only after this step.
		DestoryDogs();
		// Camera updates stay off until SceneInit turns them back on.
		DogsCameraContorl.instance.UpdateFlag = false;
		switch (scene)
		{
		case GameScene._GAMESTART:
			LoadResConfig();
			ClickRayDis = 0;
			break;
		case GameScene._GAMEKENNEL:
		{
			// choosedog is cleared unless coming from the start scene, so the next house visit
			// rebuilds the dog list.
			if (gameScene != GameScene._GAMESTART)
			{
				GameData.instance.choosedog = false;
			}
			// Deselecting first lets the second DestoryDogs below free the formerly selected dog
			// too, so no dog from before remains in the kennel.
			foreach (SceneDogs current in dogList)
			{
				if (current.isSelected)
				{
					current.isSelected = false;
					break;
				}
			}
			DestoryDogs();
			ClickRayDis = 40;
			LoadingLevelControl.instance.LoadingNextLevel("kennel");
			StateMachineConfig.Reset();
			// The dog mall is requested only while the local list is empty.
			if (GameData.instance.DogMallList.Count == 0)
			{
				NetControl.instance.netbase.OpenDogMall();
			}
			break;
		}
		case GameScene._GAMECONTEST:
			LoadingLevelControl.instance.LoadingNextLevel("contest");
			StateMachineConfig.Reset();
			ClickRayDis = 0;
			break;
		case GameScene._GAMEHOUSE:
			// The pop-up flags are reset only on the first house entry after the start scene.
			if (gameScene == GameScene._GAMESTART)
			{
				m_gamePop1Showed = false;
				m_gamePop2Showed = false;
			}
			LoadingLevelControl.instance.LoadingNextLevel("house");
			StateMachineConfig.Reset();
			dogList = mydogslist;
			ClickRayDis = 190;
			// Rebuilds the player's list from the role data, skipping entries whose State is 1.
			// The first kept dog is created and selected at once; the rest become placeholders
			// with IDs but no objects, which InitHouseDog creates in SceneInit. For a DogList with
			// states 0, 1, 0, the first entry is created and selected, the second is skipped and
			// the third is added as a placeholder.
			if (!GameData.instance.choosedog)
			{
				bool isFirstDog = true;
				dogList.Clear();
				foreach (protocol.PtCntUserDogInfo dogInfo in GameData.instance.RoleInfo.DogList)
				{
					if (dogInfo.State != 1)
					{
						if (isFirstDog)
						{
							AddDogInScene(dogInfo.DogItemID, dogInfo.UserDogID, GameData.instance.RoleInfo.UserID);
							SetSelectPet(dogInfo.UserDogID, GameData.instance.RoleInfo.UserID);
							isFirstDog = false;
							continue;
						}
						SceneDogs sceneDogs = new SceneDogs();
						sceneDogs.dogItemID = dogInfo.DogItemID;
						sceneDogs.dog_ID = dogInfo.UserDogID;
						sceneDogs.user_ID = GameData.instance.RoleInfo.UserID;
						dogList.Add(sceneDogs);
					}
				}
				GameData.instance.choosedog = true;
			}
			// Reward lists are requested only on the first house entry; later entries refresh the
			// server time instead.
			if (gameScene == GameScene._GAMESTART)
			{
				RequestLevelUpGiftList();
				RequestInviteGiftList();
				RequestContinuousLoginList();
			}
			else
			{
				NetControl.instance.netbase.GetCurrSvrTime();
			}
			break;
		case GameScene._GAMEBATHROOM:
			LoadingLevelControl.instance.LoadingNextLevel("bathroom");
			StateMachineConfig.Reset();
			ClickRayDis = 20;
			if (selectDogManager != null)
			{
				selectDogManager.ReSetAItarget("bathroom");
				selectDogManager.ResetSM();
			}
			selectDogManager.animation.Play("golden_stand_idle");
			break;
		case GameScene._GAMEPARK:
			LoadingLevelControl.instance.LoadingNextLevel("park");
			StateMachineConfig.Reset();
			ClickRayDis = 190;
			if (selectDogManager != null)
			{
				selectDogManager.ReSetAItarget("park");
				selectDogManager.ResetSM();
			}
			break;
		case GameScene._GAMESTREET:
			LoadingLevelControl.instance.LoadingNextLevel("street");
			StateMachineConfig.Reset();
			// The rotation is set before the level loads; SceneInit sets it again together with
			// the street position.
			selectPetControl.transform.eulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
			ClickRayDis = 220;
			if (selectDogManager != null)
			{
				selectDogManager.ReSetAItarget("street");
				selectDogManager.ResetSM();
			}
			selectDogManager.animation.Play("golden_stand_idle");
			// The selected model's colliders are switched off for the street and kept here so
			// OverTheScene can restore them.
			mColliderCollection = selectPetModel.GetComponentsInChildren<UnityEngine.Collider>();
			foreach (UnityEngine.Collider collider in mColliderCollection)
			{
				collider.enabled = false;
				collider.gameObject.SetActive(false);
			}
			break;
		case GameScene._FRIENDSHOUSE:
		{
			LoadingLevelControl.instance.LoadingNextLevel("friendshouse");
			StateMachineConfig.Reset();
			ClickRayDis = 190;
			// From here on, dogList is the friend list. It is cleared, AddVisitUserDogs is called,
			// and then a copy of the player's selected dog is appended that points at the same
			// controller, model and manager and stays marked selected.
			dogList = frienddogslist;
			frienddogslist.Clear();
			GameData.instance.AddVisitUserDogs();
			// Only the first selected own dog is copied, and its ID is remembered in
			// VisitFriendsDogID for OverTheScene.
			foreach (SceneDogs myDog in mydogslist)
			{
				if (!myDog.isSelected)
				{
					continue;
				}
				SceneDogs sharedDog = new SceneDogs();
				sharedDog.user_ID = myDog.user_ID;
				sharedDog.dogItemID = myDog.dogItemID;
				sharedDog.dog_ID = myDog.dog_ID;
				VisitFriendsDogID = myDog.dog_ID;
				sharedDog.isSelected = myDog.isSelected;
				sharedDog.petControl = myDog.petControl;
				sharedDog.petModel = myDog.petModel;
				sharedDog.petManager = myDog.petManager;
				dogList.Add(sharedDog);
				break;
			}
			if (selectDogManager != null)
			{
				selectDogManager.ReSetAItarget("friendhouse");
				selectDogManager.ResetSM();
			}
			break;
		}
		case GameScene._GAMEBACKYARD:
			LoadingLevelControl.instance.LoadingNextLevel("backyard");
			StateMachineConfig.Reset();
			ClickRayDis = 160;
			if (selectDogManager != null)
			{
				selectDogManager.ReSetAItarget("backyard");
				selectDogManager.ResetSM();
			}
			break;
		case GameScene._FRIENDSBACKYARD:
			LoadingLevelControl.instance.LoadingNextLevel("friendsbackyard");
			StateMachineConfig.Reset();
			ClickRayDis = 160;
			if (selectDogManager != null)
			{
				// The friends' backyard reuses the backyard AI target.
				selectDogManager.ReSetAItarget("backyard");
				selectDogManager.ResetSM();
			}
			break;
		case GameScene._GAMENURSERY:
			LoadingLevelControl.instance.LoadingNextLevel("babyhouse");
			DogsCameraContorl.instance.CameraPutOff();
			StateMachineConfig.Reset();
			if (selectDogManager != null)
			{
				selectDogManager.ResetSM();
			}
			break;
		}
	}

	public void SceneInit()
	{
		// Frees what the previous level left behind before this level sets up.
		UnityEngine.Resources.UnloadUnusedAssets();
		System.GC.Collect();
		if (UIHouse.instance != null)
		{
			UIHouse.instance.ShowNewerTimedRechargeBtn();
		}
		MouseBehaviourManager.instance.RevertMouseState();
		// Turns camera updates back on after ChangeNextScene turned them off.
		DogsCameraContorl.instance.UpdateFlag = true;
		switch (curScene)
		{
		case GameScene._GAMEBATHROOM:
			// The bathroom and the street put the selected dog at a fixed spot instead of a random
			// one.
			selectPetControl.transform.position = new UnityEngine.Vector3(-22.40368f, 2.70000005f, 5.22693f);
			selectPetControl.transform.eulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
			selectDogManager.alteravatar.PutOffAllClothForWashing();
			DogsCameraContorl.instance.CameraPutOff();
			DogsCameraContorl.instance.CameraInfoReset();
			break;
		case GameScene._FRIENDSHOUSE:
			// The selected dog is placed first; the other entries are then created and placed
			// apart from it.
			SetDogsInitPosi(selectPetControl);
			InitHouseDog();
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Normal_State);
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Normal_State);
			DogsCameraContorl.instance.CameraInfoReset();
			break;
		case GameScene._GAMEHOUSE:
		{
			SetDogsInitPosi(selectPetControl);
			InitHouseDog();
			if (selectDogManager != null)
			{
				selectDogManager.ReSetAItarget("house");
				selectDogManager.ResetSM();
				// Illness is copied onto the manager only when the role data shows a positive
				// value; zero leaves whatever the manager already holds.
				protocol.PtCntUserDogInfo cntDogInfoByDogID = GameData.instance.GetCntDogInfoByDogID(selectDogManager.dog_id);
				if (cntDogInfoByDogID.Illness > 0)
				{
					selectDogManager.IllnessFlag = cntDogInfoByDogID.Illness;
				}
				selectDogManager.CareFlagSet();
			}
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Normal_State);
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Normal_State);
			DogsCameraContorl.instance.CameraInfoReset();
			// Each mall list is fetched only while it is still empty.
			if (GameData.instance.MallInfoList.Count == 0)
			{
				NetControl.instance.netbase.OpenGoodsMall(0, string.Empty);
			}
			if (GameData.instance.PatternMallList.Count == 0)
			{
				NetControl.instance.netbase.OpenPatternMall();
			}
			// Pop-up order: a member never sees pop 1; it is marked handled, and pop 2 is shown
			// instead if still pending. A non-member gets pop 1 now and pop 2 on a later house
			// entry. ShowGamePop does nothing while the tutorial is unfinished, so these calls
			// repeat on later entries.
			if (!m_gamePop1Showed)
			{
				if (GameData.instance.CheckUserMember())
				{
					m_gamePop1Showed = true;
					if (!m_gamePop2Showed)
					{
						ShowGamePop(2);
					}
				}
				else
				{
					ShowGamePop(1);
				}
			}
			else if (!m_gamePop2Showed)
			{
				ShowGamePop(2);
			}
			break;
		}
		case GameScene._GAMEKENNEL:
			SetDogsInitPosi(selectPetControl);
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Normal_State);
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Normal_State);
			DogsCameraContorl.instance.CameraInfoReset();
			break;
		case GameScene._GAMEPARK:
			SetDogsInitPosi(selectPetControl);
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Normal_State);
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Normal_State);
			DogsCameraContorl.instance.CameraInfoReset();
			break;
		case GameScene._GAMESTART:
			break;
		case GameScene._GAMESTREET:
			selectPetControl.transform.position = new UnityEngine.Vector3(0f, 0f, -120f);
			selectPetControl.transform.eulerAngles = new UnityEngine.Vector3(0f, 90f, 0f);
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Steet_State);
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Street_State);
			DogsCameraContorl.instance.CameraInfoReset();
			// Fills the shared street clip list that CreateDogInStreet copies onto each street
			// dog.
			InitStreetAnimationTemp();
			break;
		case GameScene._GAMEBACKYARD:
			SetDogsInitPosi(selectPetControl);
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Normal_State);
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Normal_State);
			DogsCameraContorl.instance.CameraInfoReset();
			break;
		case GameScene._FRIENDSBACKYARD:
			SetDogsInitPosi(selectPetControl);
			DogsCameraContorl.instance.CameraPutOn();
			DogsCameraContorl.instance.SetCameraState(DogsCameraContorl.CAMERA_STATE.Normal_State);
			DogsCameraContorl.instance.ChangeCameraMoveState(DogsCameraContorl.CAMERA_MOVE_STATE.Normal_State);
			DogsCameraContorl.instance.CameraInfoReset();
			break;
		case GameScene._GAMECONTEST:
			break;
		}
	}

	private void LoadResConfig()
	{
		// Configs are static data loaded once per process; later start scenes, such as after a
		// restart, only redo the PlayerPrefs marks.
		if (!ConfigHasInitialized)
		{
			ConfigHasInitialized = true;
			CharactorConfig.LoadConfig("DogConfigs/Character");
			PetListCofig.LoadConfig(GameDefines.petListConfig);
			PetInfoConfig.LoadConfig(GameDefines.petInfoConfig);
			StateAIConfig.LoadConfig(GameDefines.stateAIConfig);
			// The collider list loaded here is read by PetSourceInit and DynamicAddCollider.
			DynamicColliderConfig.LoadConfig(GameDefines.dynamicConfig);
			AvatarInfomationConfig.LoadConfig(GameDefines.avatarInformationConfig);
			ItemDataConfig.LoadConfig(GameDefines.ItemDataConfig);
			ActionAnimationConfig.LoadConfig(GameDefines.ActionAnimationConfigPath);
			LanguageInfo.LoadFromXml("DogConfigs/PtLanguage");
			StateBetweenConfig.LoadConfig("DogConfigs/AnimBetweenStates");
			AnimBoneConfig.LoadConfig("DogConfigs/AnimBoneConfig");
			PtDogMotionInfoConfig.LoadConfig("DogConfigs/PtDogMotionInfo");
			PtDogMotionLevelInfoConfig.LoadConfig("DogConfigs/PtDogMotionLevelInfo");
			PtLbsAddrInfoConfig.LoadConfig("DogConfigs/PtLbsAddrInfo");
			FriendDogActionConfig.LoadConfig("DogConfigs/FriendDogAction");
			AnimationSoundConfig.LoadConfig("DogConfigs/AnimationSound");
			PtParkRegionInfoConfig.LoadConfig("DogConfigs/PtParkRegionInfo");
			PtGatherItemInfoConfig.LoadConfig("DogConfigs/PtGatherItemInfo");
			DogsInfoConfig.instance.LoadConfig("DogConfigs/PtDogInfo");
			GoodsManager.instance.LoadFromXml("DogConfigs/PtGoodsInfo");
			AvatarAdjustConfig.LoadingConfig("DogConfigs/AvatarAdjust");
			ContinuousLoginAwardInfoConfig.LoadFromXml("DogConfigs/PtContinuousLoginAwardInfo");
			FurniInteractConfig.LoadFromXml("DogConfigs/PtFunriInteract");
			RoleLevelNeedExpConfig.LoadConfig("DogConfigs/PtRoleLevelNeedExpInfo");
			GoodsExchangeConfig.LoadConfig("DogConfigs/PtGoodsExchangeInfo");
			DiamondInfoConfig.LoadConfig("DogConfigs/DiamondInfo");
			MallGoldInfoConfig.LoadConfig("DogConfigs/PtGoldMallInfo");
			TaskManager.TaskInfo_LoadFromXml("DogConfigs/PtTaskInfo");
			TaskManager.TaskCondInfo_LoadFromXml("DogConfigs/PtTaskCondInfo");
			TaskManager.TaskAwardInfo_LoadFromXml("DogConfigs/PtTaskAwardInfo");
			GameStrategyConfig.LoadFromXml("DogConfigs/GameStrategy");
			TutorialConfig.LoadFromXml("DogConfigs/TutorialInfo");
			StreetAnimConfig.LoadConfig("DogConfigs/StreetAnimConfig");
			PtPatternInfoConfig.LoadConfig("DogConfigs/PtPatternInfo");
			AvatarBonesConfig.LoadFromXml("DogConfigs/AvatarBonesInfo");
			GrowInfoConfig.LoadConfig("DogConfigs/GrowInfo");
			ServerLanguageInfoConfig.LoadFromXml("DogConfigs/PtServerLanguage");
			PlayerTitleInfo.LoadConfig("DogConfigs/DogTitleConfig");
			DogsCharacterShowInfo.LoadConfig("DogConfigs/DogsCharacterUIConfig");
			SwingDogInfo.LoadConfig("DogConfigs/PtSwingDogInfo");
			RecordWhenEnterGame();
			MusicManager.LoadSound("01_Sound/Scene/UI/resource");
			System.GC.Collect();
		}
		else
		{
			RecordWhenEnterGame();
		}
	}

	/// <summary>
	/// Adds a placeholder to the friend list with IDs only; InitHouseDog makes its objects when the
	/// friends' house is set up.
	/// </summary>
	public void AddDogInFriendsList(int id, int dog_id, int user_id)
	{
		SceneDogs sceneDogs = new SceneDogs();
		sceneDogs.dogItemID = id;
		sceneDogs.dog_ID = dog_id;
		sceneDogs.user_ID = user_id;
		sceneDogs.isSelected = false;
		frienddogslist.Add(sceneDogs);
	}

	/// <summary>
	/// Street dogs are built over several frames by a coroutine started by name, which lets
	/// StopAllAddDogInStreet cancel every pending build at once.
	/// </summary>
	public void AddDogInStreet(int id, int dog_id, int user_id)
	{
		SD_Info info = new SD_Info(id, dog_id, user_id);
		StartCoroutine("CreateDogInStreet", info);
	}

	public void StopAllAddDogInStreet()
	{
		// Stopping by name stops every CreateDogInStreet that was started by that name on this
		// component.
		StopCoroutine("CreateDogInStreet");
	}

	private System.Collections.IEnumerator CreateDogInStreet(SD_Info sdinfo)
	{
		// Without the controller prefab or the info there is nothing to build.
		if (petControlSource == null || sdinfo == null)
		{
			yield break;
		}
		SceneDogs sd = new SceneDogs();
		sd.petControl = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(petControlSource);
		// Yields between the heavy steps, so each street dog is spread over several frames.
		yield return 1;
		PetListCofig.PetInfo pt = PetListCofig.GetPetInfo(sdinfo.id);
		if (pt != null)
		{
			sd.petModel = HelperTool.NewGameObject(GameDefines.petResourcesFile + "/" + pt.Name);
			if (sd.petModel == null)
			{
				UnityEngine.Object.Destroy(sd.petControl);
				yield break;
			}
			yield return 2;
			sd.petModel.name = pt.Name;
			// The clip source is found once and cached; InitStreetAnimationTemp fills that object
			// with the street clips when the street scene is set up.
			UnityEngine.GameObject dogAnimList = UnityEngine.GameObject.Find("StreetDogAnimList");
			if (StreetResourceDogAnimation == null && dogAnimList != null)
			{
				StreetResourceDogAnimation = HelperTool.GetOrAddComponent<UnityEngine.Animation>(dogAnimList);
			}
			UnityEngine.Animation petAnim = HelperTool.GetOrAddComponent<UnityEngine.Animation>(sd.petModel);
			// Counts copied clips. The post-increment compares the old value, so the first seven
			// clips go without a pause and every later clip waits a frame. With 10 clips, the
			// counter reads 0 to 6 for clips 1 to 7, then 7, 8 and 9 for clips 8 to 10, which each
			// yield.
			byte anims_time = 0;
			foreach (UnityEngine.AnimationState anims in StreetResourceDogAnimation)
			{
				if (anims != null)
				{
					petAnim.AddClip(anims.clip, anims.name);
					if (anims_time++ > 6)
					{
						yield return 1;
					}
				}
			}
			sd.petModel.transform.localPosition = UnityEngine.Vector3.zero;
		}
		else
		{
			// No pet list entry, so no model: the controller goes too.
			UnityEngine.Object.Destroy(sd.petControl);
			yield break;
		}
		// Street dogs persist across level loads like scene dogs, and are handed to
		// StreetBehaviourManager if one exists.
		UnityEngine.Object.DontDestroyOnLoad(sd.petControl);
		UnityEngine.Object.DontDestroyOnLoad(sd.petModel);
		// Unlike CreateNewPet, this adds no tongue or dynamic colliders and does not call
		// SetDogInfo; the IDs live only on the SceneDogs entry.
		sd.petManager = (AllPetManager)sd.petModel.AddComponent(typeof(AllPetManager));
		sd.petModel.AddComponent<UnityEngine.AudioSource>();
		sd.petModel.transform.localRotation = UnityEngine.Quaternion.identity;
		sd.petModel.transform.localScale = UnityEngine.Vector3.one;
		sd.petModel.transform.parent = sd.petControl.transform;
		sd.petModel.transform.localPosition = UnityEngine.Vector3.zero;
		sd.petControl.transform.position = UnityEngine.Vector3.zero;
		// Named by user and dog ID, the same way CreateDogForStreetChallenge names its dogs.
		sd.petControl.name = "StreetPet_" + sdinfo.user_id + "_" + sdinfo.dog_id;
		sd.dogItemID = sdinfo.id;
		sd.dog_ID = sdinfo.dog_id;
		sd.user_ID = sdinfo.user_id;
		sd.isSelected = false;
		if (StreetBehaviourManager.instance != null)
		{
			StreetBehaviourManager.instance.ReceiveStreetDog(sd);
		}
	}

	public void RemoveDogInStreet(SceneDogs sd)
	{
		DestoryPet(sd);
	}

	/// <summary>
	/// Builds the dog, places it in a free spot of the current scene and appends it to whichever
	/// list dogList points at. Placement runs before the entry is added, so the new dog is not
	/// tested against itself.
	/// </summary>
	public void AddDogInScene(int id, int dog_id, int user_id)
	{
		SceneDogs sceneDogs = new SceneDogs();
		CreateNewPet(id, dog_id, user_id, ref sceneDogs.petControl, ref sceneDogs.petModel, ref sceneDogs.petManager);
		SetDogsInitPosi(sceneDogs.petControl);
		sceneDogs.dogItemID = id;
		sceneDogs.dog_ID = dog_id;
		sceneDogs.user_ID = user_id;
		sceneDogs.isSelected = false;
		if (dogList == null)
		{
			dogList = mydogslist;
		}
		dogList.Add(sceneDogs);
	}

	/// <summary>
	/// Builds a dog for a street challenge far away at (-10000, -10000, -10000) with its controller
	/// set kinematic. The dog is returned and added to no list.
	/// </summary>
	public SceneDogs CreateDogForStreetChallenge(int id, int dog_id, int user_id)
	{
		SceneDogs sceneDogs = new SceneDogs();
		CreateNewPet(id, dog_id, user_id, ref sceneDogs.petControl, ref sceneDogs.petModel, ref sceneDogs.petManager);
		sceneDogs.petControl.transform.position = new UnityEngine.Vector3(-10000f, -10000f, -10000f);
		sceneDogs.petControl.rigidbody.isKinematic = true;
		sceneDogs.petControl.name = "StreetPet_" + user_id + "_" + dog_id;
		sceneDogs.dogItemID = id;
		sceneDogs.dog_ID = dog_id;
		sceneDogs.user_ID = user_id;
		sceneDogs.isSelected = false;
		return sceneDogs;
	}

	/// <summary>
	/// Loads the controller prefab and one collider prefab per configured collider. The array has
	/// 20 slots, so the collider config may list at most 20 entries.
	/// </summary>
	private void PetSourceInit()
	{
		petControlSource = UnityEngine.Resources.Load(GameDefines.logicObject + "/PetControl");
		colliderSource = new UnityEngine.Object[20];
		for (int i = 0; i < DynamicColliderConfig.colliderList.Count; i++)
		{
			DynamicColliderConfig.ColliderData colliderData = (DynamicColliderConfig.ColliderData)DynamicColliderConfig.colliderList[i];
			colliderSource[i] = UnityEngine.Resources.Load(GameDefines.logicObject + "/" + colliderData.colliderName);
		}
	}

	/// <summary>
	/// Fills the three ref fields of a SceneDogs entry. Components, persistence and parenting are
	/// applied only when both the controller and the model exist; otherwise the fields keep
	/// whatever the two create calls returned.
	/// </summary>
	private void CreateNewPet(int dogItemID, int dog_ID, int usr_id, ref UnityEngine.GameObject petControl, ref UnityEngine.GameObject petModel, ref AllPetManager petManager)
	{
		petControl = CreateController();
		petModel = CreatePetMode(dogItemID);
		if (petControl != null && petModel != null)
		{
			petModel.AddComponent<UnityEngine.AudioSource>();
			UnityEngine.Object.DontDestroyOnLoad(petControl);
			UnityEngine.Object.DontDestroyOnLoad(petModel);
			petManager = AddAllPetManagerComponent(petModel);
			petManager.SetDogInfo(usr_id, dog_ID, dogItemID);
			// AddTongue needs the model name set by CreatePetMode, because the tongue prefab path
			// is built from it.
			AddTongue(petModel);
			AddPetComponent(petModel);
			petModel.transform.localRotation = UnityEngine.Quaternion.identity;
			petModel.transform.localScale = UnityEngine.Vector3.one;
			// Rotation and scale are reset before parenting, and the local position is zeroed
			// after it, which puts the model exactly on the controller's origin.
			petModel.transform.parent = petControl.transform;
			petModel.transform.localPosition = UnityEngine.Vector3.zero;
			petControl.transform.position = UnityEngine.Vector3.zero;
			petControl.name = "PetControl_" + usr_id + "_" + dog_ID;
		}
	}

	/// <summary>
	/// Contest dogs use a plain empty object as controller, get no colliders and are not marked to
	/// survive level loads; only the item ID and the manager are returned.
	/// </summary>
	public ContestDog CreateContestDog(int dogItemID, int dog_ID, int usr_id)
	{
		ContestDog contestDog = new ContestDog();
		UnityEngine.GameObject petControl = new UnityEngine.GameObject();
		UnityEngine.GameObject petModel = CreatePetMode(dogItemID);
		petModel.AddComponent<UnityEngine.AudioSource>();
		AllPetManager allPetManager = AddAllPetManagerComponent(petModel);
		allPetManager.SetDogInfo(usr_id, dog_ID, dogItemID);
		AddTongue(petModel);
		petModel.transform.localRotation = UnityEngine.Quaternion.identity;
		petModel.transform.localScale = UnityEngine.Vector3.one;
		petModel.transform.parent = petControl.transform;
		petModel.transform.localPosition = UnityEngine.Vector3.zero;
		petControl.transform.position = UnityEngine.Vector3.zero;
		petControl.name = "PetControl_" + usr_id + "_" + dog_ID;
		contestDog.dogItemID = dogItemID;
		contestDog.petManager = allPetManager;
		return contestDog;
	}

	/// <summary>
	/// Builds a baby dog for the nursery at half scale, turned 270 degrees about the vertical axis,
	/// at the nursery position. Its pattern is applied when PatternID is non-zero.
	/// </summary>
	public UnityEngine.GameObject CreateNetPet(protocol.PtUserBabyDogInfo doginfo)
	{
		UnityEngine.GameObject petControl = CreateController();
		UnityEngine.GameObject petModel = CreatePetMode(doginfo.DogItemID);
		petModel.AddComponent<UnityEngine.AudioSource>();
		AddTongue(petModel);
		AddPetComponent(petModel);
		AllPetManager allPetManager = AddAllPetManagerComponent(petModel);
		allPetManager.SetCharacter(99);
		petModel.transform.localRotation = UnityEngine.Quaternion.identity;
		petModel.transform.localScale = UnityEngine.Vector3.one;
		petModel.transform.parent = petControl.transform;
		petModel.transform.localPosition = UnityEngine.Vector3.zero;
		petControl.transform.position = DogsGameDefines.BABYHOUSE_DOG_POS;
		petControl.transform.Rotate(0f, 270f, 0f);
		petControl.transform.localScale = 0.5f * UnityEngine.Vector3.one;
		petControl.name = "PetControl_0_0";
		if (doginfo.PatternID != 0)
		{
			string patternName = PtPatternInfoConfig.GetPatternInfoByID(doginfo.PatternID).PatternName;
			CreatePattern(petModel, patternName, doginfo.PatternPos);
		}
		return petControl;
	}

	public void CreatePattern(UnityEngine.GameObject petModel, string patternName, string patternPos)
	{
		UnityEngine.Shader shader = UnityEngine.Shader.Find("NewDecal");
		UnityEngine.Material material = new UnityEngine.Material(shader);
		UnityEngine.Texture texture = HelperTool.CreateTexture2DRes("01_Arts/pattern/" + patternName);
		UnityEngine.SkinnedMeshRenderer[] componentsInChildren = petModel.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>();
		// patternPos is either "x,y", the decal texture offset, or "x,y,r,g,b", which adds a decal
		// tint with alpha 0. For example, "0.25,0.5,1,0,0" gives offset (0.25, 0.5) and colour (1,
		// 0, 0, 0). Numbers are parsed with the invariant culture, so the decimal separator is a
		// dot, and any string with more than two parts must have all five.
		string[] posParts = patternPos.Split(',');
		System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
		UnityEngine.Vector2 decalOffset = new UnityEngine.Vector2(float.Parse(posParts[0], invariant), float.Parse(posParts[1], invariant));
		if (posParts.Length > 2)
		{
			UnityEngine.Vector4 decalColor = new UnityEngine.Vector4(float.Parse(posParts[2], invariant), float.Parse(posParts[3], invariant), float.Parse(posParts[4], invariant), 0f);
			material.SetVector("_Color", decalColor);
		}
		material.SetTexture("_DecalTex", texture);
		int i = 0;
		while (i < componentsInChildren.Length)
		{
			// Every renderer except the head and the eyes gets its own material copy carrying its
			// main texture, the decal and the offset; the eyes are left untouched.
			if (componentsInChildren[i].gameObject.name != "dog_head" && componentsInChildren[i].gameObject.name != "dog_eye")
			{
				UnityEngine.Texture mainTexture = componentsInChildren[i].sharedMaterial.mainTexture;
				// Each body part gets its own copy, keeping its own main texture; the head's pattern
				// slot takes the shared material, with the body's texture as before.
				material.SetTexture("_MainTex", mainTexture);
				componentsInChildren[i].sharedMaterial = new UnityEngine.Material(material);
				componentsInChildren[i].sharedMaterial.SetTexture("_MainTex", mainTexture);
				componentsInChildren[i].sharedMaterial.SetTexture("_DecalTex", texture);
				componentsInChildren[i].sharedMaterial.SetTextureOffset("_DecalTex", decalOffset);
			}
			if (componentsInChildren[i].gameObject.name == "dog_head")
			{
				// A two-material head puts the decal material in one slot and keeps the other:
				// four named head materials take it in slot 1, all others in slot 0. A
				// one-material head takes the decal material outright.
				if (componentsInChildren[i].sharedMaterials.Length == 2)
				{
					UnityEngine.Material[] headMaterials = new UnityEngine.Material[2];
					if (componentsInChildren[i].sharedMaterial.name == "dog_shih_tzu_a" || componentsInChildren[i].sharedMaterial.name == "dog_tibetanmastiffx_a" || componentsInChildren[i].sharedMaterial.name == "dog_tibetanmastiff_snow_a" || componentsInChildren[i].sharedMaterial.name == "mastiffx_golden_a")
					{
						headMaterials[1] = material;
						headMaterials[0] = componentsInChildren[i].sharedMaterials[0];
					}
					else
					{
						headMaterials[0] = material;
						headMaterials[1] = componentsInChildren[i].sharedMaterials[1];
					}
					componentsInChildren[i].sharedMaterials = headMaterials;
				}
				if (componentsInChildren[i].sharedMaterials.Length == 1)
				{
					componentsInChildren[i].sharedMaterial = material;
				}
			}
			i++;
		}
	}

	private void AddTongue(UnityEngine.GameObject petModel)
	{
		// Bones are matched by name under the model's child named Null.
		UnityEngine.GameObject boneRoot = HelperTool.FindChildGameObject(petModel, "Null");
		UnityEngine.Transform[] componentsInChildren = boneRoot.GetComponentsInChildren<UnityEngine.Transform>();
		// The tongue prefab path is built from the model name, so each breed needs its own tongue
		// prefab.
		string path = "01_GameObject/Dog/" + petModel.name + "_tongue";
		UnityEngine.GameObject tongueObject = HelperTool.NewGameObject(path);
		UnityEngine.SkinnedMeshRenderer tongueRenderer = tongueObject.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
		tongueRenderer.gameObject.transform.parent = petModel.transform;
		tongueRenderer.gameObject.name = "dog_tongue";
		// Each tongue bone is swapped for the model bone with the same name. With duplicate names
		// the last match wins, and a bone with no match stays null.
		UnityEngine.Transform[] boundBones = new UnityEngine.Transform[tongueRenderer.bones.Length];
		for (int i = 0; i < tongueRenderer.bones.Length; i++)
		{
			foreach (UnityEngine.Transform current in componentsInChildren)
			{
				if (current.name == tongueRenderer.bones[i].name)
				{
					boundBones[i] = current;
				}
			}
		}
		tongueRenderer.bones = boundBones;
		tongueRenderer.updateWhenOffscreen = true;
		// Only the renderer object was moved under the model; the rest of the loaded prefab is
		// destroyed.
		UnityEngine.Object.Destroy(tongueObject);
	}

	/// <summary>
	/// Returns null when the item ID has no pet list entry. Every breed except golden gets the
	/// golden model's clips copied on, so all dogs share one clip set and golden, as the source,
	/// needs no copy.
	/// </summary>
	private UnityEngine.GameObject CreatePetMode(int dogID)
	{
		UnityEngine.GameObject petModel = null;
		PetListCofig.PetInfo petInfo = PetListCofig.GetPetInfo(dogID);
		if (petInfo != null)
		{
			petModel = HelperTool.NewGameObject(GameDefines.petResourcesFile + "/" + petInfo.Name);
			petModel.name = petInfo.Name;
			if (petInfo.Name != "golden")
			{
				AddAnimation(petModel);
			}
			petModel.transform.localPosition = UnityEngine.Vector3.zero;
		}
		return petModel;
	}

	private AllPetManager AddAllPetManagerComponent(UnityEngine.GameObject dog)
	{
		return dog.AddComponent<AllPetManager>();
	}

	private UnityEngine.GameObject CreateController()
	{
		return (UnityEngine.GameObject)UnityEngine.Object.Instantiate(petControlSource);
	}

	/// <summary>
	/// Uses the same temporary golden model, but copies only the clips that StreetAnimConfig marks
	/// onto the StreetDogAnimList object.
	/// </summary>
	private void InitStreetAnimationTemp()
	{
		UnityEngine.GameObject animListObject = UnityEngine.GameObject.Find("StreetDogAnimList");
		UnityEngine.Animation streetAnimation = animListObject.GetComponent<UnityEngine.Animation>();
		UnityEngine.GameObject goldenModel = HelperTool.NewGameObject(GameDefines.petResourcesFile + "/golden");
		UnityEngine.Animation goldenAnimation = goldenModel.GetComponent<UnityEngine.Animation>();
		foreach (UnityEngine.AnimationState current in goldenAnimation)
		{
			if (StreetAnimConfig.isNeedLoad(current.name))
			{
				streetAnimation.AddClip(current.clip, current.name);
			}
		}
		UnityEngine.Object.DestroyImmediate(goldenModel);
	}

	/// <summary>
	/// Creates objects for every non-selected entry and spreads them out; in the friends' house
	/// they are built under the visited user's ID. The selected dog is skipped because its objects
	/// already exist.
	/// </summary>
	private void InitHouseDog()
	{
		for (int i = 0; i < dogList.Count; i++)
		{
			SceneDogs sceneDogs = (SceneDogs)dogList[i];
			if (sceneDogs != null && !sceneDogs.isSelected)
			{
				int usr_id;
				if (curScene == GameScene._FRIENDSHOUSE)
				{
					usr_id = GameData.instance.VisitUserRoleInfo.UserID;
				}
				else
				{
					usr_id = GameData.instance.RoleInfo.UserID;
				}
				CreateNewPet(sceneDogs.dogItemID, sceneDogs.dog_ID, usr_id, ref sceneDogs.petControl, ref sceneDogs.petModel, ref sceneDogs.petManager);
				SetDogsInitPosi(sceneDogs.petControl);
			}
		}
	}

	/// <summary>
	/// Matches on both dog ID and user ID, destroying the dog's objects and dropping its entry from
	/// dogList.
	/// </summary>
	public void RemoveDogInScene(int dog_id, int user_id)
	{
		for (int i = 0; i < dogList.Count; i++)
		{
			SceneDogs sceneDogs = (SceneDogs)dogList[i];
			if (sceneDogs.dog_ID == dog_id && sceneDogs.user_ID == user_id)
			{
				DestoryPet(sceneDogs);
				dogList.Remove(sceneDogs);
			}
		}
	}

	/// <summary>
	/// Lets the manager release its own objects first, then destroys the model and the controller.
	/// The model must exist and carry an AllPetManager, and the SceneDogs fields are not cleared
	/// here.
	/// </summary>
	private void DestoryPet(SceneDogs sd)
	{
		UnityEngine.GameObject petModel = sd.petModel;
		UnityEngine.GameObject petControl = sd.petControl;
		AllPetManager allPetManager = (AllPetManager)petModel.GetComponent("AllPetManager");
		allPetManager.DestoryPetObject();
		UnityEngine.Object.Destroy(petModel);
		UnityEngine.Object.Destroy(petControl);
	}

	/// <summary>
	/// Frees every non-selected dog that has a model and nulls its references, keeping the entry
	/// and its IDs so InitHouseDog can rebuild it later. The selected dog is kept alive across the
	/// scene change.
	/// </summary>
	private void DestoryDogs()
	{
		for (int i = 0; i < dogList.Count; i++)
		{
			SceneDogs sceneDogs = (SceneDogs)dogList[i];
			if (sceneDogs != null && !sceneDogs.isSelected && sceneDogs.petModel != null)
			{
				DestoryPet(sceneDogs);
				sceneDogs.petControl = null;
				sceneDogs.petModel = null;
			}
		}
	}

	public void AddPetComponent(UnityEngine.GameObject dog)
	{
		DynamicAddCollider(dog);
	}

	/// <summary>
	/// Instantiates a temporary golden model, copies all its clips onto the target's Animation
	/// under their own names and destroys it at once. The target must already have an Animation
	/// component.
	/// </summary>
	public void AddAnimation(UnityEngine.GameObject target)
	{
		UnityEngine.Animation targetAnimation = target.GetComponent<UnityEngine.Animation>();
		UnityEngine.GameObject goldenModel = HelperTool.NewGameObject(GameDefines.petResourcesFile + "/golden");
		UnityEngine.Animation goldenAnimation = goldenModel.GetComponent<UnityEngine.Animation>();
		foreach (UnityEngine.AnimationState current in goldenAnimation)
		{
			targetAnimation.AddClip(current.clip, current.name);
		}
		UnityEngine.Object.DestroyImmediate(goldenModel);
	}

	/// <summary>
	/// For each configured collider, the bone is found by its path under the pet. The collider is
	/// instantiated from the prefab at the same index and parented beside the bone, under the
	/// bone's parent, with the configured local offset and rotation.
	/// </summary>
	private void DynamicAddCollider(UnityEngine.GameObject pet)
	{
		for (int i = 0; i < DynamicColliderConfig.colliderList.Count; i++)
		{
			DynamicColliderConfig.ColliderData colliderData = (DynamicColliderConfig.ColliderData)DynamicColliderConfig.colliderList[i];
			UnityEngine.GameObject bone = pet.transform.Find(colliderData.skeletonName).gameObject;
			UnityEngine.GameObject colliderObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.GameObject)colliderSource[i]);
			colliderObject.name = colliderData.colliderName;
			colliderObject.transform.parent = bone.transform.parent;
			colliderObject.transform.localPosition = colliderData.adjustPos;
			colliderObject.transform.localEulerAngles = colliderData.adjustRot;
			UnityEngine.Object.DontDestroyOnLoad(bone);
			UnityEngine.Object.DontDestroyOnLoad(colliderObject);
		}
	}

	/// <summary>
	/// Clears isSelected on every entry, then marks the entry matching both IDs and makes it the
	/// target of the selection fields and the camera. When nothing matches, no entry stays
	/// selected, while the selection fields keep the previous dog.
	/// </summary>
	public void SetSelectPet(int dogID, int userID)
	{
		for (int i = 0; i < dogList.Count; i++)
		{
			SceneDogs sceneDogs = (SceneDogs)dogList[i];
			sceneDogs.isSelected = false;
			if (sceneDogs.dog_ID == dogID && sceneDogs.user_ID == userID)
			{
				sceneDogs.isSelected = true;
				selectPetControl = sceneDogs.petControl;
				selectPetModel = sceneDogs.petModel;
				DogsCameraContorl.instance.LookAt_Bone = selectPetControl;
				selectDogManager = sceneDogs.petManager;
			}
		}
	}

	/// <summary>
	/// Moves the selection to the entry after the selected one, wrapping around. With three dogs
	/// and index 2 selected, 3 % 3 picks index 0. With none selected, the loop ends at Count, so
	/// (Count + 1) % Count picks index 1 when there are two or more dogs. The list must not be
	/// empty.
	/// </summary>
	public void SetNextDog()
	{
		int index;
		for (index = 0; index < dogList.Count; index++)
		{
			SceneDogs sceneDogs = (SceneDogs)dogList[index];
			if (sceneDogs.isSelected)
			{
				sceneDogs.isSelected = false;
				break;
			}
		}
		index++;
		index %= dogList.Count;
		SceneDogs nextDog = (SceneDogs)dogList[index];
		nextDog.isSelected = true;
		selectPetControl = nextDog.petControl;
		selectPetModel = nextDog.petModel;
		DogsCameraContorl.instance.LookAt_Bone = selectPetControl;
		selectDogManager = nextDog.petManager;
	}

	/// <summary>
	/// Drops the dog at a random spot inside the scene's rectangle, at least DOG_SPACE from every
	/// dog in dogList that has a controller, and gives it a random yaw. The kennel, start, street
	/// and bathroom leave the dog where it is; the contest and nursery keep a zero rectangle, so
	/// their only candidate is the origin.
	/// </summary>
	public void SetDogsInitPosi(UnityEngine.GameObject dog)
	{
		if (dog == null)
		{
			return;
		}
		// The rectangle's x and y map to world x and z; the height is fixed per scene.
		UnityEngine.Vector2 leftDown = new UnityEngine.Vector2();
		UnityEngine.Vector2 rightUp = new UnityEngine.Vector2();
		float startHeight = 0f;
		switch (curScene)
		{
		case GameScene._GAMEHOUSE:
			leftDown = DogsGameDefines.HOUSE_DOGS_START_POSI_LEFT_BOTTOM;
			rightUp = DogsGameDefines.HOUSE_DOGS_START_POSI_RIGHT_TOP;
			startHeight = DogsGameDefines.FRIENDSHOUSE_DOGS_START_POSI_HIGHT;
			break;
		case GameScene._FRIENDSHOUSE:
			leftDown = DogsGameDefines.FRIENDSHOUSE_DOGS_START_POSI_LEFT_BOTTOM;
			rightUp = DogsGameDefines.FRIENDSHOUSE_DOGS_START_POSI_RIGHT_TOP;
			startHeight = DogsGameDefines.FRIENDSHOUSE_DOGS_START_POSI_HIGHT;
			break;
		case GameScene._GAMEBACKYARD:
		case GameScene._FRIENDSBACKYARD:
			leftDown = DogsGameDefines.BACKYARD_DOGS_START_POSI_LEFT_BOTTOM;
			rightUp = DogsGameDefines.BACKYARD_DOGS_START_POSI_RIGHT_TOP;
			startHeight = DogsGameDefines.BACKYARD_DOGS_START_POSI_HIGHT;
			break;
		case GameScene._GAMEKENNEL:
			return;
		case GameScene._GAMEPARK:
			leftDown = DogsGameDefines.PARK_DOGS_START_POSI_LEFT_BOTTOM;
			rightUp = DogsGameDefines.PARK_DOGS_START_POSI_RIGHT_TOP;
			startHeight = DogsGameDefines.PARK_DOGS_START_POSI_HIGHT;
			break;
		case GameScene._GAMESTART:
		case GameScene._GAMESTREET:
		case GameScene._GAMEBATHROOM:
			return;
		}
		UnityEngine.Vector3 dogPointPosi = new UnityEngine.Vector3(0f, startHeight, 0f);
		int i = 0;
		int attempts = 0;
		// Up to 100 tries; if every try lands too close, the dog keeps its current position.
		// Corners are cast to int and the int form of Range excludes its upper bound, so for
		// corners (-10, -5) and (10, 5), x is drawn from -10 to 9 and z from -5 to 4.
		while (attempts++ < 100)
		{
			dogPointPosi.x = UnityEngine.Random.Range((int)leftDown.x, (int)rightUp.x);
			dogPointPosi.z = UnityEngine.Random.Range((int)leftDown.y, (int)rightUp.y);
			if (dogList != null)
			{
				for (i = 0; i < dogList.Count; i++)
				{
					SceneDogs sceneDogs = (SceneDogs)dogList[i];
					// A dog already in the list, including the one being placed, counts as an
					// obstacle at its current position.
					if (sceneDogs != null && sceneDogs.petControl != null && UnityEngine.Vector3.Distance(dogPointPosi, sceneDogs.petControl.transform.position) <= DogsGameDefines.DOG_SPACE)
					{
						break;
					}
				}
			}
			// i reaches the list count only when no dog was too close.
			if (i >= dogList.Count)
			{
				dog.transform.position = dogPointPosi;
				// The two-argument Vector3 leaves z at 0, so only the yaw is random: a whole
				// number of degrees from 0 to 359.
				dog.transform.eulerAngles = new UnityEngine.Vector3(0f, (float)UnityEngine.Random.Range(0, 360));
				break;
			}
		}
	}

	/// <summary>
	/// Affects only the player's own dogs: true strips their clothes as for washing, false puts the
	/// clothes back.
	/// </summary>
	public void InvisableAllSceneDogCloth(bool isinvisable)
	{
		foreach (SceneDogs current in dogList)
		{
			if (current.user_ID == GameData.instance.RoleInfo.UserID)
			{
				if (isinvisable)
				{
					current.petManager.alteravatar.PutOffAllClothForWashing();
					continue;
				}
				current.petManager.alteravatar.PutOnAllClothForWashing();
			}
		}
	}

	/// <summary>
	/// Adds or removes every owned dog other than the selected one, skipping State 1 entries just
	/// as the house list build does.
	/// </summary>
	public void CreateDeleteOtherDog(bool isCreate)
	{
		if (isCreate)
		{
			foreach (protocol.PtCntUserDogInfo current in GameData.instance.RoleInfo.DogList)
			{
				if (current.State != 1 && current.UserDogID != selectDogManager.dog_id)
				{
					AddDogInScene(current.DogItemID, current.UserDogID, GameData.instance.RoleInfo.UserID);
				}
			}
			return;
		}
		foreach (protocol.PtCntUserDogInfo current in GameData.instance.RoleInfo.DogList)
		{
			if (current.State != 1 && current.UserDogID != selectDogManager.dog_id)
			{
				RemoveDogInScene(current.UserDogID, GameData.instance.RoleInfo.UserID);
			}
		}
	}

	/// <summary>
	/// The selected dog's shadow colour, made fully opaque, is copied onto every affected dog.
	/// isadd sends dogs to PET_BACK_SCREEN, otherwise they go to PET_MOVE_SCREEN; isall includes
	/// the selected dog, which is otherwise left alone.
	/// </summary>
	public void RemoveORAddOhterDog(bool isadd, bool isall)
	{
		UnityEngine.Color color = selectDogManager.mShadowMaterial.color;
		color.a = 1f;
		if (selectDogManager != null)
		{
			selectDogManager.mShadowMaterial.color = color;
		}
		if (isadd)
		{
			foreach (SceneDogs current in dogList)
			{
				if (isall || !current.isSelected)
				{
					current.petManager.ChangePetState(AllPetManager._PET_STATE.PET_BACK_SCREEN);
					if (current.petManager.mShadowMaterial != null)
					{
						current.petManager.mShadowMaterial.color = color;
					}
				}
			}
			return;
		}
		foreach (SceneDogs current in dogList)
		{
			if (isall || !current.isSelected)
			{
				current.petManager.ChangePetState(AllPetManager._PET_STATE.PET_MOVE_SCREEN);
				if (current.petManager.mShadowMaterial != null)
				{
					current.petManager.mShadowMaterial.color = color;
				}
			}
		}
	}

	/// <summary>
	/// Returns null, with a warning, when no model is selected; otherwise returns the selected
	/// dog's manager.
	/// </summary>
	public AllPetManager ProcessSelectPet()
	{
		if (selectPetModel == null)
		{
			Debuger.LogWarning(" select dog is null ");
			return null;
		}
		return selectDogManager;
	}

	/// <summary>
	/// Called each frame. Once the wait has lasted NET_INTERRUPT_WAITE_RESTART_TIME seconds, the
	/// restart panel replaces the waiting one; before that, after 15 seconds, the quit button on
	/// the waiting panel is shown once. Times use realtimeSinceStartup, so they keep running while
	/// the time scale is paused.
	/// </summary>
	private void CheckForRestart()
	{
		if (NIStartToCheck)
		{
			if (UnityEngine.Time.realtimeSinceStartup - NItimer > DogsGameDefines.NET_INTERRUPT_WAITE_RESTART_TIME)
			{
				NetworkInterruptForReStart();
			}
			else if (RestartButStillConnect && !ShowRestart && UnityEngine.Time.realtimeSinceStartup - NItimer > 15f)
			{
				NetworkRestartButStillConnect();
				RestartButStillConnect = false;
			}
		}
	}

	public void NetworkInterruptForWaite()
	{
		Debuger.Log("NetworkInterruptForWaite : " + NIStartToCheck);
		// Only one interrupt window exists at a time; later calls during the same interrupt, or
		// once its restart panel is up, do nothing.
		if (NIStartToCheck || ShowRestart)
		{
			return;
		}
		// Builds the interrupt window, wires its buttons to this component by method name, closes
		// any connecting-wait overlay of the house or kennel UI, then shows the waiting panel and
		// starts the timer that CheckForRestart watches.
		NetworkInterruptWindow = HelperTool.NewGameObject("New Prefab/MainHouseUI/Network Interrupt");
		NoticeReStartPanel = NetworkInterruptWindow.transform.FindChild("NoticeReStartPanel").GetComponent<UIPanel>();
		NoticeWaitePanel = NetworkInterruptWindow.transform.FindChild("NoticeWaitePanel").GetComponent<UIPanel>();
		UIButton button = NoticeReStartPanel.transform.FindChild("ReStartBtn").GetComponent<UIButton>();
		// Buttons call back by name: relogin goes to GameReStartForNI, and both quit buttons go to
		// GameQuitForNI.
		button.methodToInvoke = "GameReStartForNI";
		button.scriptWithMethodToInvoke = this;
		button.Text = DogsGameDefines.NETWORK_RELOGIN;
		button = NoticeReStartPanel.transform.FindChild("GameQuitBtn").GetComponent<UIButton>();
		button.methodToInvoke = "GameQuitForNI";
		button.scriptWithMethodToInvoke = this;
		button.Text = DogsGameDefines.ContestQuitShowText;
		WaiteReStart = NoticeWaitePanel.transform.FindChild("ReStartBtn").GetComponent<UIButton>();
		WaiteReStart.methodToInvoke = "GameQuitForNI";
		WaiteReStart.scriptWithMethodToInvoke = this;
		WaiteReStart.Text = DogsGameDefines.ContestQuitShowText;
		// The overlay belongs to UIHouse in the house-like scenes and to UIKennel in the kennel;
		// during LoadingLevel neither is touched.
		if (UnityEngine.Application.loadedLevelName != "LoadingLevel" && (curScene == GameScene._GAMEHOUSE || curScene == GameScene._GAMEBACKYARD || curScene == GameScene._FRIENDSHOUSE || curScene == GameScene._GAMEPARK || curScene == GameScene._GAMESTREET))
		{
			UIHouse.instance.OPCloseConectingWaiting(false, false);
		}
		else if (UnityEngine.Application.loadedLevelName != "LoadingLevel" && curScene == GameScene._GAMEKENNEL)
		{
			UIKennel.instance.OPCloseConectingWaiting(false, false);
		}
		NetworkInterruptWindow.transform.position = new UnityEngine.Vector3(10000f, 10000f, 10050f);
		NoticeReStartPanel.transform.Find("Notice Word").GetComponent<SpriteText>().Text = DogsGameDefines.NETWORK_INTERRUPT_RELOGIN;
		NoticeWaitePanel.transform.Find("Notice Word").GetComponent<SpriteText>().Text = DogsGameDefines.NETWORK_RELINK_NOW;
		NoticeWaitePanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		NItimer = UnityEngine.Time.realtimeSinceStartup;
		NIStartToCheck = true;
		RestartButStillConnect = true;
	}

	/// <summary>
	/// Escalates once: hides the waiting panel, shows the restart panel and stops the timer checks,
	/// so a later reconnect no longer closes the window.
	/// </summary>
	public void NetworkInterruptForReStart()
	{
		if (!ShowRestart)
		{
			NoticeWaitePanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
			NoticeReStartPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			NIStartToCheck = false;
			ShowRestart = true;
		}
	}

	public void NetworkRestartButStillConnect()
	{
		if (WaiteReStart != null)
		{
			WaiteReStart.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		}
	}

	/// <summary>
	/// A reconnect closes the window only while still waiting; the half-second destroy delay lets
	/// the panel's hide transition play.
	/// </summary>
	public void NetworkInterruptForConnect()
	{
		Debuger.Log("NetworkInterruptForConnect, start check : " + NIStartToCheck + ", show restart : " + ShowRestart);
		if (NIStartToCheck && !ShowRestart)
		{
			if (NoticeWaitePanel != null)
			{
				NoticeWaitePanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
			}
			UnityEngine.Object.Destroy(NetworkInterruptWindow, 0.5f);
			NIStartToCheck = false;
		}
	}

	/// <summary>
	/// Log-out restart: auto log-in is switched off and the full restart path, type 1, is taken.
	/// </summary>
	public void GameReStartForLOG_OUT()
	{
		GameData.instance.IsAutoLog = false;
		BeginToReStartGame();
	}

	/// <summary>
	/// Quits on Android and iPhone only; other platforms ignore the button.
	/// </summary>
	public void GameQuitForNI(UIButton btn)
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			UnityEngine.Application.Quit();
		}
		else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
		{
			VersionInterface.Exit();
		}
	}

	public void GameReStartForNI(UIButton btn)
	{
		BeginToReStartGame(2);
	}

	/// <summary>
	/// Street dogs are cleared before the level is swapped; LoadingLevel is then loaded, and Update
	/// finishes the restart once that level is in place.
	/// </summary>
	private void BeginToReStartGame()
	{
		switch (instance.curScene)
		{
		case GameScene._GAMESTREET:
			StreetBehaviourManager.instance.ClearAllStreetDogsForChangeScene();
			break;
		case GameScene._GAMECONTEST:
			break;
		}
		UnityEngine.Application.LoadLevel("LoadingLevel");
		BeginToReStart = true;
		ReStartType = 1;
	}

	/// <summary>
	/// Same as the overload above, but the caller picks the restart type; 2 takes the quick
	/// re-login path.
	/// </summary>
	private void BeginToReStartGame(byte restarttype)
	{
		switch (instance.curScene)
		{
		case GameScene._GAMESTREET:
			StreetBehaviourManager.instance.ClearAllStreetDogsForChangeScene();
			break;
		case GameScene._GAMECONTEST:
			break;
		}
		UnityEngine.Application.LoadLevel("LoadingLevel");
		BeginToReStart = true;
		ReStartType = restarttype;
	}

	private void ReStartGameQuick()
	{
		// Waits until LoadingLevel is fully loaded; until then, Update calls this again each
		// frame.
		if (!UnityEngine.Application.isLoadingLevel && !(UnityEngine.Application.loadedLevelName != "LoadingLevel"))
		{
			BeginToReStart = false;
			foreach (SceneDogs current in dogList)
			{
				if (current.petControl != null)
				{
					DestoryPet(current);
				}
			}
			MouseBehaviourManager.instance.DestroyMosueBehaviour();
			DogsCameraContorl.instance.DestroyCameraControl();
			ClientMessageManager.instance.ReSetCMM();
			// Game data is reset first, then the login details are copied back from the network
			// layer before that layer is destroyed, so the details survive for the automatic
			// login.
			GameData.instance.ReSetGameDate();
			LoadingLevelControl.instance.DestorySelfForRestart();
			LoadPhotoManager.instance.DestorySelfForRestart();
			GameData.instance.m_Account = NetControl.instance.netbase.m_account;
			GameData.instance.m_Password = NetControl.instance.netbase.m_password;
			GameData.instance.m_Maccode = NetControl.instance.netbase.m_mac_code;
			GameData.instance.m_PlatKey = NetControl.instance.netbase.m_platKey;
			GameData.instance.isguest_login = NetControl.instance.netbase.m_isguest_login;
			// Unlike a log-out, this restart logs in again by itself (AutoReLogin, below).
			GameData.instance.IsAutoLog = true;
			NetControl.instance.DestoryForReStartGame();
			UnityEngine.Resources.UnloadUnusedAssets();
			System.GC.Collect();
			// Recreates the persistent managers from restart prefabs under the names that lookups
			// such as the instance getter search for, then destroys this controller's root.
			HelperTool.NewGameObject("New Prefab/ReStart/AutoReLoginPart");
			UnityEngine.GameObject restartObject = HelperTool.NewGameObject("New Prefab/ReStart/Camera_Target");
			restartObject.name = "Camera_Target";
			restartObject = HelperTool.NewGameObject("New Prefab/ReStart/GameMainLogic");
			restartObject.name = "GameMainLogic";
			restartObject = HelperTool.NewGameObject("New Prefab/ReStart/LoadingManager");
			restartObject.name = "LoadingManager";
			restartObject = HelperTool.NewGameObject("New Prefab/ReStart/MouseManager");
			restartObject.name = "MouseManager";
			restartObject = HelperTool.NewGameObject("New Prefab/ReStart/Net_Control");
			restartObject.name = "Net_Control";
			restartObject = HelperTool.NewGameObject("New Prefab/ReStart/MusicTitle");
			restartObject.name = "MusicTitle";
			// Only the last object made here is marked explicitly to survive level loads.
			UnityEngine.Object.DontDestroyOnLoad(restartObject);
			UnityEngine.Object.DestroyImmediate(gameMainLogic);
		}
	}

	private void ReStartGame()
	{
		Debuger.Log("ReStartGame");
		// Full restart: tears down the same managers without saving login details, clears the
		// common UI and loads the GameStart scene.
		if (!UnityEngine.Application.isLoadingLevel && !(UnityEngine.Application.loadedLevelName != "LoadingLevel"))
		{
			BeginToReStart = false;
			foreach (SceneDogs current in dogList)
			{
				if (current.petControl != null)
				{
					DestoryPet(current);
				}
			}
			MouseBehaviourManager.instance.DestroyMosueBehaviour();
			DogsCameraContorl.instance.DestroyCameraControl();
			ClientMessageManager.instance.ReSetCMM();
			GameData.instance.ReSetGameDate();
			LoadingLevelControl.instance.DestorySelfForRestart();
			LoadPhotoManager.instance.DestorySelfForRestart();
			NetControl.instance.DestoryForReStartGame();
			MyExceptionManager.instance.DelCommonUI();
			UnityEngine.Resources.UnloadUnusedAssets();
			System.GC.Collect();
			UnityEngine.Application.LoadLevel("GameStart");
			UnityEngine.Object.DestroyImmediate(gameMainLogic);
		}
	}

	/// <summary>
	/// num is parsed as an int and forwarded with a fixed source tag; a non-numeric string throws
	/// FormatException.
	/// </summary>
	public void DianRuGetFreeDiamond(string num)
	{
		NetControl.instance.netbase.CntGiveCash(int.Parse(num), "DianRu");
	}

	public void LiMeiGetFreeDiamond(string num)
	{
		NetControl.instance.netbase.CntGiveCash(int.Parse(num), "LiMei");
	}

	public void DomobGetFreeDiamond(string num)
	{
		NetControl.instance.netbase.CntGiveCash(int.Parse(num), "Domob");
	}

	/// <summary>
	/// Searches the player's dogs first, then the friend list, and updates the first dog matching
	/// both IDs; returns false when neither list has it.
	/// </summary>
	public bool ChangeDogFetationState(int userID, int dogID, int gender, int dogsFetationHealth)
	{
		bool result = false;
		foreach (SceneDogs current in mydogslist)
		{
			if (current.user_ID == userID && current.dog_ID == dogID)
			{
				current.petManager.ChangeDogFetationState(gender, dogsFetationHealth);
				result = true;
				break;
			}
		}
		if (!result)
		{
			foreach (SceneDogs current in frienddogslist)
			{
				if (current.user_ID == userID && current.dog_ID == dogID)
				{
					current.petManager.ChangeDogFetationState(gender, dogsFetationHealth);
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Sends the request only from state 0, so repeated calls do nothing until Update clears a
	/// stored result.
	/// </summary>
	public void RequestLevelUpGiftList()
	{
		if (this.m_GetLevelUpListFlag == 0)
		{
			this.m_GetLevelUpListFlag = 1;
			NetControl.instance.netbase.GetActivityList(2);
		}
	}

	/// <summary>
	/// Accepts a result only while a request is pending, in state 1. The list is stored for the UI,
	/// and Update then refreshes the red points.
	/// </summary>
	public void GetLevelUpListResult(protocol.PtCntActivityList list)
	{
		if (this.m_GetLevelUpListFlag == 1)
		{
			this.m_GetLevelUpListFlag = 2;
			UILevelUp.LevelupList = list;
		}
	}

	/// <summary>
	/// True when any activity has State 0 and a condition, parsed as an integer level, at or below
	/// the player's level. For example, an entry with condition 10 and state 0 counts for a level
	/// 12 player. A non-numeric condition throws.
	/// </summary>
	public static bool LevelGiftIsTake(protocol.PtCntActivityList activitylist)
	{
		bool result = false;
		foreach (protocol.PtCntActivityInfo current in activitylist)
		{
			if (current.State == 0 && int.Parse(current.CondDescribe) <= GameData.instance.RoleInfo.Level)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public void RequestInviteGiftList()
	{
		if (this.m_GetInviteGiftListFlag == 0)
		{
			this.m_GetInviteGiftListFlag = 1;
			NetControl.instance.netbase.GetInviteCodeUsedNum();
		}
	}

	public void GetInviteGiftList(protocol.PtInviteValueList list, int myInviteNum)
	{
		if (this.m_GetInviteGiftListFlag == 1)
		{
			this.m_GetInviteGiftListFlag = 2;
			UIInvitePeng.InviteGiftList = list;
			UIInvitePeng.MyInviteNum = myInviteNum;
		}
	}

	/// <summary>
	/// True when some entry with Value 0 needs no more invites than UIInvitePeng.MyInviteNum.
	/// </summary>
	public static bool InviteGiftIsTake(protocol.PtInviteValueList inviteinfo)
	{
		bool result = false;
		foreach (protocol.PtInviteValueInfo current in inviteinfo)
		{
			if (current.Value == 0 && current.InviteNum <= UIInvitePeng.MyInviteNum)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public void RequestContinuousLoginList()
	{
		if (this.m_GetContinuousLoginListFlag == 0)
		{
			this.m_GetContinuousLoginListFlag = 1;
			NetControl.instance.netbase.GetContinuousLoginNum();
		}
	}

	public void GetContinuousLoginListResult(protocol.PtLoginValueList list, int myContinuousLoginNum)
	{
		if (this.m_GetContinuousLoginListFlag == 1)
		{
			this.m_GetContinuousLoginListFlag = 2;
			UIActivityLogin.ContinuousLoginList = list;
			UIActivityLogin.MyContinuousLoginNum = myContinuousLoginNum;
		}
	}

	/// <summary>
	/// True when some entry with Value 0 needs no more consecutive logins than
	/// UIActivityLogin.MyContinuousLoginNum.
	/// </summary>
	public bool LoginGiftIsTake(protocol.PtLoginValueList logininfo)
	{
		bool result = false;
		foreach (protocol.PtLoginValueInfo current in logininfo)
		{
			if (current.Value == 0 && current.ContinuousLoginNum <= UIActivityLogin.MyContinuousLoginNum)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Hides the red point by moving it out to x = 10000, then brings it back to x = -30 only in
	/// the house and only when some list has a claimable gift. The second-level points are
	/// refreshed whenever the main point exists.
	/// </summary>
	public void ActivityRedPoint()
	{
		UnityEngine.GameObject redPoint = UnityEngine.GameObject.Find("GiftRedPoint");
		if (redPoint != null)
		{
			redPoint.transform.localPosition = new UnityEngine.Vector3(10000f, redPoint.transform.localPosition.y, redPoint.transform.localPosition.z);
			if ((UILevelUp.LevelupList != null && LevelGiftIsTake(UILevelUp.LevelupList) || UIInvitePeng.InviteGiftList != null && InviteGiftIsTake(UIInvitePeng.InviteGiftList) || UIActivityLogin.ContinuousLoginList != null && LoginGiftIsTake(UIActivityLogin.ContinuousLoginList)) && curScene == GameScene._GAMEHOUSE)
			{
				redPoint.transform.localPosition = new UnityEngine.Vector3(-30f, redPoint.transform.localPosition.y, redPoint.transform.localPosition.z);
			}
			L2RedPoint();
		}
	}

	/// <summary>
	/// All three list points must exist, since each Find result is used directly. Each point hides
	/// at x = 10000 and shows at x = -40 by the same claimable tests.
	/// </summary>
	public void L2RedPoint()
	{
		UnityEngine.GameObject levelRedPoint = UnityEngine.GameObject.Find("levelredpoint");
		UnityEngine.GameObject loginRedPoint = UnityEngine.GameObject.Find("loginredpoint");
		UnityEngine.GameObject inviteRedPoint = UnityEngine.GameObject.Find("inviteredpoint");
		levelRedPoint.transform.localPosition = new UnityEngine.Vector3(10000f, levelRedPoint.transform.localPosition.y, levelRedPoint.transform.localPosition.z);
		loginRedPoint.transform.localPosition = new UnityEngine.Vector3(10000f, loginRedPoint.transform.localPosition.y, loginRedPoint.transform.localPosition.z);
		inviteRedPoint.transform.localPosition = new UnityEngine.Vector3(10000f, inviteRedPoint.transform.localPosition.y, inviteRedPoint.transform.localPosition.z);
		if (UILevelUp.LevelupList != null && LevelGiftIsTake(UILevelUp.LevelupList))
		{
			levelRedPoint.transform.localPosition = new UnityEngine.Vector3(-40f, levelRedPoint.transform.localPosition.y, levelRedPoint.transform.localPosition.z);
		}
		if (UIInvitePeng.InviteGiftList != null && InviteGiftIsTake(UIInvitePeng.InviteGiftList))
		{
			inviteRedPoint.transform.localPosition = new UnityEngine.Vector3(-40f, inviteRedPoint.transform.localPosition.y, inviteRedPoint.transform.localPosition.z);
		}
		if (UIActivityLogin.ContinuousLoginList != null && LoginGiftIsTake(UIActivityLogin.ContinuousLoginList))
		{
			loginRedPoint.transform.localPosition = new UnityEngine.Vector3(-40f, loginRedPoint.transform.localPosition.y, loginRedPoint.transform.localPosition.z);
		}
	}

	/// <summary>
	/// Hides all three second-level points, which must exist.
	/// </summary>
	public void L2RedPointHide()
	{
		UnityEngine.GameObject levelRedPoint = UnityEngine.GameObject.Find("levelredpoint");
		UnityEngine.GameObject loginRedPoint = UnityEngine.GameObject.Find("loginredpoint");
		UnityEngine.GameObject inviteRedPoint = UnityEngine.GameObject.Find("inviteredpoint");
		levelRedPoint.transform.localPosition = new UnityEngine.Vector3(10000f, levelRedPoint.transform.localPosition.y, levelRedPoint.transform.localPosition.z);
		loginRedPoint.transform.localPosition = new UnityEngine.Vector3(10000f, loginRedPoint.transform.localPosition.y, loginRedPoint.transform.localPosition.z);
		inviteRedPoint.transform.localPosition = new UnityEngine.Vector3(10000f, inviteRedPoint.transform.localPosition.y, inviteRedPoint.transform.localPosition.z);
	}

	public void InviteFriendsOK()
	{
		MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.Friend_Invite_Send_Show_Note);
	}

	public void InviteFriendsFailed()
	{
		MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.Friend_Invite_Send_Failed_Note);
	}

	/// <summary>
	/// Returns without marking anything when the tutorial is unfinished, so the pop-up can be tried
	/// again later. Past that check, the flag is set before the UI is looked up, so a missing
	/// camera or container still counts as shown.
	/// </summary>
	public void ShowGamePop(byte popType)
	{
		bool tutorialUnfinished = true;
		if (UITutorial.instance.CheckTaskFinish())
		{
			tutorialUnfinished = false;
		}
		if ((popType == 1 && m_gamePop1Showed) || (popType == 2 && m_gamePop2Showed) || tutorialUnfinished)
		{
			return;
		}
		if (popType == 1)
		{
			m_gamePop1Showed = true;
		}
		if (popType == 2)
		{
			m_gamePop2Showed = true;
		}
		UnityEngine.GameObject uiCamera = UnityEngine.GameObject.Find("EZGUI_Camera");
		if (uiCamera == null)
		{
			return;
		}
		UnityEngine.Transform container = uiCamera.transform.FindChild("UI Container");
		if (container == null)
		{
			return;
		}
		// Reuses an existing UIGamePop object of this type under the container, or else
		// instantiates the matching prefab there; either way, Init runs with the type.
		UnityEngine.Transform popTransform = container.FindChild("UIGamePop" + popType.ToString());
		if (popTransform == null)
		{
			UnityEngine.GameObject popObject = HelperTool.NewGameObject("Prefabs/GamePop" + popType.ToString());
			if (popObject != null)
			{
				popObject.name = "UIGamePop" + popType.ToString();
				popTransform = popObject.transform;
				popTransform.SetParent(container);
				popTransform.localPosition = new UnityEngine.Vector3(0f, 0f, -300f);
			}
		}
		if (popTransform != null)
		{
			GamePop gamePop = popTransform.GetComponent<GamePop>();
			if (gamePop != null)
			{
				gamePop.Init(popType);
			}
		}
	}

	/// <summary>
	/// Only two reason strings map to messages; any other reason shows nothing.
	/// </summary>
	public void TransactionFailed(string reason)
	{
		if (reason.Equals("GooglePaySetupFailed"))
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.GOOGLEPLAY_SETUP_FAILED);
		}
		else if (reason.Equals("RequestOderFailed"))
		{
			MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.REQUEST_ORDER_FAILED);
		}
	}

	/// <summary>
	/// On every game entry, sets one PlayerPrefs key to 1 per swing dog group ID, plus two fixed
	/// keys.
	/// </summary>
	private void RecordWhenEnterGame()
	{
		foreach (SwingDogInfo current in SwingDogInfo.SwingDogInfoList)
		{
			UnityEngine.PlayerPrefs.SetInt(current.GroupID.ToString(), 1);
		}
		UnityEngine.PlayerPrefs.SetInt("QuickFoster", 1);
		UnityEngine.PlayerPrefs.SetInt("GetDog", 1);
	}
}
