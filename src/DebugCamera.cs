/*
 * Holds an obj field, while its Start and Update stay empty.
 */
using UnityEngine;

public class DebugCamera : MonoBehaviour {

    GameObject obj;
	void Start () {
	    
	}

    void Update()
    {
    }

}
