/*
 * Draws a wire sphere of radius one around the object's position.
 */
using UnityEngine;
public class Gizmo : MonoBehaviour
{
	void OnDrawGizmos() {
		Gizmos.DrawWireSphere(transform.position,1);
	}
}
