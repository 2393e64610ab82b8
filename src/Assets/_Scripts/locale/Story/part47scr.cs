/*
 * Two-button choice scene. Update hands any touch beginning on b1 or b2 to that button's
 * Freedom47scr, which reports taps back through clk. A single tap schedules zabud after 0.05 s:
 * the tapped side slides in, the other is thrown out, the screen goes black and the story
 * restarts. A tap on the other button before zabud runs triggers megaclick instead. That saves 48
 * and runs a timed sequence ending in part 48.
 */
using UnityEngine;

public class part47scr : partScr
{
    public GameObject b1;
    public GameObject b2;
    public GameObject black;
    public GameObject glitch;
    public LocTextScr lts;

    private Vector3[] places = new Vector3[6];
    private GameObject[] gos = new GameObject[6];
    private BoxCollider2D bc1;
    private BoxCollider2D bc2;
    private Freedom47scr fr1;
    private Freedom47scr fr2;
    private Vector3 herPos;
    private int way;
    private bool flag;
    private int pbid;
    private bool block;
    private float time_for_change=0.2f;
    private float timer = 0.5f;
    private bool mc;

    private void Awake()
    {
        partScr.instance = this;
        bc1 = b1.GetComponent<BoxCollider2D>();
        fr1 = b1.GetComponent<Freedom47scr>();
        bc2 = b2.GetComponent<BoxCollider2D>();
        fr2 = b2.GetComponent<Freedom47scr>();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        foreach (Touch tch in Input.touches)
        {
            Vector3 vec = Camera.main.ScreenToWorldPoint(tch.position);
            // Only touches that begin on a collider are handed over. If the colliders overlap, one
            // touch can go to both.
            if (tch.phase == TouchPhase.Began)
            {
                if (bc1.OverlapPoint(vec))
                {
                    fr1.dd();
                    fr1.GetTouch(tch.fingerId);
                }
                if (bc2.OverlapPoint(vec))
                {
                    fr2.dd();
                    fr2.GetTouch(tch.fingerId);
                }
            }
        }
        herPos = HeroScr.instance.getPlace();
    }

    public void mixMas()
    {
        Vector3 vec;
        int num = 0;
        for (int i=0;i<gos.Length;i++)
        {
            // Fisher-Yates shuffle. Random.Range with int arguments excludes the maximum, so num
            // lies in i..5.
            num = Random.Range(i, gos.Length);
            vec = places[num];
            places[num] = places[i];
            places[i] = vec;
            gos[i].transform.position = vec;
        }
    }
    
    public void moveOn()
    {
        flag = true;
        for (int i = 0; i < gos.Length; i++)
        {
            gos[i].SetActive(true);
        }
    }

    public void win()
    {
        StoryUIscr.instance.setUIstate(0);
        StoryScr.instance.fastAct(48);
    }

    public void clk(int bid)
    {
        // block stays set after either outcome, so later taps are ignored.
        if (block)
        {
            return;
        }
        // Example: tap bid 4, then bid 5 within 0.05 s. flag is still set and pbid is 4, so
        // megaclick runs.
        if (flag && pbid!=bid)
        {
            megaclick();
        }
        pbid = bid;
        flag = true;
        // Each tap schedules its own zabud.
        Invoke("zabud", 0.05f);
    }

    private void zabud()
    {
        // After megaclick, any pending zabud calls do nothing.
        if (mc)
        {
            return;
        }
        
        lts.setText("text3_14");
        lts.setSort(100);
        Invoke("goblack", 0.5f);
        block = true;
        flag = false;
        // With pbid 4, fr1 slides in and fr2 is thrown; with any other id, the reverse.
        if (pbid==4)
        {
            fr1.goIn();
            fr2.goOut();
        } else
        {
            fr2.goIn();
            fr1.goOut();
        }
    }

    private void goblack()
    {
        black.SetActive(true);
        if (pbid == 4)
        {
            // Sound 8 for bid 4 and sound 7 otherwise, each with 1.0 passed to playAfter.
            SoundBarScr.instance.playAfter(8, 1.0f);
        }
        else
        {
            SoundBarScr.instance.playAfter(7, 1.0f);
        }
        // The restart comes 2 s after the black screen, 2.5 s after zabud.
        Invoke("rest", 2.0f);
    }

    public void rest()
    {
        StoryScr.instance.restart();
    }

    public void megaclick()
    {
        mc = true;
        block = true;
        StoryScr.instance.save(48);
        fr1.goIn();
        fr2.goIn();
        lts.setText("text3_15");
        // Timeline: text3_15 now, text3_16 with 5.5, glitch at 5 s, sound 9 at 7 s, part 48 at
        // 14.5 s.
        lts.setText("text3_16", 5.5f);
        SoundBarScr.instance.play(6);
        Invoke("glit", 5);
        Invoke("apl", 7);
        Invoke("nrxt", 14.5f);
    }

    public void apl()
    {
        SoundBarScr.instance.play(9);
    }

    public void glit()
    {
        glitch.SetActive(true);
    }

    public void nrxt()
    {
        SoundBarScr.instance.play(2);
        StoryScr.instance.fastAct(48);
    }
}
