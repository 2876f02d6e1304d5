/*
 * Draws gizmos in color c at this object and at each child: wire spheres when type is "balloon",
 * flat wire boxes otherwise.
 */
using UnityEngine;

public class DebugDrawPoints : MonoBehaviour {
    public Color c;
    public string type;
    void OnDrawGizmos()
    {
        Gizmos.color = c;
        Transform[] trs = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform tf in trs)
        {
            if (type == "balloon")
                Gizmos.DrawWireSphere(tf.position, 1);
            else
                Gizmos.DrawWireCube(tf.position, new Vector3(1, 0.1f, 1));
        }
    }
}
