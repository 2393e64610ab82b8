/*
 * Runs story stages 18 to 24 from the hero's position and the device sensors on each physics step.
 * Stage 18 saves 19 once the hero is past x 69 and above y 4. Stage 22 saves 23 at y 36. In stage
 * 23, a change in Wi-Fi state from its value at entry activates 24. clkPreleft counts presses and
 * opens the blocks after the seventh.
 */
using UnityEngine;

public class part4scr : MonoBehaviour
{
    Vector3 vec;
    bool down;
    public LocTextScr toptext;
    public GameObject uiMes;
    int cadr;
    Vector3 xy;
    bool wifi;
    int preleftCounter;
    public GameObject rms;
    public GameObject blocks;

    // Start is called before the first frame update
    void Start()
    {
        // Start handles loading straight into stage 22 or 23. go3 and go4 do the same setup when
        // those stages are reached in play.
        if(StoryScr.instance.nowLevel == 22)
        {
            StoryUIscr.instance.setUIstate(3);
            toptext.setText("text1_14", 3);
        }
        if(StoryScr.instance.nowLevel == 23)
        {
            toptext.setText("text1_15");
            wifi = AndBri.instance.isWifi();
        }
    }

    void FixedUpdate()
    {
        if (StoryScr.instance.nowLevel < 18)
        {
            return;
        }
        xy = HeroScr.instance.getPlace();
        if (StoryScr.instance.nowLevel == 18 && xy.x > 69 && xy.y > 4)
        {
            StoryScr.instance.save(19);
        }
        if (StoryScr.instance.nowLevel == 19)
        {
            vec = Input.acceleration;
            // down follows the angle set below, so each tilt change fires only once.
            if (!down)
            {
                if(vec.x > 0.66f)
                {
                    HeroScr.instance.setAngle(1);
                    down = true;
                    StoryScr.instance.setAngel(1);
                }
                // While down is false, the hero gets x speed 4.8 at 76.3 and is always sent back
                // to (68.4, 3.5) with speed (10, 6) past 76.4.
                if(xy.x > 76.3f)
                {
                    HeroScr.instance.setXSpeed(4.8f);
                    if (xy.x > 76.4f)
                    {
                        SoundBarScr.instance.play(4);
                        HeroScr.instance.setPlace(68.4f, 3.5f);
                        HeroScr.instance.setSpeed(10, 6);
                    }
                }
            }
            else
            {            
                // Going back to angle 0 needs y below -0.65 with x at most 0.65. If the hero
                // passes 76.4 while down, the camera moves and 20 is saved.
                if (vec.y < -0.65f && vec.x <= 0.65f)
                {
                    HeroScr.instance.setAngle(0);
                    down = false;
                    StoryScr.instance.setAngel(0);
                }
                if(xy.x > 76.4f)
                {
                    CameraFollowScr.instance.setPlace(87f, 13.5f, 0);
                    StoryScr.instance.save(20);
                }
            }
        }
        if(StoryScr.instance.nowLevel == 20 && xy.x > 97)
        {
            // In stage 20, passing x 97 places the hero back at (77, 12.7).
            HeroScr.instance.setPlace(77, 12.7f);
        }
        if (StoryScr.instance.nowLevel == 22 && xy.y > 36)
        {
            StoryScr.instance.save(23);
            go4();
        }
        if (StoryScr.instance.nowLevel == 23)
        {
            // cadr counts physics steps in stage 23 and is never reset. From 60 on, the Wi-Fi
            // comparison runs every step.
            cadr++;
            if(cadr >= 60)
            {
                if (wifi != AndBri.instance.isWifi())
                {
                    StoryScr.instance.activ(24);
                    StoryScr.instance.save(24);
                }
            }
        }
    }

    public void go3()
    {
        StoryScr.instance.save(22);
        StoryUIscr.instance.setUIstate(3);
        toptext.setText("text1_14", 3);        
    }

    public void go4()
    {
        toptext.setText("text1_15");
        wifi = AndBri.instance.isWifi();
    }

    public void go5()
    {
    }

    public void clkPreleft()
    {
        preleftCounter ++;
        if(rms != null)
        {
            // Each press shakes rms if it is assigned. Every press past the sixth hides rms, shows
            // blocks, sets UI state 4 and plays sound 12.
            rms.GetComponent<RotationMovingScr>().stagger(0.8f, 2, 3);
        }
        if(preleftCounter > 6)
        {
            if(rms != null)
            {
                rms.SetActive(false);
            }
            blocks.SetActive(true);
            StoryUIscr.instance.setUIstate(4);
            SoundBarScr.instance.play(12);
        }
        else
        {
            SoundBarScr.instance.play(6);
        }
    }
}
