/*
 * Runs the passenger loop: it gathers the landing pads, picks one at random, spawns a client and a
 * beam there and paints its roof yellow. When boarding is reported, clientEntered moves the target
 * to a different random pad painted blue. clientExited then awards 1000 reputation points and
 * destroys the client. Each time the target changes, the previous pad's roof is set back to red,
 * and Window_ClientPointer is pointed at the new pad. Reputation is stored here and pushed to the
 * PlayerController's display.
 */
using TMPro;
using UnityEngine;

public class GameController : MonoBehaviour {
	[SerializeField] private GameObject cpu_Ship = null;
	private Material org_mat;
	[SerializeField] private TextMeshProUGUI coordinates_customer_TMP = null;
	private GameObject[] landingPads;
	private GameObject landingPad_current;
	private GameObject client;
	/// <summary>
	/// -1 means no pad has been picked yet, so the first draw in randomizeLandingPad is never
	/// retried.
	/// </summary>
	private int landingPad_value = -1;
	private int houses = 0;
	private Color mycolor;
	private bool landing;

	private int reputationPoints = 0;

	public GameObject getLanding_Pad() {
		return landingPad_current;
	}

	void Start() {
		Debug.Log ("GameController started");
		// Replaces the serialized reference with a scene lookup; if no object has that name, the
		// ?. yields null and the coordinate text is skipped later.
		coordinates_customer_TMP = GameObject.Find ("Customer_Coordinates_txt")?.GetComponent<TextMeshProUGUI>();
		if (coordinates_customer_TMP == null) {
			Debug.Log ("coordinates_customer textmeshprougui is no longer available or it is null!!!!!!!!!!!!!!!!!!!!!!");
		}


		bool subRun = false;
		Debug.Log ("Game constroller initializing");
		// FindGameObjectsWithTag returns an empty array rather than null when nothing has the tag,
		// so with no buildings the loop body never runs.
		GameObject[] buildings = GameObject.FindGameObjectsWithTag ("Building");
		if (buildings == null) {
			Debug.Log ("Can't find building gameobject");
			return;
		}
		foreach (GameObject building in buildings) {
			// The pad search does not depend on the building; it runs once per building until pads
			// turn up, then the loop breaks with houses set to the pad count.
			landingPads = GameObject.FindGameObjectsWithTag ("landingPad");

			if (landingPads.Length != 0) {
				Debug.Log ("There were landingpads: " + landingPads.Length);
				subRun = true;
			}
			if (subRun) {
				houses = landingPads.Length;
				Debug.Log ("There are houses: " + houses);
				break;
			}
		}

		// newClient indexes landingPads, so it has to come after the pad search.
		newClient ();



	}

	public int getReputation_points() {
		return reputationPoints;
	}

	public void splitReputation_Points() {
		if (reputationPoints > 2) {
			// reputationPoints / 2 is integer division, so 7 becomes 3 before Floor runs; a value
			// of 2 or less is kept.
			reputationPoints = (int)Mathf.Floor (reputationPoints / 2);
		}
	}

	public void setReputation_Points(int reputationPoints) {
		this.reputationPoints = reputationPoints;

		FindObjectOfType<PlayerController>().updateReputationPoints_TMP (this.reputationPoints);
	}

	public void increase_Reputation_Points(int points_gained) {
		reputationPoints += points_gained;
		// Unlike setReputation_Points, this checks that a PlayerController exists before updating
		// its display.
		if(FindObjectOfType<PlayerController>() != null) {
			FindObjectOfType<PlayerController>().updateReputationPoints_TMP (reputationPoints);
		} else {
			Debug.Log ("Can't update points because player does not exists!");
		}
	}

	public void clientExited() {
		increase_Reputation_Points (1000);
		FindObjectOfType<PlayerController> ().setClientIn (false);
		FindObjectOfType<PlayerController> ().messageBox_TMP_toast ("Thanks for the ride", 5.0f);
		Destroy (client);
	}

	public GameObject getClient() {
		return client;
	}

	bool createClient(GameObject landingPad) {
		// Renaming the loaded prefab to Client before Instantiate makes the spawned copy
		// Client(Clone), the name hasLandingPad_Client looks for.
		GameObject p_client = Resources.Load ("Client/Skeleton") as GameObject;
		if (landingPad != null && p_client != null) {
			p_client.name = "Client";
			Vector3 lpbsize = landingPad.GetComponent<Renderer> ().bounds.size;

			Debug.Log ("YEEEE something works!: " + lpbsize.y);



			// Removes any beam already in the scene, so only the beam over this pad remains.
			GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
			foreach (GameObject beam in beams) {
				Destroy (beam);
			}
			GameObject go_client_beam = Resources.Load ("Client_Beam") as GameObject;
			// The client is placed half the pad's bounds height above the pad's pivot and becomes
			// the pad's child, which is how hasLandingPad_Client finds it.
			GameObject clientInstance = Instantiate (p_client, new Vector3 (landingPad.transform.position.x, landingPad.transform.position.y + lpbsize.y /2, landingPad.transform.position.z), Quaternion.identity);
			clientInstance.transform.parent = landingPad.transform;
			// The beam appears 10 * 32 = 320 units above the pad.
			Instantiate (go_client_beam, new Vector3 (landingPad.transform.position.x, landingPad.transform.position.y + 10 * 32, landingPad.transform.position.z), Quaternion.identity);
			Debug.Log ("Client created? " + (p_client != null));
			setClient (clientInstance);
		} else {
			if (landingPad == null) {
				Debug.Log ("Can't instantiate lpt");
			}

			if (p_client == null) {
				Debug.Log ("Can't instantiate client");
			}

			return false;
		}
		return true;
	}

	public bool hasLandingPad_Client() {
		// Transform.Find searches direct children only, so the client must still be parented to
		// the current pad.
		if (landingPad_current.transform.Find ("Client(Clone)") != null) {
			return true;
		}
		return false;
	}

	public void clientDestination() {
		Debug.Log ("clientDestination");
		GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
		foreach (GameObject beam in beams) {
			Destroy (beam);
		}

		Debug.Log ("clientDestination red");
		// The pad where the client boarded goes back to red before the destination is drawn.
		setRoofColor(landingPad_current, Color.red);

		// randomizeLandingPad rejects the previous index, so the destination is a different pad
		// from the pickup pad.
		int lpt_rand = randomizeLandingPad ();


		landingPad_current = landingPads [lpt_rand];
		GameObject go_client_beam = Resources.Load ("Client_Beam") as GameObject;
		Instantiate(go_client_beam , new Vector3(landingPad_current.transform.position.x, landingPad_current.transform.position.y +10*32, landingPad_current.transform.position.z), Quaternion.identity);
		FindObjectOfType<Window_ClientPointer> ().setTarget (landingPad_current.transform);
		if (landingPad_current == null) {
			Debug.Log ("Landing pad is null!!!!!");
			return;
		}
		Debug.Log ("clientDestination yellow");

		setRoofColor (landingPad_current, Color.blue);
	}

	public float getClientDistance() {
		// Returns only the client's world x position.
		return client.transform.position.x;
	}

	public void newClient() {
		Debug.Log ("newClient - Creating New Coordinates");
		int lpt_rand = randomizeLandingPad ();
		// On the first call landingPad_current is still null, so setRoofColor only logs and no
		// roof is reset.
		setRoofColor(landingPad_current, Color.red);
		Debug.Log ("Roof color were resetted");


		landingPad_current = landingPads [lpt_rand];
		// The pad becomes the target and turns yellow whether or not createClient succeeds.
		createClient (landingPad_current);

		Debug.Log ("newClient yellow");
		setRoofColor (landingPad_current, Color.yellow);


		// The coordinate text and the pointer target update only if the text object was found in
		// Start.
		if (coordinates_customer_TMP != null) {
			coordinates_customer_TMP.text = "House name: " + landingPad_current.name + "\nX: " + landingPad_current.transform.position.x + "\nHeight: " + landingPad_current.transform.position.y + "\nZ: " + landingPad_current.transform.position.z;
			FindObjectOfType<Window_ClientPointer>().setTarget(landingPad_current.transform);
		}
	}

	int randomizeLandingPad() {
		// Range with ints excludes the maximum, giving an index from 0 to Length - 1; with three
		// pads and a last pick of 1, a draw of 1 is retried until 0 or 2 comes up.
		int randomize = Random.Range (0, landingPads.Length);
		if (randomize == landingPad_value) { // checks if the randomize number is equal with old random number to avoid getting the same pad again
			do {
				randomize = Random.Range (0, landingPads.Length);
			} while (randomize == landingPad_value);
		}
		landingPad_value = randomize;
		return randomize;
	}



	//change roof color of current landing pad
	public void setRoofColor(GameObject landingPad, Color color) {
		if (landingPad != null) {
			// Renderer.material gives this renderer its own material instance, so only this pad's
			// colour changes, not other objects that share the material.
			Material mat = landingPad.GetComponent<Renderer> ().material;
			mat.SetColor ("_Color", color); //Renderer part only
		} else {
			Debug.Log ("Landing Pad were null!"); 
		}
	}

	public void setClient(GameObject client) {
		this.client = client;
	}

	public void clientEntered(bool entered) {
		// Boarding picks the new destination at once, so the pickup pad is no longer current while
		// the client rides.
		FindObjectOfType<PlayerController> ().setClientIn (entered);
		FindObjectOfType<PlayerController> ().messageBox_TMP_toast ("Client has been boarded", 3.0f);
		clientDestination ();
	}
}
