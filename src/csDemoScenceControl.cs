/*
 * Shows one effect prefab at a time from AllEffect: X steps forward, Z steps back, both wrapping
 * around, and C respawns the current effect. The counter i is 1-based for the on-screen label, so
 * each array access uses i - 1. Every switch destroys the previous instance, then spawns the next
 * one at the prefab's own position and rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class csDemoScenceControl : MonoBehaviour {

    public GameObject[]AllEffect;
    int i;
    public Text Text;

    public Transform mg;
   GameObject MakedObject;
    void Start () {
        i =1;

        MakedObject = Instantiate(AllEffect[i-1], AllEffect[i-1].transform.position, AllEffect[i-1].transform.rotation);

        Text.text = "("+i+"/"+AllEffect.Length+") "+AllEffect[i-1].name;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.X))
        {
            // True while i is below Length; with 4 effects, i goes from 1 to 4 and the next press
            // wraps it to 1.
            if (i-1 <= AllEffect.Length - 2)
            {


                i++;
            }
            else{
                i = 1;
            }

            Destroy(MakedObject);
            MakedObject = Instantiate(AllEffect[i -1], AllEffect[i -1].transform.position, AllEffect[i-1].transform.rotation);
            Text.text = "(" + i + "/" + AllEffect.Length + ") " + AllEffect[i - 1].name;
            // Returning skips the Z and C checks, so only one action runs per frame.
            return;
        }
        
        if (Input.GetKeyDown(KeyCode.Z))
        {
            // At i 1, stepping back wraps to the last effect, where i equals Length.
            if (i-1>0)    
            { 
                
                i--;
            }
            else{
                i = AllEffect.Length ;
            }

            Destroy(MakedObject);
            MakedObject = Instantiate(AllEffect[i -1], AllEffect[i - 1].transform.position, AllEffect[i-1].transform.rotation);
            Text.text = "(" + i + "/" + AllEffect.Length + ") " + AllEffect[i - 1].name;
            return;
        }



        if (Input.GetKeyDown(KeyCode.C))
        {
            Destroy(MakedObject);
            MakedObject = Instantiate(AllEffect[i -1], AllEffect[i -1].transform.position, AllEffect[i-1].transform.rotation);
            Text.text = "(" + i + "/" + AllEffect.Length + ") " + AllEffect[i - 1].name;
        }
    }
}
