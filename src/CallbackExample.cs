/*
 * Sets the attached AudioSource volume from a parsed string and plays it, or tints the material
 * yellow.
 */
using UnityEngine;

public class CallbackExample : MonoBehaviour {
 
	void PlaySound(string volume)
	{
		Debuger.Log("called back");
		
		GetComponent<AudioSource>().volume = System.Single.Parse(volume);
		GetComponent<AudioSource>().Play();
	}
 
	void ChangeToYellow()
	{
		renderer.material.color = Color.yellow;
	}
}
