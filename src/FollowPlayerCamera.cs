using UnityEngine;

public class FollowPlayerCamera : MonoBehaviour {

	public GameObject plane;
	Vector3 offset;

	void Start() {
		offset = new Vector3(plane.transform.transform.position.x + 0.0f, plane.transform.transform.position.y,  plane.transform.position.z + 2.2f);
		Debug.Log ("offset start is: " + transform.position);
	}
 
	/// <summary>
	/// LateUpdate runs after the plane has moved this frame. The plane's rotation is copied
	/// exactly.
	/// </summary>
	void LateUpdate(){
		transform.rotation = plane.transform.rotation;
		transform.position = plane.transform.position + offset;
	}	
}
