/*
 * Moves a skeleton toward the object named PlayerShip each frame, drives its Animator walk and
 * idle flags, and hands it over to the GameController once it reaches the ship. Start caches the
 * player and the Animator, which Update relies on. setWalkTowardPlayer and setNoMovement switch
 * between the approach mode and an arrived mode that schedules removal of this component. The
 * destination name is only stored and returned.
 */
using UnityEngine;

public class SkeletonWalking : MonoBehaviour
{
    private GameObject player;
    private Animator anim;
    private bool walkTowardPlayer = true;
    private bool arrivedToDestination = false;
    private bool noMovement = false;
    private string destinationName;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("PlayerShip");
        anim = GetComponent<Animator>();
    }
    /// <summary>
    /// The value is stored in arrivedToDestination, and the approach is always turned off. Passing
    /// true makes Update take the arrived branch; passing false leaves the skeleton doing nothing.
    /// </summary>
    public void setNoMovement(bool value)
    {
        this.arrivedToDestination = value;
        this.walkTowardPlayer = false;
    }

    /// <summary>
    /// This also clears arrivedToDestination, so the arrived branch cannot run until
    /// setNoMovement(true) is called again.
    /// </summary>
    public void setWalkTowardPlayer(bool value)
    {
        this.walkTowardPlayer = value;
        this.arrivedToDestination = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(walkTowardPlayer == true)
        {
            // Beyond 1000 units the skeleton does nothing. Within that range it turns to face the
            // player every frame.
            if ((Vector3.Distance(player.transform.position, transform.position)) < 1000)
            {
                Vector3 direction = (player.transform.position - transform.position);

                Debug.Log("My masterrrr! " + direction.magnitude);
                transform.LookAt(player.transform);
                // Flattening y makes the target rotation level. The Slerp then blends the tilted
                // LookAt result back toward level by a tenth each frame.
                direction.y = 0;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);

                // Walking happens only while the PlayerController reports landing; otherwise the
                // skeleton only turns.
                if (FindObjectOfType<PlayerController>().isLanding() == true)
                {
                    if (direction.magnitude < 50)
                    {
                        // Translate works in local space, so this moves 0.05 units per frame along
                        // the facing direction, not scaled by Time.deltaTime.
                        transform.Translate(0, 0, 0.05f);
                        anim.SetBool("isWalking", true);
                        anim.SetBool("isIdle", false);
                    }
                    // At 0.2 units or less the skeleton boards: it is parented and snapped to the
                    // ship, registered as the client, and deactivated, which stops Update for it.
                    if (direction.magnitude <= 0.2f) {
                        transform.parent = player.transform;
                        anim.SetBool("isIdle", false);
                        anim.SetBool("isWalking", false);
                        transform.position = player.transform.position;
                        FindObjectOfType<GameController>().clientEntered(true);
                        FindObjectOfType<GameController>().setClient(this.gameObject);
                        FindObjectOfType<AudioManager>().Play("DoorOpen");
                        walkTowardPlayer = false;
                        noMovement = true;
                        this.gameObject.SetActive(false);
                        return;
                    }
                    // This is the exact complement of the walking check, so between 50 and 1000
                    // units the skeleton stands idle facing the ship.
                    if (direction.magnitude >= 50)
                    {
                        anim.SetBool("isIdle", true);
                        anim.SetBool("isWalking", false);
                    }
                }
            }
        } else if(arrivedToDestination == true)
        {
            anim.SetBool("isIdle", false);
            anim.SetBool("isWalking", false);
            // Destroy removes this component, not the GameObject, after 10 seconds. Until then
            // Update repeats this call every frame.
            Destroy(this, 10);
            return;
        }
    }

    public string getDestinationName()
    {
        return this.destinationName;
    }

    public void setDestinationName(string destination)
    {
        this.destinationName = destination;
    }
}
