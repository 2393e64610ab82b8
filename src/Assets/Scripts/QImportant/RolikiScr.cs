/*
 * Moves the first child of this object between two resting spots to show whether sound (isSound
 * true) or music is on, read from the MyConst flags. Awake and OnEnable snap the child into place
 * through setState, with no animation. click starts a two-leg move that Update drives: a fast leg
 * at spd1 past the target, then a slow leg at spd2 back onto it. State -1 means resting at down
 * (off) and 5 means resting at zero (on); 1–2 move down, 3–4 move up.
 */
using UnityEngine;

public class RolikiScr : MonoBehaviour
{
    private Transform tr;
    private int state;
    public bool isSound;
    /// <summary>
    /// Downward overshoot point is 1.5 × 0.8 = 1.2, so the child passes y = -1.2 before settling
    /// back at y = -1.
    /// </summary>
    private float dy = 1.5f;
    public float spd1 = 0.1f;
    public float spd2 = 0.02f;

    private void Awake()
    {
        tr = transform.GetChild(0);

        if(isSound)
        {
            if(MyConst.isSound)
            {
                setState(1);
            }
            else
            {
                setState(0);
            }
        }
        else
        {
            if(MyConst.isMusic)
            {
                setState(1);
            }
            else
            {
                setState(0);
            }
        }
    }

    void OnEnable()
    {
        if (isSound)
        {
            if (MyConst.isSound)
            {
                setState(1);
            }
            else
            {
                setState(0);
            }
        }
        else
        {
            if (MyConst.isMusic)
            {
                setState(1);
            }
            else
            {
                setState(0);
            }
        }
    }

    // Update is called once per frame
    public void Update()
    {
        if(state == 1)
        {
            tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.down * dy * 0.8f, spd1);
            
            // MoveTowards returns the target itself once it is within one step, so this test is
            // reached and the slow leg begins.
            if(tr.localPosition == Vector3.down * dy * 0.8f)
            {
                state = 2;
            }
        }
        
        if(state == 2)
        {
            tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.down, spd2);

            if (tr.localPosition == Vector3.down)
            {
                state = -1;
            }
        }

        if (state == 3)
        {
            // The upward leg overshoots to y = 0.2, then state 4 eases it back to zero.
            tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.up * 0.2f, spd1);

            if (tr.localPosition == Vector3.up * 0.2f )
            {
                state = 4;
            }
        }

        if (state == 4)
        {
            tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.zero, spd2);

            if (tr.localPosition == Vector3.zero)
            {
                state = 5;
            }
        }
    }

    /// <summary>
    /// Any nonzero value counts as on; state -1 leaves Update with nothing to move.
    /// </summary>
    public void setState(int new_state)
    {
        if(new_state == 0)
        {
            state = -1;
            tr.localPosition = Vector3.down;
        }
        else
        {
            tr.localPosition = Vector3.zero;
            state = 5;
        }
    }

    public void click()
    {
        // States -1, 1 and 2 (off or going off) start the upward move, and 3, 4 and 5 start the
        // downward one, so a click mid-move reverses from the current position.
        if(state < 3)
        {
            state = 3;
        }
        else
        {
            state = 1;
        }
    }
}
