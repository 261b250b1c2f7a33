/*
 * Escape toggles a pause menu; time-scaled motion freezes when timeScale is set to 0 and resumes
 * at 1. The static GameIsPaused flag lets other scripts read the paused state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour {

	public static bool GameIsPaused = false;
	public GameObject pauseMenuUI;




	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (GameIsPaused) {
				Resume ();
			} else {
				Pause ();
			}
		}
	}

	public void Resume() {
		pauseMenuUI.SetActive (false);
		Time.timeScale = 1f;
		GameIsPaused = false;
	}

	void Pause() {
		pauseMenuUI.SetActive (true);
		Time.timeScale = 0f;
		GameIsPaused = true;

	}

	public void QuitGame() {
		Debug.Log ("Quiting Game");
		// Application.Quit has no effect when running inside the editor.
		Application.Quit();
	}

	public void RestartGame() {
		// Restore timeScale and the pause flag before loading, since both persist across scene loads.
		Time.timeScale = 1f;
		GameIsPaused = false;
		Debug.Log ("Restarting Game");
		SceneManager.LoadScene ("Pacem2019");
	}
}
