/*
 * Moves the object sideways between x 20 and x 126 and reverses direction at each edge. It sends
 * the object back to y 900 when it drops below y 20, and logs collisions with objects named
 * skydrape or Player.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour {

    public float moveSpeed = 140;

    private Vector3 computerDirection = Vector3.left;

    private Vector3 moveDirection = Vector3.zero;

    private Vector3 newPosition = Vector3.zero;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Moves along computerDirection (left at first) at moveSpeed units per second.
        newPosition = computerDirection * (moveSpeed * Time.deltaTime);
        newPosition = transform.position + newPosition;
        // Clamping first lets the edge checks fire exactly at the bounds; at x 125 moving right by
        // 3, x clamps to 126 and the direction flips to left.
        newPosition.x = Mathf.Clamp(newPosition.x, 20, 126);

        if (newPosition.x >= 126)
        {
            newPosition.x = 126;
            computerDirection.x *= -1;
		} else if (newPosition.x <= 20) {
			newPosition.x = 20;
			computerDirection.x *= -1;
		}


        // Checks the position from before this frame's move, then lifts the new position to y 900.
        if (transform.position.y < 20)
        {
            Debug.Log("Bottom reached by ball");
			newPosition.y = 900;
			computerDirection.x *= 1;
        }
        transform.position = newPosition;



	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "skydrape")
			Debug.Log ("Colliding skydrape");
		if (collision.gameObject.name == "Player")
			Debug.Log ("Player hit!!!");
	}
}
