/*
 * Touch button driven by part47scr. part47scr detects a touch beginning on this collider and calls
 * dd and GetTouch. This script then tracks that finger every frame. Sliding off the collider
 * releases the button without a click. Lifting the finger inside it calls clk, which reports sid
 * to part47scr and plays sound sid. goIn slides the button to (0, 1.5); goOut hands it to physics
 * and throws it.
 */
using UnityEngine;

public class Freedom47scr : MonoBehaviour
{
    public int sid;
    public Color clr;
    public part47scr ps;

    /// <summary>
    /// Child 0 must hold the SpriteRenderer and child 1 the TextMesh.
    /// </summary>
    private GameObject b;
    private TextMesh tm;
    private SpriteRenderer sr;
    private Vector3 ss;
    private BoxCollider2D bc;

    private Transform tr;
    private Touch tch;
    private bool flag;
    private bool pressed;
    private Vector3 vec;
    private int state;
    /// <summary>
    /// -1 until GetTouch assigns a finger.
    /// </summary>
    private int id = -1;

    private void Awake()
    {
        tr = transform;
        b = transform.GetChild(0).gameObject;
        tm = transform.GetChild(1).GetComponent<TextMesh>();
        bc = GetComponent<BoxCollider2D>();
        sr = b.GetComponent<SpriteRenderer>();
        // Original scale, restored by uu after the 1.1 press scale.
        ss = b.transform.localScale;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Input is ignored while the game is paused.
        if (Time.timeScale == 0)
        {
            return;
        }
        if (state == 1)
        {
            // Moves 0.2 units per frame. MoveTowards reaches x = 0 exactly, so the check ends
            // state 1.
            tr.position = Vector3.MoveTowards(tr.position, new Vector3(0,1.5f,0), 0.2f);
            if (tr.position.x == 0)
            {
                state = 0;
            }
        }
        if (flag)
        {
            // Refreshes the stored touch for the tracked finger. If that finger is missing this
            // frame, the previous frame's data is reused.
            foreach (Touch tch in Input.touches)
            {
                if (tch.fingerId == id)
                {
                    this.tch = tch;
                }
            }
            vec = Camera.main.ScreenToWorldPoint(this.tch.position);
            // Leaving the collider cancels the press with no click.
            if (!bc.OverlapPoint(vec))
            {
                flag = false;
                uu();
            }
            // A release inside the button counts as a click, and then the look is reset.
            if (tch.phase == TouchPhase.Ended)
            {
                flag = false;
                clk();
                uu();
            }
        }
    }

    public void dd()
    {
        sr.color = clr;
        b.transform.localScale = Vector3.one * 1.1f;
        tm.color = clr;
    }

    public void uu()
    {
        sr.color = Color.white;
        tm.color = Color.white;
        b.transform.localScale = ss;
    }

    public void clk()
    {
        ps.clk(sid);
        SoundBarScr.instance.play(sid);
    }

    public void GetTouch(int t)
    {
        flag = true;
        id = t;
    }

    public void goOut()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        // sid 4 is thrown left and up; any other sid is thrown right and up. The two spin in
        // opposite directions.
        if (sid == 4)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 7);
            GetComponent<Rigidbody2D>().angularVelocity = 50;
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(10, 7);
            GetComponent<Rigidbody2D>().angularVelocity = -50;
        }
    }

    public void goIn()
    {
        state = 1;
    }
}
