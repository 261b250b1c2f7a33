using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	bool gameHasEnded = false;
	public float restartDelay = 1f;
	

	//Do something one time like restart or crash and restart
	public void EndGame() {
		// Only the first call does anything, and it reloads the active scene after restartDelay.
		if (gameHasEnded == false) {
			gameHasEnded = true;
			Invoke ("Restart", restartDelay);

			Debug.Log ("Game overiiiiiiiii");
		}
	}

	public void Restart() {
		Debug.Log ("Restarting PACEM");
		gameHasEnded = true;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	
}
