/*
 * Lets the player drag this object with the mouse inside optional per-axis limits, using the same
 * drag math as MyMoveTrByMouseScr, and counts swings between the left and right ends of the x
 * range. From the seventh swing on, each swing plays skrip. After 12 swings the right limit
 * shrinks to -5.3, and a drag to the right of -5.5 plays upal and swaps this object for shelf2.
 * state 0 allows dragging and 1 stops it.
 */
using UnityEngine;

public class ShelfEEScr : MonoBehaviour
{
    public Vector2 minMaxX;
    public Vector2 minMaxY;
    private Vector3 vec;
    private Vector3 clkPos;
    private Vector3 startPos;
    private float dx, dy;
    private Transform tr;
    private int state;
    private int count;
    public GameObject shelf2;
    public AudioSource skrip, upal;
    private bool sleva = true;

    private void Awake()
    {
        tr = transform;
        startPos = tr.localPosition;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        clkPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        vec = tr.localPosition;
        startPos = tr.localPosition;
    }

    private void OnMouseDrag()
    {
        if(state == 0)
        {
            dy = clkPos.y - Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
            dx = clkPos.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x;

            // An axis whose min equals its max stays at its start value.
            if (minMaxX.x != minMaxX.y)
            {
                vec.x = startPos.x - dx;
            }
            else
            {
                vec.x = startPos.x;
            }
            if (minMaxY.x != minMaxY.y)
            {
                vec.y = startPos.y - dy;
            }
            else
            {
                vec.y = startPos.y;
            }

            // A (0,0) pair turns clamping off. With the equal-limits rule above, that also keeps
            // the axis fixed.
            if(minMaxX.x != 0 || minMaxX.y != 0)
            {
                if (vec.x < minMaxX.x)
                {
                    vec.x = minMaxX.x;
                }
                if (vec.x > minMaxX.y)
                {
                    vec.x = minMaxX.y;
                }
            }

            if (minMaxY.x != 0 || minMaxY.y != 0)
            {
                if (vec.y < minMaxY.x)
                {
                    vec.y = minMaxY.x;
                }
                if (vec.y > minMaxY.y)
                {
                    vec.y = minMaxY.y;
                }
            }

            // sleva is true while waiting for the right end. Coming within 0.5 of max counts one
            // swing, and coming within 0.5 of min re-arms it. Example: with minMaxX (-8,-4), a
            // swing counts above -4.5 and re-arms below -7.5.
            if (sleva)
            {
                if(vec.x > minMaxX.y - 0.5f)
                {
                    sleva = false;
                    count++;
                    if(count > 6)
                    {
                        skrip.Play();
                    }
                    if(count > 12)
                    {
                        // The narrower limit only takes effect from the next drag event, because
                        // this frame's clamp has already run.
                        minMaxX.y = -5.3f;
                    }
                }
            }
            else
            {
                if(vec.x < minMaxX.x + 0.5f)
                {
                    sleva = true;
                }
            }

            // Past 12 swings, any x to the right of -5.5 (reachable up to the new -5.3 limit) ends
            // the sequence; state 1 blocks further drag handling.
            if(count > 12 && vec.x > -5.5f)
            {
                upal.Play();
                state = 1;
                shelf2.SetActive(true);
                gameObject.SetActive(false);
            }
            
            tr.localPosition = vec;
        }
    }

    private void OnMouseUp()
    {
    }
}
