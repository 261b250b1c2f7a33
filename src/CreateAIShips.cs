/*
 * Spawns the Ai Ship prefab from Resources at this object's position and rotation every seconds
 * interval, after a random start delay of 1.3 to 3.6 seconds.
 */
using UnityEngine;

public class CreateAIShips : MonoBehaviour {

	public float seconds = 2.0f;
	private float startPos;
	private float killPos;
	private float timer;
	private bool delayStart = true;

	public bool stopCreating = false;
	public float delayStart_timer = 0;
	public float delayStart_timer_seconds;
	void Start(){
		delayStart_timer_seconds = Random.Range (1.3f, 3.6f);
		// Holds spawning off until the delay in Update elapses, which clears this flag once.
		stopCreating = true;
	}



	// Update is called once per frame
	void Update () {


		if (!stopCreating) {
			timer += Time.deltaTime;

			if (timer >= seconds) {
				Instantiate (Resources.Load ("Ai Ship") as GameObject, transform.position, transform.rotation);
				timer = 0.0f;
			}
		}

		//start after a few seconds
		if (delayStart) {
			delayStart_timer += Time.deltaTime;

			if (delayStart_timer >= delayStart_timer_seconds) {
				stopCreating = false;
				delayStart = false;
			}
		}
	}



}
