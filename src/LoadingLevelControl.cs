/*
 * Drives a persistent loading overlay through a chain of states, advanced once per frame by
 * Update. First a white background fades in. Then the intermediate "LoadingLevel" scene loads
 * synchronously, and a 13-frame texture animation and tip text run until both a half-second
 * minimum and the caller's LoadingNextLevel call have arrived. The target scene then loads
 * asynchronously and the background fades out. StartToLoading starts the chain, and
 * ChangeLoadState performs each transition's side effects before it records the new state.
 */
using UnityEngine;
using System.Collections;

public class LoadingLevelControl : MonoBehaviour {
	/// <summary>
	/// Unstart_State is the idle state; First_State through Fifth_State each have an update step in
	/// Update.
	/// </summary>
	public enum LOAD_STATE {
		Unstart_State	= 0,
		First_State		= 1,
		Second_State,
		Third_State,
		Fourth_State,
		Fifth_State,
		Sixth_State
	}
	
	private static LoadingLevelControl sInstance;
	
	//三方情报控制
	private Transform Self_TF;
	public GameObject Self_GO;
	/// <summary>
	/// Animation frames loaded in Start from the Resources paths Image/Loading/0 to
	/// Image/Loading/12, and unloaded again by DestorySelfForRestart.
	/// </summary>
	private Texture2D[] texture_list = null;
	private UIButton White_BG;
	private int play_index;
	private float timer;
	
	/// <summary>
	/// The animation rectangle is sized as a fraction of screen height: width is height/6 and
	/// height is height/12, so a 720-pixel-high screen gives a 120 by 60 rectangle.
	/// </summary>
	private static float x_per = 1f/6f;
	private static float y_per = 1f/12f;
	
	private bool isPlayAnim;
	private LOAD_STATE load_state;
	
	/// <summary>
	/// Fade level on a 0 to 255 scale that drives alpha as bg_color/255; for example, 127.5 gives
	/// alpha 0.5.
	/// </summary>
	private float bg_color;
	
	//手续情报控制
	private bool TimeLimitFlag;
	public bool ServerCallFlag;
	public string NextLevelName;
	private bool LoadNewLevelOver;
	
	/// <summary>
	/// A pending scene from ResetInfoForNextLevel, applied once in the Second_State transition and
	/// then cleared.
	/// </summary>
	private bool isResetForNextLevel;
	private newGameMain.GameScene nextscene;
	
	/// <summary>
	/// Finds the object named "LoadingManager" on first use; returns null if no such object exists
	/// and Start has not run.
	/// </summary>
	public static LoadingLevelControl instance
	{
		get{
			if(sInstance == null)
			{
				GameObject loadingManager = GameObject.Find("LoadingManager");
				if(loadingManager != null)
				{
					sInstance = loadingManager.GetComponent<LoadingLevelControl>();
				}
			}

			return sInstance;
		}
	}
	
	public LOAD_STATE Load_State
	{
		get{return load_state;}
	}
	
	void Start () {
		if(sInstance == null)
		{
			sInstance = gameObject.GetComponent<LoadingLevelControl>();
		}
		
		Self_TF = transform;
		Self_GO = gameObject;
		// Keeps the overlay and its coroutines alive, because the chain itself calls LoadLevel and
		// LoadLevelAsync partway through.
		DontDestroyOnLoad(Self_GO);
		
		texture_list = new Texture2D[13];
		isResetForNextLevel = false;
		
		for(int i = 0; i < 13; i ++)
		{
			texture_list[i] = (Texture2D)Resources.Load ("Image/Loading/" + i);
		}
		play_index = 0;
		
		bg_color = 0f;
		load_state = LOAD_STATE.Unstart_State;
		// Start needs a child named "White BG" with a UIButton; its tint is the fade and its
		// collider is switched off and on during the fade-out.
		White_BG = Self_TF.FindChild("White BG").GetComponent<UIButton>();
	}
	
	void Update () {
		switch(load_state)	
		{
		case LOAD_STATE.Unstart_State:
			break;
		case LOAD_STATE.First_State:
			FirstStateUpdate();
			break;
		case LOAD_STATE.Second_State:
			SecondStateUpdate();
			break;
		case LOAD_STATE.Third_State:
			ThirdStateUpdate();
			break;
		case LOAD_STATE.Fourth_State:
			FourthStateUpdate();
			break;
		case LOAD_STATE.Fifth_State:
			FifthStateUpdate();
			break;
		}	
	}
	
	void OnGUI()
	{
		// Draws only while isPlayAnim is set, which runs from the Third_State transition to the
		// Fifth_State transition, and while the network connection flag is true.
		if(isPlayAnim && NetControl.instance.netbase.m_NetConnect)
		{
			PlayAnimForLoad();
		}
	}
	
	//------------载入关卡--------
	public void StartToLoading()
	{
		Debuger.Log("StartToLoading");
		// Brings the overlay back to full scale at the loading position, because the Unstart_State
		// transition shrank it to zero.
		Self_TF.position = new Vector3(10000, 10000, 10100);
		Self_TF.localScale = new Vector3(1, 1, 1);
		
		White_BG.Color = new Color(1, 1, 1, 0);
		bg_color = 0f;
		
		// Clearing both flags here means LoadingNextLevel must be called after StartToLoading, or
		// its request is wiped.
		TimeLimitFlag = false;
		ServerCallFlag = false;
		ChangeLoadState(LOAD_STATE.First_State);
	}
	
	public void LoadingNextLevel(string levelname)
	{
		Debuger.Log("LoadingNextLevel : " + levelname);
		// Only ThirdStateUpdate reads this flag, so the call can come before or during
		// Third_State.
		ServerCallFlag = true;
		NextLevelName = levelname;
	}
	
	void FirstStateUpdate()
	{
		// Multiplying by deltaTime makes the fade rate per second rather than per frame.
		bg_color += DogsGameDefines.LOAD_BG_COLOR_PRE*Time.deltaTime;
		// If ChangeLoadState is blocked by NIStartToCheck, the state stays First_State and this
		// branch repeats each frame with bg_color held at 255.
		if(bg_color >= 255)
		{
			bg_color = 255;
			White_BG.Color = new Color(1, 1, 1, 1);
			ChangeLoadState(LOAD_STATE.Second_State);
		}
		White_BG.Color = new Color(1, 1, 1, bg_color/255);
	}
	void SecondStateUpdate()
	{
		// Entered right after the synchronous LoadLevel call; it waits until Unity reports that no
		// level is loading before it touches objects in the loading scene.
		if(!Application.isLoadingLevel)
		{
			ChangeLoadState(LOAD_STATE.Third_State);
		}
	}
	
	IEnumerator WaiteForSec()
	{
		yield return new WaitForSeconds(0.5f);
		TimeLimitFlag = true;
	}
	void ThirdStateUpdate()
	{
		if(TimeLimitFlag && ServerCallFlag)
		{
			ChangeLoadState(LOAD_STATE.Fourth_State);
		}
	}
	void FourthStateUpdate()
	{
		if(LoadNewLevelOver)
		{
			ChangeLoadState(LOAD_STATE.Fifth_State);
		}
	}
	void FifthStateUpdate()
	{
		bg_color -= DogsGameDefines.LOAD_BG_COLOR_PRE*Time.deltaTime;
		// Below 200 of 255 (alpha about 0.78), the background's collider is switched off for the
		// rest of the fade.
		if(bg_color <= 200f)
		{
			White_BG.collider.enabled = false;
		}
		// At zero the collider is switched back on, ready for the next use, before the overlay
		// returns to idle.
		if(bg_color <= 0)
		{
			bg_color = 0;
			White_BG.Color = new Color(1, 1, 1, 0);
			White_BG.collider.enabled = true;
			ChangeLoadState(LOAD_STATE.Unstart_State);
		}
		White_BG.Color = new Color(1, 1, 1, bg_color/255);
	}
	
	IEnumerator WaiteForLoading()
	{
		// NextLevelName comes from LoadingNextLevel, which must have run because Third_State needs
		// ServerCallFlag.
		AsyncOperation async = Application.LoadLevelAsync(NextLevelName);	
		async.priority = 0;
		yield return async;
		LoadNewLevelOver = true;
	}
	
	/// <summary>
	/// While NIStartToCheck is true, the method returns without side effects or a state change, so
	/// the calling update step tries again on a later frame.
	/// </summary>
	void ChangeLoadState(LOAD_STATE state)
	{
		if(newGameMain.instance.NIStartToCheck)
		{
			return;
		}
		Debuger.Log("ChangeLoadState :"+ state);
		switch(state)
		{
		case LOAD_STATE.Unstart_State:
			// Parks the overlay and shrinks it to zero scale, which hides it between loads.
			Self_TF.position = new Vector3(1000, 1000, 1000);
			Self_TF.localScale = new Vector3(0, 0, 0);
			GameData.instance.CheckFinishTask();
			break;
		case LOAD_STATE.First_State:
			break;
		case LOAD_STATE.Second_State:
			PluginAgent.Instance.ShowBannerAds();
			newGameMain.instance.OverTheScene();
			if(isResetForNextLevel)
			{
				newGameMain.instance.ChangeNextScene(nextscene);
				isResetForNextLevel = false;
			}
			// The loading scene must contain EZGUI_Camera with children "context" and
			// "gameAdmonishTxt", which the Third_State transition looks up.
			Application.LoadLevel("LoadingLevel");	
			break;
		case LOAD_STATE.Third_State:
			GameObject main_camera = GameObject.Find("EZGUI_Camera");
			
			Self_TF.position = new Vector3(10000, 10000, 10100);
			SpriteText context_st = HelperTool.FindChildGameObject(main_camera, "context").GetComponent<SpriteText>();
			context_st.Text = GameStrategyConfig.GetRandomContext();
			SpriteText game_admon_st = HelperTool.FindChildGameObject(main_camera, "gameAdmonishTxt").GetComponent<SpriteText>();	
			PreventEnthralment.Instance.ShowGameAdmonish(game_admon_st);
			play_index = 0;
			isPlayAnim = true;
			
			StartCoroutine( WaiteForSec() );
			break;
		case LOAD_STATE.Fourth_State:
			// Reset before the coroutine starts, so a true left over from an earlier load cannot
			// end Fourth_State at once.
			LoadNewLevelOver = false;
			StartCoroutine( WaiteForLoading() );
			break;
		case LOAD_STATE.Fifth_State:
			PluginAgent.Instance.HideBannerAds();
			Self_TF.position = new Vector3(10000, 10000, 10100);
			isPlayAnim = false;
			// Runs after the new level has finished loading, while the overlay is still fully
			// opaque.
			newGameMain.instance.SceneInit();
			break;
		}		
		load_state = state;
	}
	
	public void ResetInfoForNextLevel(newGameMain.GameScene scene)
	{
		nextscene = scene;
		isResetForNextLevel = true;
	}
	
	/// <summary>
	/// Called from OnGUI; it moves to the next frame once the accumulated time passes 0.06 s, and
	/// wraps from 12 back to 0.
	/// </summary>
	public void PlayAnimForLoad()
	{
		timer += Time.deltaTime;
		if(timer > 0.06f)
		{
			timer = 0f;
			play_index++;
			play_index %= 13;
		}
		GUI.DrawTexture(new Rect(Screen.width/2 - Screen.height * x_per/2, Screen.height/2 - Screen.height * y_per/2, Screen.height*x_per, Screen.height*y_per), texture_list[play_index]);
	}
	
	public void DestorySelfForRestart()
	{
		for(int i = 0; i < 13; i ++)
		{
			Resources.UnloadAsset(texture_list[i]);
		}
		DestroyImmediate(Self_GO);
	}
}
