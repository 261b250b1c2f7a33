/*
 * Start calls DrawBuilding, which finds the object named Ground, records its renderer bounds size
 * in the _ground fields and creates an empty pool dictionary. It then logs a diagonal series of
 * board positions starting from (-14000, -34000). If Ground is missing, it logs an error and stops
 * before creating the dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildingsWithScript : MonoBehaviour {

	public GameObject SkyScrapers_Group;
	private GameObject ground;
	public GameObject building_30u;
	public GameObject building_25u;
	public GameObject building_18u;
	public GameObject building_12u;
	public GameObject building_10u;

	private float _ground_x;
	private float _ground_y;
	private float _ground_z;
	private GameObject building_U12;

	public Dictionary<string, Queue<GameObject>> poolDictionary;

	private void DrawBuilding() {
		ground = GameObject.Find ("Ground");

		if (ground == null) {
			Debug.LogError ("SkyScrapers_Group were NULL!!");
			return; 
		}

		poolDictionary = new Dictionary<string, Queue<GameObject>> ();

		Vector3 v3_groundSize = getBounds (ground);
		Debug.Log ("Ground size X: " + v3_groundSize.x + " Y:" + v3_groundSize.y + " Z:" + v3_groundSize.z);

		_ground_x = v3_groundSize.x;
		_ground_y = v3_groundSize.y;
		_ground_z = v3_groundSize.z;


		int _counter = 0;
		float bound_building_30u_size_x;
		float bound_building_30u_size_Z;

		float cur_buding_board_x = -14000;
		float cur_buding_board_z = -34000;


		// The outer loop runs once (u is 0, then 30). Inside, the extra 123 plus the loop's 30
		// step u2 by 153 through 0, 153, 306 and on to 918, which is seven passes, each adding 2
		// to _counter.
		for (int u = 0; u < 10; u +=30) {
			for (int u2 = 0; u2 < 1000; u2 +=30) {
				bound_building_30u_size_x = u2 * 4;
				bound_building_30u_size_Z = u2 * 4;

				u2 += 123;

				_counter++;
				Debug.Log ("XXXXXX cur_pos_x: " + cur_buding_board_x + " cur_pos_y " + cur_buding_board_z +" COUNTER: " + _counter);

				// Each pass moves both coordinates by 8 times the u2 value it started with; at u2
				// 153, x goes from -14000 to -12776.
				cur_buding_board_z = cur_buding_board_z + (bound_building_30u_size_Z*2);
				cur_buding_board_x = cur_buding_board_x + (bound_building_30u_size_x*2);
				Debug.Log ("YYYYYcur_pos_x: " + cur_buding_board_x + " cur_pos_y " + cur_buding_board_z +" COUNTER: " + _counter);

				_counter++;
			}
			if (_counter >= 400) {
				break;
			}
		}
	}



	// Use this for initialization
	void Start () {
		DrawBuilding ();
	}

	Vector3 getBounds(GameObject go) {
		// Returns the world-space size of the object's renderer bounds, so the object needs a
		// Renderer component.
		return go.transform.GetComponent<Renderer>().bounds.size;
	}

	int randomizeSpace() {
		// Random.Range with int arguments excludes the maximum, so this always returns 0.
		return Random.Range(0,1);
	}

}
