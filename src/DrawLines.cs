using UnityEngine;

/// <summary>
/// Draws a line from the player to point 1 only while that point is off screen and at least 500
/// units from the player.
/// </summary>
public class DrawLines : MonoBehaviour {
    [SerializeField] private GameObject lineGeneratorPrefab = null;
    [SerializeField] private Transform player =null;

	private LineRenderer lRend = null;
	private Vector3 offset;

    void Start()
    {
        GameObject lineGenerator = Instantiate(lineGeneratorPrefab);
        lRend = lineGenerator.GetComponent<LineRenderer>();
		offset = new Vector3(player.transform.position.x,player.transform.position.y +3,player.transform.position.z);
    }


	/// <summary>
	/// Index 1 is the target end, and index 0 is moved to the player each frame while the line is
	/// shown.
	/// </summary>
	public void setPoint2(Vector3 clientPosition) {
		lRend.SetPosition(1,clientPosition);
	}

    void Update()
    {
			setPoint2(FindObjectOfType<GameController>().getLanding_Pad().transform.position);
			// Screen pixels, so it is checked against Screen.width and Screen.height. z is depth in
			// front of the camera.
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(lRend.GetPosition(1));
//          if on screen (x and y within the screen and z in front of the camera ("-" behind it)
        if (screenPoint.z>0 &&  screenPoint.x>0 && screenPoint.x <Screen.width && screenPoint.y >0 && screenPoint.y<Screen.height) {
			lRend.enabled = false;
        } else
        {
//          if behing the camera than we want the point infront of it
            if (screenPoint.z < 0) {
                // A point behind the camera is mirrored so its direction reads as if it were in
                // front.
                screenPoint *= -1;
            }

//          tranform the x and y to makes sure there within the screen space 
            Vector3 v3_center = new Vector3(Screen.width, Screen.height, 0) / 2;
            screenPoint -= v3_center;

			if (Vector3.Distance(player.transform.position,lRend.GetPosition(1)) < 500) {
				lRend.enabled = false;
				return;
			}

lRend.SetPosition (0, player.transform.position);
				lRend.enabled = true;
        }
    }
}
