/*
 * Turns the object to face the main camera only on every fifth frame: with frames_pre_time 4,
 * frames with i from 1 to 4 return early.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {
	
	private Transform Self_Transform;
	private GameObject Self_GO;
	
	private Transform Main_Camera;
	public int frames_pre_time = 4;
	
	private int i = 1;
	
	void Start()
	{
		Self_GO = gameObject;
		Self_Transform = transform;
		Main_Camera = Camera.main.transform;
	}
	
	void Update()
	{
		if(i ++ <= frames_pre_time)
		{
			return ;
		}
		i = 1;
		Self_Transform.LookAt(Camera.main.transform);
	}
}
