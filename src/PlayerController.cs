/*
 * Flies the player ship and runs its cockpit display. FixedUpdate samples the movement axes.
 * Update then moves and turns the transform from the speed, yaw and lift fields and refreshes the
 * text readouts. It also drains power while the ship hovers still and refills it while moving,
 * applies keyboard changes, eases lift and yaw back to zero after a key is released, and destroys
 * the ship after 10 seconds outside the map box. OnTriggerEnter decides between a landing and a
 * crash. Start must run first, since Update relies on the slider, panel and rigidbody it looks up.
 */
using UnityEngine;
using TMPro;
using System;
using System.Linq;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using UnityEngine.SceneManagement;

//player controller
public class PlayerController : MonoBehaviour
{

    // Public variables
    public GameObject ship;
    /// <summary>
    /// Fill image of the speed slider; slidersColors recolours it every frame from blue at
    /// standstill to green at maxSpeed.
    /// </summary>
    public Image Speed_Slider_Fill;
    /// <summary>
    /// Text fields set in the Inspector; Start and Update call SetText on them directly, so each
    /// must be assigned before the scene runs.
    /// </summary>
    public TextMeshProUGUI powerIndicator_TMP, player_Coordinates_TMP, messageBox_TMP, altitude_indicator_TMP, speed_indicator_TMP, lift_indicator_TMP, reputation_points_TMP, timeLeft_indicator_TMP, compass_Horizontal_TMP;

    // Private variables
    private Image panel;
    /// <summary>
    /// Set by KillPlayer; once true, Update stops moving the ship and the out-of-bounds timer stops
    /// calling KillPlayer again.
    /// </summary>
    private bool playerKilled;
    /// <summary>
    /// Forward speed in metres per second as shown on the HUD, kept between 0 and maxSpeed by the Q
    /// and E handlers; the Tab boost sets it straight to maxSpeed.
    /// </summary>
    private float speed;
    /// <summary>
    /// Per-frame speed gains chosen by the E key according to the current speed band. The selector
    /// starts at 0 and keeps its last value when speed falls in no band, so below 20 m/s on a fresh
    /// start the first press adds 0.9 per frame.
    /// </summary>
    private float[] increasementSpeed_array = {0.9f, 1.3f, 2f, 3f };
    /// <summary>
    /// Seconds accumulated toward the next power step; shared by the one-second drain while
    /// hovering and the 0.7-second refill while moving.
    /// </summary>
    private float powerCountDown_Timer = 0f;
    /// <summary>
    /// Set on the first idle frame, after which the drain in Update begins counting.
    /// </summary>
    private bool powerCountDown = false;
    private int increasementSpeed_selector;
    /// <summary>
    /// turnBack is true while gameInbounds finds the ship outside the map box; turnBackTimer counts
    /// those seconds and reaching 10 destroys the ship.
    /// </summary>
    private bool turnBack = false;
    private float turnBackTimer = 0f;
    /// <summary>
    /// True until Tab is first held, so the speed before a boost is stored once per press and
    /// restored when Tab is released.
    /// </summary>
    private bool tabOnFirstTime = true;
    /// <summary>
    /// Roll and pitch multipliers; LandingOn sets both to zero so axis input cannot turn a landed
    /// ship, and TakeOff restores them from the constants below.
    /// </summary>
    private float rotationSpeed = ship_rotationSpeed; // Rotation speed
    private float pitchSpeed = ship_pitchSpeed; // Vertical speed
    /// <summary>
    /// Amount added to or removed from speed_Horizontal each frame after A or D is released; it is
    /// not scaled by frame time, so from 20 the yaw reaches zero after 10 frames whatever the frame
    /// rate.
    /// </summary>
    private const float decrease_Horizontal_Yaw_smoother = 2f;
    /// <summary>
    /// Rate in m/s per second at which lift eases back to zero after W or S is released; from the
    /// 300 cap this takes 6 seconds.
    /// </summary>
    private const float lift_upDown_smoother = 50f;
    /// <summary>
    /// Vertical speed along the ship's own up axis, held within plus and minus maxSpeed_vertical by
    /// the W and S handlers.
    /// </summary>
    private float speed_UP_DOWN = 0;
    /// <summary>
    /// Flags that run the lift easing; releasing W sets lift_up and releasing S sets lift_down,
    /// each clearing the other.
    /// </summary>
    private bool lift_up = false;
    private bool lift_down = false;
    /// <summary>
    /// Arrow-key ramps that grow by 5 per step while their key acts and cap at 50; the up and down
    /// ramps fall back at 50 per second after release.
    /// </summary>
    private float speed_Input_UP = 0f;
    private float speed_Input_DOWN = 0f;
    private bool keyInput_UP = false;
    private bool keyInput_DOWN = false;
    private const float maxSpeed_Input_UP = 50f;
    private const float maxSpeed_InputDown = 50f;
    private const float inputDown_smoother = 50f;
    private const float Input_Up_smoother = 50f;
    private float speed_Input_RIGHT = 0f;
    private float speed_Input_LEFT = 0f;
    private bool keyInput_RIGHT = false;
    private bool keyInput_LEFT = false;
    private const float maxSpeed_Input_RIGHT = 50f;
    private const float maxSpeed_Input_LEFT = 50f;
    private const float input_RIGHT_smoother = 50f;
    private const float input_LEFT_smoother = 50f;
    /// <summary>
    /// Yaw rate in degrees per second applied about the ship's up axis, limited to plus or minus
    /// speed_horizontal_max.
    /// </summary>
    private float speed_Horizontal = 0f;
    /// <summary>
    /// Easing flags: releasing A sets the left one, which raises a negative yaw toward zero;
    /// releasing D sets the right one, which lowers a positive yaw toward zero.
    /// </summary>
    private bool decrease_Horizontal_Yaw_Left = false;
    private bool decrease_Horizontal_Yaw_Right = false;
    /// <summary>
    /// True while resting on a pad; it disables S, makes W call TakeOff, and keeps an idle landed
    /// ship from draining power.
    /// </summary>
    private bool landing = false;
    /// <summary>
    /// Speed before a Tab boost, put back when Tab is released or power runs out.
    /// </summary>
    private float speed_tmp = 0f;
    private bool speedDownKeyIsDown = false;
    /// <summary>
    /// Axis values sampled in FixedUpdate, already multiplied by the turn rate and the frame time;
    /// Update multiplies them by both again.
    /// </summary>
    public float verticalInput;
    public float horizontalInput;
    /// <summary>
    /// Whether a client is aboard; it picks the pad colour a landing must match and makes
    /// KillPlayer split reputation points.
    /// </summary>
    private bool clientIn = false;
    private string timeCounter = "";
    /// <summary>
    /// Top forward speed, also the divisor that maps speed to 0..1 for the slider colour.
    /// </summary>
    private const float maxSpeed = 1500f;
    private const float maxSpeed_vertical = 300f;
    /// <summary>
    /// Power starts at 100 and is shown as a number; idling lowers it by 1 per second, moving
    /// raises it by 1 per 0.7 seconds, and a Tab boost costs 1 per frame.
    /// </summary>
    private float power = 100;
    private const float speed_horizontal_max = 20f;
    private const float ship_rotationSpeed = 80f;
    private const float ship_pitchSpeed = 60f;
    private const float limit_x = 30f;
    private const float limit_y = 30f;

    /// <summary>
    /// Looked up by name in Start; Update writes the current speed into it each frame.
    /// </summary>
    private Slider speed_Slider;
    /// <summary>
    /// Together with timer, clears the coordinate text once, 2 seconds after the scene starts.
    /// </summary>
    private bool counterOn = true;
    private bool powerRecover = false;
    private float timer = 0;
    /// <summary>
    /// Toast state: the message is cleared once messageBoxToast_count reaches messageBoxToast_timer
    /// seconds.
    /// </summary>
    private float messageBoxToast_timer = 0;
    private float messageBoxToast_count = 0;
    private bool messageBoxToast = false;
    private float secondCounter = 0;
    /// <summary>
    /// Seconds left to reach a destination; while timeLeft_On is true Update subtracts frame time
    /// and shows an expiry text at zero.
    /// </summary>
    private float timeLeftToDestination;
    private bool timeLeft_On;
    //setup componetns
    private Rigidbody rigidbody;
    /// <summary>
    /// Collider of this object; its attached rigidbody gets gravity switched on and off by the
    /// power and landing logic.
    /// </summary>
    private Collider collider_gravity;


    /// <summary>
    /// Caches components, fills the HUD and starts the engine sound. It throws if no GameController
    /// is present or if objects named Speed_Slider or Red_Panel are missing, because the Find
    /// results are used without checks.
    /// </summary>
    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
        collider_gravity = GetComponent<Collider>();
        speedDownKeyIsDown = false;
        // Resets the global time scale to normal, so movement that multiplies by Time.deltaTime
        // runs at full rate.
        Time.timeScale = 1;

        GameController gameController = FindObjectOfType<GameController>();

        //setup all componenets to their values
        Debug.Log("Initializing Playercontroller");
        this.speed_Slider = GameObject.Find("Speed_Slider").GetComponent<Slider>();
        this.powerIndicator_TMP.SetText(power + "");
        this.lift_indicator_TMP.SetText("" + Mathf.Floor(speed_UP_DOWN));
        this.speed_indicator_TMP.SetText("speed: " + Mathf.Floor(speed) + " m/s");
        this.timeLeft_indicator_TMP.SetText(timeCounter);
        //Assigning the objects
        // Setting up critical tmp
        this.reputation_points_TMP.SetText(gameController.getReputation_points() + "");
        panel = GameObject.Find("Red_Panel").GetComponent<Image>();

        //null checks
        checkNull(this.powerIndicator_TMP, 1);
        checkNull(this.player_Coordinates_TMP, 2);
        checkNull(this.messageBox_TMP, 3);
        checkNull(this.altitude_indicator_TMP, 4);
        checkNull(this.speed_indicator_TMP, 5);
        checkNull(this.lift_indicator_TMP, 6);
        checkNull(this.reputation_points_TMP, 7);
        checkNull(this.timeLeft_indicator_TMP, 8);
        // Starts the ship sound through AudioManager; KillPlayer stops it.
        FindObjectOfType<AudioManager>().Play("ShipSound");
        // Checks early that the explosion prefab can be loaded from a Resources folder; KillPlayer
        // loads it again when the ship is destroyed.
        if (Resources.Load<GameObject>("Exploson1") == null)
        {
            Debug.LogError("Can't find exploson1 GameObject!");
        }


        // Shows the opening text for 3 seconds through the toast timer.
        this.messageBox_TMP_toast("Let's GO!!!", 3);
    }
    /// <summary>
    /// Shows a message that Update clears after the given seconds. A new toast replaces the text
    /// and restarts the count, so with time 3 the text disappears about 3 seconds after the latest
    /// call.
    /// </summary>
    public void messageBox_TMP_toast(string message, float time)
    {
        messageBox_TMP.SetText(message);
        messageBoxToast_timer = time;
        messageBoxToast_count = 0;
        messageBoxToast = true;
    }


    /// <summary>
    /// Logs which text field is missing by its index 1 to 8 from Start; it does not stop execution.
    /// </summary>
    private void checkNull(TextMeshProUGUI tmp, int v)
    {
        if (tmp == null)
        {
            Debug.Log("TextMeshProUGUI were NULL: " + v);
        }
    }

    /// <summary>
    /// Samples axes in the physics step, where Time.deltaTime is the fixed step. With axis 1 and a
    /// 0.02 s step, horizontalInput is 1 × 80 × 0.02 = 1.6; Update then turns 1.6 × 80 × its own
    /// frame time, about 2.1 degrees per frame at 60 fps.
    /// </summary>
    void FixedUpdate()
    {
        verticalInput = Input.GetAxis("Vertical") * pitchSpeed * Time.deltaTime;
        horizontalInput = Input.GetAxis("Horizontal") * rotationSpeed * Time.deltaTime;
    }
    /// <summary>
    /// Runs the per-frame order: move, timers, bounds check, HUD, power, key input, easing, then
    /// the out-of-bounds kill.
    /// </summary>
    void Update()
    {
        if (!playerKilled)
        {
            // Translate and Rotate work in the ship's local space, so forward speed follows the
            // nose and lift follows the ship's own up axis.
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            transform.Rotate(Vector3.up * speed_Horizontal * Time.deltaTime);
            transform.Translate((Vector3.up * speed_UP_DOWN) * Time.deltaTime);
            transform.Rotate(Vector3.back * horizontalInput * rotationSpeed * Time.deltaTime);
            transform.Rotate(Vector3.right * verticalInput * pitchSpeed * Time.deltaTime);

        }
        //messagebox toast
        if (messageBoxToast)
        {
            messageBoxToast_count += Time.deltaTime;
            if (messageBoxToast_count >= messageBoxToast_timer)
            {
                messageBox_TMP.SetText("");
                messageBoxToast = false;
            }
        }
        //timeleft
        if (timeLeft_On)
        {
            // The raw float is shown, with no rounding.
            timeLeftToDestination -= Time.deltaTime;
            timeLeft_indicator_TMP.SetText("" + timeLeftToDestination);
            if (timeLeftToDestination <= 0)
            {
                timeLeft_indicator_TMP.SetText("TIME EXPERIED");
                timeLeft_On = false;
            }
        }
        // Check is the player in game bounds
        gameInbounds();
        //update slider
        speed_Slider.value = speed;
        slidersColors();
        //update Player detail indicators
        this.altitude_indicator_TMP.SetText("alt: " + ((int)Math.Ceiling(transform.position.y)).ToString() + " m");
        // Lift and speed are floored for display, so 12.9 shows as 12 and −0.5 shows as −1.
        this.lift_indicator_TMP.SetText("lift: " + Mathf.Floor(speed_UP_DOWN) + " m/s");
        this.speed_indicator_TMP.SetText("speed: " + Mathf.Floor(speed) + " m/s");
        this.compass_Horizontal_TMP.SetText("HDG: " + Mathf.Floor(transform.eulerAngles.y));
        this.powerIndicator_TMP.SetText(power + "");
        // Idle power drain: runs only when the ship is airborne and speed is exactly 0. The first
        // such frame arms powerCountDown; after that each full second removes 1 power.
        if (!isLanding() && speed == 0)
        {
            if (powerCountDown == true)
            {
                powerCountDown_Timer += Time.deltaTime;
                if (powerCountDown_Timer > 1f)
                {
                    powerCountDown_Timer = 0;
                    power--;
                }
                // Shows the warning whenever power is a multiple of 6, such as 96 or 90, and
                // leaves the text in place afterwards.
                if (power % 6 == 0f)
                {
                    messageBox_TMP.SetText("Time to move! Fusion need movement");
                }
                // Below 97, that is after about 4 seconds of hovering from full power, physics
                // takes over: the body stops being kinematic, gets heavy drag and falls under
                // gravity.
                if (power < 97f)
                {
                    rigidbody.isKinematic = false;
                    rigidbody.drag = 10f;
                    collider_gravity.attachedRigidbody.useGravity = true;
                }

            }
            else
            {
                powerCountDown = true;

            }
        }
        //unfreeze
        if (speed >= 1)
        {
            // Moving again freezes the body back to kinematic and turns gravity off, so the
            // transform code alone moves the ship.
            if (GetComponent<Rigidbody>().isKinematic == false)
            {
                GetComponent<Rigidbody>().isKinematic = true;
                GetComponent<Collider>().attachedRigidbody.useGravity = false;

            }
            // Refill: 1 power every 0.7 seconds while moving, stopping at 100.
            if (power < 100f && powerRecover)
            {
                powerCountDown_Timer += Time.deltaTime;
                if (powerCountDown_Timer > 0.7f)
                {
                    powerCountDown_Timer = 0;
                    power++;
                }
                if (power == 100f)
                {
                    powerRecover = false;
                }
            }

            // Runs after the freeze above, so while moving with power below 97 the body ends the
            // frame non-kinematic with gravity on.
            if (power < 97f)
            {
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<Collider>().attachedRigidbody.useGravity = true;
            }
        }
        // Any movement with less than full power arms the refill. During a Tab boost this
        // alternates frames: power drops to 99, the next frame this arms recovery and Tab adds 1
        // back to 100 and disarms it, so power hovers near full.
        if (power < 100 && speed > 1)
        {
            powerRecover = true;
        }
        if (counterOn)
        {
            timer += Time.deltaTime;
            if (timer >= 2)
            {
                player_Coordinates_TMP.SetText("");
                counterOn = false;
            }
        }

        // Smooth jump for up
        // on key down
        if (Input.GetKey(KeyCode.UpArrow))
        {
            Debug.Log("UPDOWN arrow pressed");
            speed_Input_UP += 5f;
            if (speed_Input_UP >= maxSpeed_Input_UP)
            {
                speed_Input_UP = maxSpeed_Input_UP;
            }

        }
        // Releasing the down arrow starts easing for the down ramp and stops the up one; the
        // up-arrow release below does the reverse.
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            keyInput_DOWN = true;
            keyInput_UP = false;
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            speed_Input_DOWN += 5;
            if (speed_Input_DOWN >= maxSpeed_InputDown)
            {
                speed_Input_DOWN = maxSpeed_InputDown;
            }

        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            keyInput_UP = true;
            keyInput_DOWN = false;
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            speed_Input_LEFT += 5f;
            if (speed_Input_LEFT >= maxSpeed_Input_LEFT)
            {
                speed_Input_LEFT = maxSpeed_Input_LEFT;
            }
        }

        // Uses GetKeyDown, so the right ramp grows by 5 once per press, while the left ramp grows
        // every frame the key is held.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            speed_Input_RIGHT += 5f;
            if (speed_Input_RIGHT >= maxSpeed_Input_RIGHT)
            {
                speed_Input_RIGHT = maxSpeed_Input_RIGHT;
            }
        }
        // Ends a boost: restores the stored speed, re-arms the store for the next press and starts
        // power recovery.
        if (Input.GetKeyUp(KeyCode.Tab))
        {
            speed = speed_tmp;
            tabOnFirstTime = true;
            powerRecover = true;
        }
        //up and down controllers
        if (Input.GetKey(KeyCode.W))
        {
            // W on a pad first calls TakeOff, which restores turning and clears landing, then lift
            // builds by 5 per frame; 60 frames reach the 300 cap.
            if (isLanding())
            {
                TakeOff();
            }
            speed_UP_DOWN += 5;

            if (speed_UP_DOWN >= maxSpeed_vertical)
            {
                speed_UP_DOWN = maxSpeed_vertical;
            }
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            lift_up = true;
            lift_down = false;
        }
        // S only lowers lift while airborne.
        if (!isLanding())
        {
            if (Input.GetKey(KeyCode.S))
            {
                speed_UP_DOWN -= 5;

                if (speed_UP_DOWN <= -maxSpeed_vertical)
                {
                    speed_UP_DOWN = -maxSpeed_vertical;
                }
            }
            if (Input.GetKeyUp(KeyCode.S))
            {
                lift_down = true;
                lift_up = false;
            }
        }

        //controll horizontal drag or yaw
        if (Input.GetKey(KeyCode.A))
        {
            // Yaw changes by 15 per frame against a cap of 20, so the second frame of holding A or
            // D already reaches the cap.
            speed_Horizontal -= 15;

            if (speed_Horizontal <= -speed_horizontal_max)
            {
                speed_Horizontal = -speed_horizontal_max;
            }
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            decrease_Horizontal_Yaw_Left = true;
            decrease_Horizontal_Yaw_Right = false;
        }

        if (Input.GetKey(KeyCode.D))
        {
            speed_Horizontal += 15f;
            if (speed_Horizontal >= speed_horizontal_max)
            {
                speed_Horizontal = speed_horizontal_max;
            }
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            decrease_Horizontal_Yaw_Left = false;
            decrease_Horizontal_Yaw_Right = true;
        }
        if (Input.GetKey(KeyCode.E))
        {
            speedDownKeyIsDown = true;
            // Speed bands pick the gain: 20–400 m/s gives 1.3 per frame, 401–900 gives 2, 901–1500
            // gives 3. Speeds in the gaps, or below 20, reuse the previous choice; at 500 m/s, ten
            // frames add 20 m/s.
            if (speed >= speed_horizontal_max && speed < 400f)
            {
                increasementSpeed_selector = 1;
            }
            else if (speed >= 401f && speed < 900f)
            {
                increasementSpeed_selector = 2;
            }
            else if (speed >= 901f && speed <= maxSpeed)
            {
                increasementSpeed_selector = 3;
            }
            speed += increasementSpeed_array[increasementSpeed_selector];
            if (speed > maxSpeed) { speed = maxSpeed; }
        }
        if (Input.GetKey(KeyCode.Q))
        {

            speed -= 5;
            if (speed <= 0) { speed = 0; }
        }
        // Tab boost while not recovering: stores the pre-boost speed once, then each held frame
        // costs 1 power and sets speed to maxSpeed. When power reaches 0 the old speed returns and
        // recovery starts, after which holding Tab adds 1 power per frame until 100.
        if (Input.GetKey(KeyCode.Tab))
        {
            if (tabOnFirstTime)
            {
                speed_tmp = speed;
            }
            if (!powerRecover)
            {
                if (tabOnFirstTime)
                {
                    speed_tmp = speed;
                    tabOnFirstTime = false;
                }
                power--;
                if (power <= 0)
                {
                    speed = speed_tmp;
                    powerRecover = true;
                    // Leaves Update early on the frame power empties, so easing and the
                    // out-of-bounds check wait until the next frame.
                    return;
                }
                else
                {
                    speed = maxSpeed;
                }
            }
            else
            {
                power++;
                if (power >= 100)
                {
                    powerRecover = false;
                }
            }
        }


        // Smoothers
        if (lift_up)
        {
            // Eases lift toward zero at 50 per second and snaps it to exactly 0; if lift is
            // already zero or below when this starts, the first frame clears it.
            speed_UP_DOWN -= lift_upDown_smoother * Time.deltaTime;
            if (speed_UP_DOWN <= 0f)
            {
                lift_up = false;
                speed_UP_DOWN = 0f;
            }
        }
        if (lift_down)
        {
            // Mirror of the above for a negative lift after S is released.
            speed_UP_DOWN += lift_upDown_smoother * Time.deltaTime;
            if (speed_UP_DOWN >= 0f)
            {
                lift_down = false;
                speed_UP_DOWN = 0f;
            }
        }

        // The arrow ramps decay at 50 per second once their release flag is set, ending at exactly
        // 0.
        if (keyInput_UP)
        {
            speed_Input_UP -= Input_Up_smoother * Time.deltaTime;
            if (speed_Input_UP <= 0f)
            {
                keyInput_UP = false;
                speed_Input_UP = 0f;
                Debug.Log("KEY UP Smoother END");

            }
        }

        if (keyInput_DOWN)
        {
            speed_Input_DOWN -= inputDown_smoother * Time.deltaTime;
            if (speed_Input_DOWN <= 0f)
            {
                keyInput_DOWN = false;
                speed_Input_DOWN = 0f;
                Debug.Log("KEY UP Smoother END");

            }
        }
        if (keyInput_RIGHT)
        {
            speed_Input_RIGHT -= input_RIGHT_smoother * Time.deltaTime;
            if (speed_Input_RIGHT <= 0f)
            {
                keyInput_RIGHT = false;
                speed_Input_RIGHT = 0f;
                Debug.Log("KEY Right Smoother END");

            }
        }

        if (keyInput_LEFT)
        {
            speed_Input_LEFT -= input_LEFT_smoother * Time.deltaTime;
            if (speed_Input_LEFT <= 0f)
            {
                keyInput_LEFT = false;
                speed_Input_LEFT = 0f;
                Debug.Log("KEY Left Smoother END");
            }
        }
        // Yaw easing steps by a fixed 2 per frame, not per second, and snaps to 0 once the sign
        // flips.
        if (decrease_Horizontal_Yaw_Left)
        {
            speed_Horizontal += decrease_Horizontal_Yaw_smoother;

            if (speed_Horizontal >= 0f)
            {
                decrease_Horizontal_Yaw_Left = false;
                speed_Horizontal = 0;
            }
        }
        if (decrease_Horizontal_Yaw_Right)
        {
            speed_Horizontal -= decrease_Horizontal_Yaw_smoother;
            if (speed_Horizontal <= 0f)
            {
                Debug.Log("Slowding DONE RIGHT! " + speed_Horizontal);
                decrease_Horizontal_Yaw_Right = false;
                speed_Horizontal = 0;
            }
        }

        //turnBack is on, ship is OOB!
        if (turnBack)
        {
            // Counts seconds outside the map box; the count is zeroed each time the ship crosses
            // back out, so returning inside and leaving again starts a fresh 10 seconds.
            turnBackTimer += Time.deltaTime;
            if (turnBackTimer >= 10f && !playerKilled)
            {
                messageBox_TMP.SetText("turnBAAAACK is killing player: " + turnBackTimer);
                Debug.Log("turnBAAAACK is killing player: " + turnBackTimer);

                KillPlayer(transform.GetComponent<Collider>());
            }
            // The counter is written into the time-left text while out of bounds.
            timeLeft_indicator_TMP.SetText("" + turnBackTimer); // weird hack 
        }

    }



    private void deacceleration(float speed_horizontal)
    {
        Debug.Log("speed_horizontal: " + speed_horizontal + " speed_horizontal_max " + speed_horizontal_max);
        speed_horizontal = Mathf.Clamp(speed_horizontal, 0f, speed_horizontal_max);
    }

    /** Simple slider color adjuster. */
    private void slidersColors()
    {
        // Maps speed onto a blue-to-green blend; at 750 m/s the fill is halfway between the two,
        // and Lerp clamps above maxSpeed.
        Speed_Slider_Fill.color = Color.Lerp(Color.blue, Color.green, speed / maxSpeed);
    }

    /** This method can be used to adjust the players speed*/
    public void adjustSpeed(float newSpeed)
    {
        // Sets speed without clamping to 0..maxSpeed.
        speed = newSpeed;
    }

    /**Return the object's speed*/
    public float getSpeed()
    {
        return speed;
    }

    /** Method to get player position and 
     * pass it to be displayed*/
    string playerPosition()
    {
        //confirmed that the answer is int and thats why its taken as string
        return "X: " + ((int)Math.Ceiling(transform.position.x)) + " Z: " + ((int)Math.Ceiling(transform.position.z));
    }

    /** Method that checks if the map had any border. Calculates the x and z plane full length and starts decelerating and warning player.*/
    void gameInbounds()
    {

        //basic check for x +
        if (transform.position.x >= 25000)
        {
            // Checks the box x from −20000 to 25000, z from −25000 to 40000 and height below
            // 37000, in that order with the first hit winning. Each hit shows the coordinates,
            // starts or continues the turn-back count and tints the panel, with height using a
            // stronger 0.6 alpha. Inside the box the count stops and the panel clears.
            player_Coordinates_TMP.SetText(" 1Out of game boundaries! Turn back! " + playerPosition());
            TurnBackOn();
            turnPanelRed(0.2f);
        }
        //basic check for z > 40 OR < -25
        else if (transform.position.z >= 40000 | transform.position.z <= -25000)
        {
            player_Coordinates_TMP.SetText(" 2Out of game boundaries! Turn back! " + playerPosition());
            TurnBackOn();
            turnPanelRed(0.2f);
        }
        //basic check for x -
        else if (transform.position.x <= -20000)
        {
            player_Coordinates_TMP.SetText(" 3Out of game boundaries! Turn back! " + playerPosition());
            TurnBackOn();
            turnPanelRed(0.2f);
        }
        //basic check for y +
        else if (transform.position.y >= 37000)
        {
            player_Coordinates_TMP.SetText(" Too high of game boundaries! Turn back! " + playerPosition());
            turnPanelRed(0.6f);
            TurnBackOn();
        }
        else
        {

            turnBack = false;
            turnPanelRed(0);
            player_Coordinates_TMP.SetText(playerPosition());
        }

    }
    /** Method that assigns the height for turn back player variable and change state to turn back = true!*/
    private void TurnBackOn()
    {
        // Zeroes the timer only on the frame the ship leaves the box, so repeated calls while
        // outside let it keep counting.
        if (!turnBack)
        {
            turnBackTimer = 0f;
        }
        turnBack = true;
    }
    /** Method that turn the panel Image Red. closer is the Red and on the edge*/
    private void turnPanelRed(float value)
    {
        // Changes only the alpha and writes only when it differs, so the log line appears on
        // changes rather than every frame.
        if (panel.color.a != value)
        {
            Color color = panel.color;
            color.a = value; // Set alpha (transparency)
            panel.color = color;
            Debug.Log("Panel color update: " + color.a + " value is: " + value);
        }
    }

    /** Method to immediatly stop the ship*/
    void fullStop()
    {
        // Zeroes the three movement speeds; the rigidbody is left as it is.
        speed = 0;
        speed_UP_DOWN = 0;
        speed_Horizontal = 0;
    }
    /*******************************************************************************************************************
   * 
   * LANDING SYSTEM
   * 
   */
    bool LandingOn(Collider other, Color color)
    {
        // Settles the ship on the pad whatever the result: stops forward and vertical motion,
        // zeroes the turn rates so axis input cannot rotate it, and levels its rotation. It then
        // reports whether the pad's material colour equals the given colour exactly; the pad needs
        // a Renderer.
        Debug.Log("Landging on: " + other.gameObject.tag);
        speed = 0;
        pitchSpeed = 0f;
        rotationSpeed = 0f;
        speed_UP_DOWN = 0;
        transform.rotation = Quaternion.Euler(0, 0, 0);
        Debug.Log("Landing detected");
        if (other.gameObject.GetComponent<Renderer>().material.color == color)
        {

            return true;

        }

        return false;


    }

    /**Method quickly print message to MessageBox_TMP 
     */
    public void setMessage(string message)
    {
        // Writes text without touching the toast state, so a toast still counting down will clear
        // this text when it expires.
        messageBox_TMP.SetText(message);
    }

        public void setMessage(string message, float sec)
    {
        messageBox_TMP.SetText(message);
    }

    /// <summary>
    /// Restores the turn rates that LandingOn zeroed and clears the landing flag.
    /// </summary>
    private void TakeOff()
    {
        Debug.Log("Take off");
        pitchSpeed = ship_pitchSpeed;
        rotationSpeed = ship_rotationSpeed;
        Debug.Log("Landing mode is off" + pitchSpeed + " rotationSpeed: " + rotationSpeed);
        setLanding(false);
    }

    public bool isLanding()
    {
        return landing;
    }

    /// <summary>
    /// Whatever the value, freezes the body as kinematic with no drag and no gravity, and shows the
    /// new flag in the message box.
    /// </summary>
    public void setLanding(bool landed)
    {
        landing = landed;
        messageBox_TMP.SetText("Landing?: " + landing);
        rigidbody.isKinematic = true;
        rigidbody.drag = 0f;
        collider_gravity.attachedRigidbody.useGravity = false;
    }
    /** Here we handle the landings on different objects
     */
    private void OnTriggerEnter(Collider other)
    {
        //Landing needs reduce in speed and time
        if (speed <= 50f && speed_UP_DOWN >= -500f)
        {
            // Any trigger touched faster than 50 m/s or sinking faster than 500 m/s destroys the
            // ship. Slower contacts matter only on objects whose tag contains landingpad in any
            // letter case; others are ignored.
            if (other.gameObject.tag.ToLower().Contains("landingpad"))
            {
                Debug.Log("Landging on: " + other.gameObject.tag);
                // Roll must be within 10 degrees of level; eulerAngles runs 0..360, so 355 passes
                // as −5 while 20 destroys the ship.
                if (transform.eulerAngles.z <= 10f || transform.eulerAngles.z >= 350f)
                {
                    setLanding(true);
                    // With a client aboard only a blue pad completes the trip and asks
                    // GameController for the next client; any other colour still lands but reports
                    // the wrong roof. Without a client, a yellow pad shows the success text and
                    // other colours land with only the landing message.
                    if (isClientIn())
                    {
                        if (LandingOn(other, Color.blue))
                        {
                            messageBox_TMP.SetText("Right roof. Nice landing!");
                            FindObjectOfType<GameController>().clientExited();
                            FindObjectOfType<GameController>().newClient();
                            return;
                        }

                        messageBox_TMP.SetText("Wrong roof!");
                        return;

                    }
                    else if (!isClientIn() && LandingOn(other, Color.yellow))
                    {
                        messageBox_TMP.SetText("Right roof. Nice landing!");
                        return;


                    }

                }
                else
                {
                    Debug.Log("Landing angle was bad! " + transform.eulerAngles.z);
                    KillPlayer(other);
                    return;
                }

            }

        }
        else
        {
            Debug.Log("Player destroyed: " + other.tag);
            KillPlayer(other);
        }

    }

    /** KILLS the player. 
     * After collision show the behind camera
     * Send sig to GameController to split reputationPoints
     * Setup "Can't find"
     * Prepare the locations and rotations for exploson
     * Play audio
     */
    public void KillPlayer(Collider collider)
    {
        // Stops the ship, switches to the behind camera, stops the ship sound and, if a client is
        // aboard, has GameController split reputation points. It then spawns the explosion prefab
        // at the ship's pose and plays the crash sound, or ends the game through GameManager if
        // the prefab cannot be loaded.
        playerKilled = true;
        fullStop();
        FindObjectOfType<CameraScript>().behindCamera_On();
        Debug.Log("Behind camera loaded");
        FindObjectOfType<AudioManager>().Stop("ShipSound");
        Debug.Log("Ship sound stopper");
        if (clientIn)
        {
            FindObjectOfType<GameController>().splitReputation_Points();
        }
        if (this == null) //just to be extra sure that this script is assigned to the Maincharacter
        {
            Debug.Log("Somehow playership has been destoyed!");
            FindObjectOfType<GameManager>().EndGame();
        }
        if (Resources.Load<GameObject>("Exploson1") != null)
        {

            GameObject explosonPrefab = Resources.Load<GameObject>("Exploson1");
            if (explosonPrefab == null)
            {
                Debug.Log("Can't find Exploson1");
                FindObjectOfType<GameManager>().EndGame();
            }
            speed = 0;
            Instantiate(explosonPrefab, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().Play("Crash");

        }
        else
        {

            Debug.Log("Can't explode the gameobject");
            FindObjectOfType<GameManager>().EndGame();
        }

    }

    //this method updates reputation_Points_TMP with recieving any points from GameController
    //however this method does not add Anything to the total points.
    public void updateReputationPoints_TMP(int reputationPoints)
    {

        this.reputation_points_TMP.SetText("" + reputationPoints);

    }

    /** This method is triggered on start from GameController to instantiate client within landingpad
     * we recieve the prefab object from GameController and pass it on.
     */
    public void setClient(GameObject client)
    {
        // Passes a non-null client on to GameController; null is only logged.
        if (client == null)
        {
            Debug.Log("This client is too drunk because it is NULL");
        }
        else
        {
            FindObjectOfType<GameController>().setClient(client);
        }
    }

    //getters and setters 
    public bool isClientIn()
    {
        return clientIn;
    }

    public void setClientIn(bool clientIn)
    {
        this.clientIn = clientIn;
    }

}
