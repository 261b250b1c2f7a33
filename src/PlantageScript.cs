/*
 * Moves the object vertically at 100 units per second, turning upward at or below y 8000 and
 * downward at or above y 30000.
 */
using UnityEngine;

public class PlantageScript : MonoBehaviour {

	private float minHeight = 8000f;
	private float maxHeight = 30000f;
	private bool up = true;
    // Update is called once per frame


    void LateUpdate()
    {
		if (up) {
			// Translate works in local space by default, while the limits test world y.
			transform.Translate (Vector3.up * 100 * Time.deltaTime);
		} else {
			transform.Translate (Vector3.down * 100 * Time.deltaTime);
		}

		if (transform.position.y <= minHeight) {
			up = true;
		}

		if (transform.position.y >= maxHeight) {
			up = false;
		}
    }
}
