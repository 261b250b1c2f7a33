/*
 * Switches between three cameras with keys 1, 2 and 3, enabling one camera and the matching HUD
 * canvas each time. Start looks up Camera.main, so a camera tagged MainCamera must exist when
 * Start runs. The front view canvas serves both the main and the behind views, while the landing
 * view has its own canvas.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	private Camera m_MainCamera;
	public Camera cameraLanding;
	public Camera cameraBehind;
	public GameObject crossHair_Left;
	public GameObject crossHair_Right;
	public Canvas frontView_Canvas;
	public Canvas landingView_Canvas;
	// Use this for initialization
	void Start () {
		m_MainCamera = Camera.main;
		m_MainCamera.enabled = true;
		cameraLanding.enabled = false;
		cameraBehind.enabled = false;
		Debug.Log ("Camera HUD is: " + m_MainCamera.enabled + " cameraLanding.enabled: " + cameraLanding.enabled + " cameraBehind.enabled: " + cameraBehind.enabled);
		mainCamera_On ();
	}


	public void mainCamera_On() {
		Debug.Log ("Camera Main");
		m_MainCamera.enabled = true;
		cameraLanding.enabled = false;
		cameraBehind.enabled = false;
		landingView_Canvas.enabled = false;
		frontView_Canvas.enabled = true;
		crossHair_Left.SetActive(true);
		crossHair_Right.SetActive(true);
	}


	/// <summary>
	/// Leaves the crosshair objects untouched, so they keep whatever active state the previous view
	/// set.
	/// </summary>
	void landingCamera_On() {
		Debug.Log ("Landing Main");
		cameraLanding.enabled = true;
		m_MainCamera.enabled = false;
		cameraBehind.enabled = false;
		landingView_Canvas.enabled = true;
		frontView_Canvas.enabled = false;
	}

	public void behindCamera_On() {
		Debug.Log ("Behind camera");
		cameraBehind.enabled = true;
		m_MainCamera.enabled = false;
		cameraLanding.enabled = false;
		landingView_Canvas.enabled = false;
		frontView_Canvas.enabled = true;
		crossHair_Left.SetActive(true);
		crossHair_Right.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Because of the else-if chain, only one view switch happens per frame; if several keys go
		// down together, key 1 wins, then key 2.
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			mainCamera_On ();
		} else if (Input.GetKeyDown (KeyCode.Alpha2)) {
			landingCamera_On();
		} else if (Input.GetKeyDown (KeyCode.Alpha3)) {
			behindCamera_On ();
		}
	}
}
