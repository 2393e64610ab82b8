/*
 * Door whose first child swings around the y axis as the player walks through the trigger. It uses
 * a state machine: 0 is idle, 1 follows the hero's x, 2 swings past to a fixed overshoot, 3 eases
 * back to 0, and 4 rests. Entering the trigger again from any state except 1 restarts the
 * sequence. The angle steps are per frame, not scaled by time.
 */
using UnityEngine;

public class DoorHlopScr : MonoBehaviour
{
    private Transform tr;
    private float sx;
    /// <summary>
    /// Only the y component is ever changed.
    /// </summary>
    private Vector3 angle = Vector3.zero;
    private float ang;
    private int state;
    private bool isLeft;
    public AudioSource aus;
    /// <summary>
    /// Side offset applied to the hero's x. Its sign comes from the side the hero entered on.
    /// </summary>
    private float dx = 0.2f;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Re-entries are ignored while the door is already following the hero.
        if (state == 1)
        {
            return;
        }
        if (collision.tag == "Player")
        {
            if (aus!=null && MyConst.isSound)
            {
                aus.Play();
            }
            state = 1;
            // sx is the door's x from Awake. Entering from the left gives dx = +0.2 and positive
            // angles; entering from the right gives dx = -0.2.
            if (HeroScr.instance.getPlace().x < sx)
            {
                dx = 0.2f;
                isLeft = true;
            }
            else
            {
                dx = -0.2f;
                isLeft = false;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            state = 2;
        }
    }

    private void Awake()
    {
        tr = transform.GetChild(0);
        sx = tr.position.x;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (state == 1)
        {
            if (isLeft)
            {
                // The door stays shut until the hero is within 0.2 units of the pivot on its side.
                if (HeroScr.instance.getPlace().x + dx < sx)
                {
                    return;
                }
            }
            else
            {
                if (HeroScr.instance.getPlace().x + dx > sx)
                {
                    return;
                }
            }
            // Example: hero from the left at sx + 0.1 gives (0.1 + 0.2) * 200 = 60 degrees.
            ang = HeroScr.instance.getPlace().x + dx - sx;
            ang *= 200;
            angle.y = ang;
            tr.eulerAngles = angle;
        }
        if (state == 2)
        {
            // The overshoot target is -20 degrees after a left entry and +20 after a right entry.
            // MoveTowards lands exactly on the target, so the equality check ends the state.
            ang = -(dx * 100);
            angle.y = Mathf.MoveTowards(angle.y, ang, 6);
            tr.eulerAngles = angle;
            if (angle.y == ang)
            {
                state = 3;
            }
        }
        if (state==3)
        {
            // Eases back to closed at 4 degrees per frame. State 4 does nothing until the player
            // enters again.
            angle.y = Mathf.MoveTowards(angle.y, 0, 4);
            tr.eulerAngles = angle;
            if (angle.y == 0)
            {
                state = 4;
            }
        }
    }
}
