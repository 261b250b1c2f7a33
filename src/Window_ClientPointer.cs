/*
 * Places a UI pointer image at the screen position of a target given through setTarget, kept
 * inside the screen edges, and shows the distance to it in whole meters. Until a target is set,
 * Update does nothing. updateDistance refreshes the distance text on a timer: every 0.3 seconds
 * within 1000 units, every 0.5 seconds beyond.
 */
using UnityEngine;
using UnityEngine.UI;

public class Window_ClientPointer : MonoBehaviour
{
    public Image img;
    private Transform target;
    public Text meter;
    public Vector3 offset;

    float secondCounter = 0;
    private float waitTime;

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            // Half the image size is the margin the pointer's centre must keep from each screen
            // edge.
            float pointerWidth = (img.GetPixelAdjustedRect().width / 2);
            float pointerWidthRight = (Screen.width - pointerWidth);
            float pointerHeight = (img.GetPixelAdjustedRect().height / 2);
            float pointerHeightBot = (Screen.height - pointerHeight);
            Vector2 target_screen_pos = Camera.main.WorldToScreenPoint(
                       target.position + offset);

            // A negative dot product means the target lies behind this object's facing. The
            // pointer is then sent to the edge opposite the projected x: a projection left of
            // centre goes to the right edge.
            if (Vector3.Dot(target.position - transform.position, transform.forward) < 0)
            {
                if (target_screen_pos.x < Screen.width / 2)
                {
                    target_screen_pos.x = pointerWidthRight;
                }
                else
                {
                    target_screen_pos.x = pointerWidth;
                }
            }

            target_screen_pos.x = Mathf.Clamp(target_screen_pos.x, pointerWidth, pointerWidthRight);
            target_screen_pos.y = Mathf.Clamp(target_screen_pos.y, pointerHeight, pointerHeightBot);

            img.transform.position = target_screen_pos;

            updateDistance();
        }
    }

    private void refreshDistance()
    {
        meter.text = Mathf.Floor(Vector3.Distance(target.position, transform.position)) + " m";
    }

    private void updateDistance()
    {
        // One counter serves both range bands, so crossing 1000 units keeps the time already
        // accumulated.
        secondCounter += Time.deltaTime;
        if (Vector3.Distance(target.position, transform.position) <= 1000)
        {          
            if(secondCounter >= 0.3)
            {
                secondCounter = 0;
                refreshDistance();
            }           
        }
        else
        {
            if (secondCounter >= 0.5)
            {
                secondCounter = 0;
                refreshDistance();
            }
        }
    }

    internal void setTarget(Transform newTarget)
    {
        this.target = newTarget;
    }
}
