/*
 * Draws a half-transparent yellow 1x1 square gizmo at the object.
 */
using UnityEngine; 
[ExecuteInEditMode()] 
public class ShowColliders : MonoBehaviour { 
	void OnDrawGizmos() { 
		Gizmos.color = new Color(255,255,0,0.5f);
		Gizmos.DrawCube(transform.position, new Vector3(1f,1f,0f));
	} 
}
