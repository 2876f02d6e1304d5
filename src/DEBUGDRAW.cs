/*
 * Draws a 0.5-unit cube gizmo at each object in objs in the editor Scene view.
 */
using UnityEngine;

public class DEBUGDRAW : MonoBehaviour
{
    public GameObject[] objs;

    private Vector3 size = new Vector3(0.5f, 0.5f, 0.5f);

	void Start () {
	
	}

    void OnDrawGizmos()
    {
        foreach (GameObject obj in objs)
        {
            Gizmos.DrawCube(obj.transform.position, size);
        }
    }
}
