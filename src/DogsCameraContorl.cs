using UnityEngine;

/// <summary>
/// The camera target ("Camera_Target"): while put on, it follows the selected dog's bone and the
/// main camera looks at it from the distance of the camera state.
/// </summary>
public class DogsCameraContorl : MonoBehaviour
{
	public enum CAMERA_STATE
	{
		Normal_State,
		Steet_State
	}

	public enum CAMERA_MOVE_STATE
	{
		Normal_State,
		Street_State
	}

	public static DogsCameraContorl instance;

	public bool UpdateFlag;
	public bool IsCameraMoveDirectly;
	public GameObject LookAt_Bone;
	public bool IsPutOn;
	public CAMERA_STATE cameraState;
	public CAMERA_MOVE_STATE moveState;
	public Vector3 cameraOffset;

	/// <summary>
	/// Share of the way to the dog the target moves each frame, unless it moves directly.
	/// </summary>
	public const float FollowRate = 0.2f;

	void Awake()
	{
		instance = this;
		CameraInfoReset();
	}

	public void CameraPutOn()
	{
		IsPutOn = true;
	}

	public void CameraPutOff()
	{
		IsPutOn = false;
	}

	public void SetCameraState(CAMERA_STATE state)
	{
		cameraState = state;
	}

	public void ChangeCameraMoveState(CAMERA_MOVE_STATE state)
	{
		moveState = state;
	}

	/// <summary>
	/// The camera goes back to the distance of its state: behind and above the dog, from the side on
	/// the street; the target stands on the dog.
	/// </summary>
	public void CameraInfoReset()
	{
		cameraOffset = cameraState == CAMERA_STATE.Steet_State ? new Vector3(0f, 8f, -30f) : new Vector3(0f, 20f, -40f);
		if (LookAt_Bone != null)
		{
			transform.position = LookAt_Bone.transform.position;
		}
	}

	void LateUpdate()
	{
		if (!UpdateFlag || !IsPutOn || LookAt_Bone == null)
		{
			return;
		}
		Vector3 to = LookAt_Bone.transform.position;
		if (moveState == CAMERA_MOVE_STATE.Street_State)
		{
			to.y = transform.position.y;
			to.z = transform.position.z;
		}
		transform.position = IsCameraMoveDirectly ? to : transform.position + (to - transform.position) * FollowRate;
		IsCameraMoveDirectly = false;
		if (Camera.main != null)
		{
			Camera.main.transform.position = transform.position + cameraOffset;
			Camera.main.transform.LookAt(transform);
		}
	}

	public void DestroyCameraControl()
	{
		instance = null;
		Destroy(gameObject);
	}
}
