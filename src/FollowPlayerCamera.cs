/*
 * In LateUpdate, after the plane has moved, copies its rotation and places this object 2.2 units
 * from it along world z.
 */
using UnityEngine;

public class FollowPlayerCamera : MonoBehaviour {

	public GameObject plane;
	Vector3 offset;

	void Start() {
		offset = new Vector3(0.0f, 0.0f, 2.2f);
		Debug.Log ("offset start is: " + transform.position);
	}
 
	void LateUpdate(){
		transform.rotation = plane.transform.rotation;
		transform.position = plane.transform.position + offset;
	}	
}
