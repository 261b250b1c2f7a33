/*
 * Moves the ship forward along its local z axis each frame and destroys it once world z passes
 * killPoint or any trigger is entered.
 */
using UnityEngine;

public class AIShipScript : MonoBehaviour {
	public float speed = 600.0f;
	public float killPoint = 10000;

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
		if (this.transform.position.z >= killPoint) {
			speed = 0.0F;
			Destroy (this.gameObject);
		}
		
	}

	void OnTriggerEnter(Collider other) {
		Destroy (this.gameObject);
	}



}
