/*
 * Six seconds after this object starts updating, it asks the GameManager to end the game every
 * frame; Z, X or C destroys the object.
 */
using UnityEngine;

public class DestroyEffect : MonoBehaviour {

    float destroyTime = 0;
    private void Update()
    {
		
        destroyTime += Time.deltaTime;
		if (destroyTime >= 6) {
			Debug.Log ("Destroying gameobject");
			FindObjectOfType<GameManager>().EndGame();
		}

        if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.C))
        {
			Destroy(transform.gameObject);
        }
    }
}
