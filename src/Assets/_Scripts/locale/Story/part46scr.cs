/*
 * Microphone stage. Awake registers this as the current part, blocks hero movement for 3 s and
 * starts the mic. Nothing is measured until waitForAvacii, called from tbStartScr.func1, shows the
 * prompt and enables listening. When the smoothed amplitude passes 3.5, the mic stops, sound 3
 * plays, and 1.5 s later toDis is hidden and the story jumps to part 47.
 */
using UnityEngine;

public class part46scr : partScr
{
    private bool flag;
    public LocTextScr lts;
    public GameObject[] toDis;
    private float f;
    /// <summary>
    /// Starts true, so no readings are taken before the prompt.
    /// </summary>
    private bool flag2 = true;

    private void Awake()
    {
        partScr.instance = this;
        HeroScr.instance.blockMove = true;
        Invoke("unblockmove", 3);
        AndBri.instance.startMic();
    }

    public void unblockmove()
    {
        HeroScr.instance.blockMove = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (flag2)
        {
            return;
        }
        
        f = AndBri.instance.getAmplitudeEMA();

        if (f > 3.5f)
        {
            AndBri.instance.stopMic();
            flag = true;
            // Setting flag2 again makes the threshold fire only once.
            flag2 = true;
            SoundBarScr.instance.play(3);
            Invoke("go47", 1.5f);
        }
    }

    public void go47()
    {
        for (int i=0;i<toDis.Length;i++)
        {
            toDis[i].SetActive(false);
        }
        StoryScr.instance.fastAct(47);
    }

    private void OnDestroy()
    {
        // flag means the mic was already stopped by success. Otherwise it is stopped here.
        if (!flag)
        {
            AndBri.instance.stopMic();
        }
    }

    public void waitForAvacii()
    {
        lts.setText("text3_09");
        flag2 = false;
    }
}
