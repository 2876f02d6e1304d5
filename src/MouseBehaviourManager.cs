/*
 * Keeps a persistent manager that plays a click particle on each left-button press. On desktop it
 * also swaps the system cursor for one of four icon objects, chosen by what the pointer is over.
 * About every sixth frame while the button is up, CheckHitState classifies the pointer by UI hit
 * and per-scene raycasts, and ReSetMouseIcon swaps icons when the state changes.
 * OpenCloseMouseState holds per-state enable flags, and the PutOnOff methods pause scene checks or
 * the whole behaviour. On iPhone and Android, Start returns before the icons and flags exist, and
 * the desktop-only methods return early there.
 */
using UnityEngine;


public class MouseBehaviourManager : MonoBehaviour {
	
	private static MouseBehaviourManager sInstance;
	
	/// <summary>
	/// Indexed by (int)MOUSE_STATE with 10 slots, all true by default; a false slot stops the
	/// checks that read it from returning that state.
	/// </summary>
	private bool[] OpenCloseMouseState;
	public enum MOUSE_STATE
	{
		Normal_State	=	0,
		UI_State,
		Furni_State,
		Hidog_State,
		Outdoor_State,
	}
	public MOUSE_STATE Cur_Mouse_State;
	/// <summary>
	/// ReSetMouseIcon compares this with Cur_Mouse_State to decide whether to swap icons.
	/// </summary>
	private MOUSE_STATE Past_Mouse_State;
	
	private ParticleSystem click_ps;
	
	private GameObject mouse_ui;
	private GameObject mouse_furni;
	private GameObject mouse_hidog;
	private GameObject mouse_outdoor;
	private GameObject cur_mouse;
	
	private RaycastHit[] all_hits;
	private RaycastHit hit;
	/// <summary>
	/// Set only by furniture and pet matches in the house and backyard scenes; street and park hits
	/// leave it unchanged.
	/// </summary>
	public RaycastHit Hit_Point;
	
	/// <summary>
	/// When false, CheckHitState reports only UI hits and treats everything else as Normal_State.
	/// </summary>
	private bool sceneobj_check;
	
	private bool onoff_mousebehaviour;
	
	private int frame_index;
	
	private Camera ezgui_camera;
	
	public static MouseBehaviourManager instance
	{
		get{
			if(sInstance == null)
			{
				GameObject obj = GameObject.Find("MouseManager");
				if(obj != null)
				{
					sInstance = obj.GetComponent<MouseBehaviourManager>();
				}
			}
			
			return sInstance;
		}
	}
	
	/// <summary>
	/// Looked up once and cached; it converts screen points to world points 10 units in front of
	/// this camera.
	/// </summary>
	private Camera EZGUI_Camera
	{
		get{
			if(ezgui_camera == null)
			{
				ezgui_camera = GameObject.Find("EZGUI_Camera").camera;
			}
			
			return ezgui_camera;
		}
	}
	
	void Start () {
		if(sInstance == null)
		{
			sInstance = gameObject.GetComponent<MouseBehaviourManager>();
		}
	    DontDestroyOnLoad(gameObject);
		onoff_mousebehaviour = true;
		
		// The particle is created on every platform, kept across loads, and stopped until the
		// first click.
		click_ps = HelperTool.NewGameObject("01_Particles/Standard Assets/normal/click").GetComponent<ParticleSystem>();
		DontDestroyOnLoad(click_ps);
		click_ps.Stop();
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		
		mouse_ui = HelperTool.NewGameObject("New Prefab/public/mouse_ui");
		mouse_hidog = HelperTool.NewGameObject("New Prefab/public/mouse_hidog");
		mouse_hidog.active = false;
		mouse_furni = HelperTool.NewGameObject("New Prefab/public/mouse_furni");
		mouse_furni.active = false;
		mouse_outdoor = HelperTool.NewGameObject("New Prefab/public/mouse_door");
		mouse_outdoor.active = false;
		
		cur_mouse = mouse_ui;
		
		DontDestroyOnLoad(mouse_ui);
		DontDestroyOnLoad(mouse_hidog);
		DontDestroyOnLoad(mouse_furni);
		DontDestroyOnLoad(mouse_outdoor);
		
		OpenCloseMouseState = new bool[10];
		for(int i = 0; i < 10; i ++)
			OpenCloseMouseState[i] = true;
		
		frame_index = 0;
		
		// Starts in UI_State, so mouse_ui, the only icon left active, is the current icon while
		// the system cursor is hidden.
		Cur_Mouse_State = Past_Mouse_State = MOUSE_STATE.UI_State;
		
		Screen.showCursor = false;
		
		sceneobj_check = true;
	}
	
	void Update()
	{
		if(!onoff_mousebehaviour)
		{
			return;
		}
		if(GameInput.GetMouseButtonDown(0))
		{
			Vector3 clickMousePos = GameInput.mousePosition;
			// Sets the point 10 units in front of the camera; if the far clip plane is not beyond
			// that, the particle stays at its last position.
			clickMousePos.z = 10f;
			if(EZGUI_Camera.farClipPlane > 10f)
			{
				click_ps.transform.position = EZGUI_Camera.ScreenToWorldPoint(clickMousePos);
			}
			click_ps.Clear();
			click_ps.Play();
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		MouseBehaviourUpdate();
	}
	
	void MouseBehaviourUpdate()
	{
		// The post-increment skips frames with frame_index 0 to 4 and tests on the sixth frame.
		// While the button is held, the counter keeps growing, so the check runs on the first
		// frame after release.
		if(frame_index ++ > 4 && !GameInput.GetMouseButton(0))
		{
			frame_index = 0;
			Past_Mouse_State = Cur_Mouse_State;
			Cur_Mouse_State = CheckHitState();
			
			ReSetMouseIcon();
		}
		
		if(Cur_Mouse_State != MOUSE_STATE.Normal_State)
		{
			Vector3 mousePosition = GameInput.mousePosition;
			// Clamping keeps the icon on screen when the pointer leaves the window.
			mousePosition.x = Mathf.Clamp(mousePosition.x, 0, Screen.width);
			mousePosition.y = Mathf.Clamp(mousePosition.y, 0, Screen.height);
			mousePosition.z = 10f;
			if(EZGUI_Camera.farClipPlane > 10f)
			{
				mousePosition = EZGUI_Camera.ScreenToWorldPoint(mousePosition);
			}
			cur_mouse.transform.position = mousePosition;
		}
	}
	
	void ReSetMouseIcon()
	{
		// Leaving a non-Normal state hides the old icon and shows either the new icon or the
		// system cursor; leaving Normal_State hides the system cursor and shows the new icon.
		if(Past_Mouse_State != Cur_Mouse_State)
		{
			if(Past_Mouse_State != MOUSE_STATE.Normal_State)
			{
				cur_mouse.active = false;
				if(Cur_Mouse_State != MOUSE_STATE.Normal_State)
				{
					cur_mouse = GetMouseIconByState(Cur_Mouse_State);
					cur_mouse.active = true;
				}else{
					Screen.showCursor = true;
				}
			}
			else
			{
				Screen.showCursor = false;
				cur_mouse = GetMouseIconByState(Cur_Mouse_State);
				cur_mouse.active = true;
			}
		}
	}
	
	GameObject GetMouseIconByState(MOUSE_STATE state)
	{
		switch(state)
		{
		case MOUSE_STATE.UI_State:
			return mouse_ui;
		case MOUSE_STATE.Hidog_State:
			return mouse_hidog;
		case MOUSE_STATE.Furni_State:
			return mouse_furni;
		case MOUSE_STATE.Outdoor_State:
			return mouse_outdoor;
		}
		return mouse_ui;
	}
	
	MOUSE_STATE CheckHitState()
	{
	 	if(Application.isLoadingLevel == true || Application.loadedLevelName == "LoadingLevel")
		{
			return MOUSE_STATE.Normal_State;
		}
		
		// UI hits take precedence over scene objects, and the enable flags do not gate them.
		if(UIManager.instance.DidAnyPointerHitUI())
		{
			return MOUSE_STATE.UI_State;
		}	
		
		if(!sceneobj_check)
		{
			return MOUSE_STATE.Normal_State;
		}
		string name_str = string.Empty;
		switch(newGameMain.instance.curScene)
		{
		case newGameMain.GameScene._GAMESTART:
			return MOUSE_STATE.UI_State;
		case newGameMain.GameScene._GAMEHOUSE:
			all_hits = HelperTool.GetHitObjectsByRaycastAll();
			foreach(RaycastHit hit in all_hits)
			{
				// Furniture is tested before pets for each hit in turn; RaycastAll results are not
				// sorted by distance, so the first match in array order wins.
				if(OpenCloseMouseState[(int)MOUSE_STATE.Furni_State] && hit.transform.parent != null && hit.transform.parent.name == DogsGameDefines.FURNI_COLLIDER_NAME)
				{
					Hit_Point = hit;
					return MOUSE_STATE.Furni_State;
				}
				name_str = hit.transform.gameObject.name;
				// RaycastHit.transform is the Rigidbody's transform when there is one, so the name
				// mismatch means the collider sits on a different object from a body named with
				// the PetControl prefix and at least 14 characters.
				if(OpenCloseMouseState[(int)MOUSE_STATE.Hidog_State] && name_str.Length >= 14 && name_str.Substring(0, 10) == "PetControl" && name_str != hit.collider.gameObject.name)
				{
					Hit_Point = hit;
					return MOUSE_STATE.Hidog_State;
				}
			}
			
			return MOUSE_STATE.Normal_State;
		case newGameMain.GameScene._FRIENDSHOUSE:
			all_hits = HelperTool.GetHitObjectsByRaycastAll();
			foreach(RaycastHit hit in all_hits)
			{
				if(OpenCloseMouseState[(int)MOUSE_STATE.Furni_State] && hit.transform.parent != null && hit.transform.parent.name == DogsGameDefines.FURNI_COLLIDER_NAME)
				{
					Hit_Point = hit;
					return MOUSE_STATE.Furni_State;
				}
				name_str = hit.transform.gameObject.name;
				if(OpenCloseMouseState[(int)MOUSE_STATE.Hidog_State] && name_str.Length >= 14 && name_str.Substring(0, 10) == "PetControl" && name_str != hit.collider.gameObject.name)
				{
					Hit_Point = hit;
					return MOUSE_STATE.Hidog_State;
				}
			}
			
			return MOUSE_STATE.Normal_State;
		case newGameMain.GameScene._GAMEBACKYARD:
			all_hits = HelperTool.GetHitObjectsByRaycastAll();
			foreach(RaycastHit hit in all_hits)
			{
				name_str = hit.transform.gameObject.name;
				if(OpenCloseMouseState[(int)MOUSE_STATE.Hidog_State] && name_str.Length >= 14 && name_str.Substring(0, 10) == "PetControl" && name_str != hit.collider.gameObject.name)
				{
					Hit_Point = hit;
					return MOUSE_STATE.Hidog_State;
				}
			}
			
			return MOUSE_STATE.Normal_State;
		case newGameMain.GameScene._FRIENDSBACKYARD:
				all_hits = HelperTool.GetHitObjectsByRaycastAll();
			foreach(RaycastHit hit in all_hits)
			{
				name_str = hit.transform.gameObject.name;
				if(OpenCloseMouseState[(int)MOUSE_STATE.Hidog_State] && name_str.Length >= 14 && name_str.Substring(0, 10) == "PetControl" && name_str != hit.collider.gameObject.name)
				{
					Hit_Point = hit;
					return MOUSE_STATE.Hidog_State;
				}
			}
			return MOUSE_STATE.Normal_State;
		case newGameMain.GameScene._GAMEBATHROOM:
			return MOUSE_STATE.Normal_State;
		case newGameMain.GameScene._GAMESTREET:
			// Street and park use a single raycast, and a match there does not set Hit_Point.
			HelperTool.GetHitObjectByRaycast(out hit);
			if(hit.collider == null)
				return MOUSE_STATE.Normal_State;
			name_str = hit.collider.name;
			// Requires the "StreetPet" prefix and a name of at least 13 characters; the
			// "StreetEvent" name is reported as UI_State instead.
			if(OpenCloseMouseState[(int)MOUSE_STATE.Hidog_State] && name_str.Length >= 13 && name_str.Substring(0, 9) == "StreetPet")
				{
				return MOUSE_STATE.Hidog_State;
			}
			if(OpenCloseMouseState[(int)MOUSE_STATE.UI_State] && name_str == "StreetEvent")
			{
				return MOUSE_STATE.UI_State;
			}
			// An unmatched street or park hit breaks out to the final Normal_State return.
			break;
		case newGameMain.GameScene._GAMEPARK:
			HelperTool.GetHitObjectByRaycast(out hit);
			if(hit.collider == null)
			{
				return MOUSE_STATE.Normal_State;
			}
			name_str = hit.collider.name;
			if(OpenCloseMouseState[(int)MOUSE_STATE.UI_State] && name_str.Length > 5 && name_str.Substring(0, 3) == "npc")
			{
				return MOUSE_STATE.UI_State;
			}
			break;
		}
		return MOUSE_STATE.Normal_State;
	}
	
	/// <summary>
	/// Leaves only one state enabled; for example, passing UI_State blocks furniture and pet icons
	/// until RevertMouseState sets every slot back to true.
	/// </summary>
	public void PutOnOffMouseStateOnly(MOUSE_STATE state)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		for(int i = 0; i < OpenCloseMouseState.Length; i ++)
		{
			OpenCloseMouseState[i] = false;
		}
		OpenCloseMouseState[(int)state] = true;
	}
	
	public void RevertMouseState()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		for(int i = 0; i < OpenCloseMouseState.Length; i ++)
		{
			OpenCloseMouseState[i] = true;
		}
	}
	
	public void PutOnOffSceneObjCheck(bool isPutOn)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		if(isPutOn)
		{
			sceneobj_check = true;
		}
		else
		{
			// Hides the furniture, pet or outdoor icon and forces Normal_State; a UI icon stays
			// because UI hits are still classified.
			if(Cur_Mouse_State != MOUSE_STATE.Normal_State && Cur_Mouse_State != MOUSE_STATE.UI_State)
			{
				cur_mouse.active = false;
				Screen.showCursor = true;
				Cur_Mouse_State = MOUSE_STATE.Normal_State;
			}
			sceneobj_check = false;
		}
	}
	
	public void PutOnOffMouseBehaviour(bool isPutOn)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		if(isPutOn)
		{
			// Setting Normal_State here means the next classification takes the Normal_State
			// branch of ReSetMouseIcon, which hides the system cursor again and shows the icon.
			Screen.showCursor = true;
			Cur_Mouse_State = MOUSE_STATE.Normal_State;
			onoff_mousebehaviour = true;
		}
		else
		{
			if(Cur_Mouse_State != MOUSE_STATE.Normal_State)
			{
				Screen.showCursor = true;
				cur_mouse.active = false;
			}
			onoff_mousebehaviour = false;
		}
	}
	
	public void DestroyMosueBehaviour()
	{
		onoff_mousebehaviour = false;
		// Update stops first; the particle object is destroyed after 0.6 s and the icons
		// immediately.
		Destroy(click_ps.gameObject, 0.6f);
		DestroyImmediate(mouse_furni);
		DestroyImmediate(mouse_hidog);
		DestroyImmediate(mouse_ui);
		DestroyImmediate(mouse_outdoor);
		DestroyImmediate(gameObject);
	}
}
