/*
 * Scrubs the "p35" animation from the input overrides. dR plays it forward, dL plays it backward,
 * and uL or uR pauses it. An audio clip follows by seeking to normalizedTime * 6.5 seconds,
 * playing at pitch 0.8 forward or -0.8 backward. Awake turns cam1 off and cam2 on and registers as
 * partScr.instance; doThis hands over to nextAnim.
 */
using UnityEngine;

public class part35scr : partScr
{
    private Animation anim;

    public GameObject cam1;
    public GameObject cam2;
    public GameObject nextAnim;
    public AudioSource aus;

    float tt = 6.5f;

    private void Awake()
    {
        anim = GetComponent<Animation>();
        cam1.SetActive(false);
        cam2.SetActive(true);
        partScr.instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        StoryUIscr.instance.BlockArrows(3);
    }

    // Update is called once per frame
    private void Update()
    {
       
    }

    public override void dL()
    {
        // Before reversing, a time at or past 0.96 is moved back to 0.95, so playback restarts
        // from inside the clip.
        if (anim["p35"].normalizedTime >= 0.96f)
        {
            anim["p35"].normalizedTime = 0.95f;
        }
        anim["p35"].speed = -1;
        goback();
    }

    public override void dR()
    {
        if (anim["p35"].normalizedTime < 0.01f)
        {
            // In the same way, forward play starts no earlier than 0.01.
            anim["p35"].normalizedTime = 0.01f;
        }
        anim["p35"].speed = 1f;
        gogo();
    }

    public override void uL()
    {
        anim["p35"].speed = 0;
        sstop();
    }

    public override void uR()
    {
        anim["p35"].speed = 0;
        sstop();
    }

    public void stop()
    {
        anim["p35"].speed = 0;
        sstop();
    }

    public void back()
    {
        anim["p35"].speed = 0;
        sstop();
    }

    public void gogo()
    {
        // Example: at normalizedTime 0.5 the audio seeks to 3.25 s and plays if that is below the
        // animation length. Otherwise it seeks to the length and does not play.
        if(anim["p35"].normalizedTime * tt < anim["p35"].length)
        {
            aus.time = anim["p35"].normalizedTime * tt;
        }
        else
        {
            aus.time = anim["p35"].length;
        }
        aus.pitch = 0.8f;
        if (anim["p35"].normalizedTime * tt < anim["p35"].length)
        {
            aus.Play();
        }
    }

    public void sstop()
    {
        aus.Stop();
    }

    public void goback()
    {
        if(anim["p35"].normalizedTime * tt > 0)
        {
            aus.time = anim["p35"].normalizedTime * tt;
            // A negative pitch plays the clip backward from the seek point, following the reversed
            // animation.
            aus.pitch = -0.8f;
            aus.Play();
        }     
    }

    public override void doThis(int did=0)
    {
        nextAnim.SetActive(true);
        gameObject.SetActive(false);
    }
}
