/*
 * Runs a level where balls must reach a finish zone. Finish triggers call come and goOut to count
 * the balls inside. At four, every ball gets onlySpeed, and mlgEnd appears 0.4 seconds later.
 * mlgended shows win text, then a second text four seconds on. After that, Escape saves 33003,
 * shrinks the panel and closes the level half a second later. The static instance is set in Awake
 * so that triggers can reach it.
 */
using UnityEngine;

public class SomeBollLevelScr : DoSmthOnScr
{
    public int count;
    public GameObject win;
    public LocTextScr lts;
    public BollScr[] bolls;
    public static SomeBollLevelScr instance;
    bool flag;
    bool flag2;
    public GameObject mlgEnd;

    private void Awake()
    {
        instance = this;
    }

    public override void doThis(int id)
    {
        gameObject.SetActive(true);
    }

    public override void undoThis(int id)
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        StoryUIscr.instance.setUIstate(6);
        HeroScr.instance.stopLeft();
    }

    // Update is called once per frame
    void Update()
    {
        if (flag2)
        {
            return;
        }
        // flag is set only once four balls are counted, and flag2 makes Escape work only once.
        if (flag && Input.GetKeyDown(KeyCode.Escape))
        {
            StoryScr.instance.save(33003);
            DopScr.instance.set64();
            flag2 = true;
            GetComponent<ScaleMovingScr>().speed = 0.3f;
            GetComponent<ScaleMovingScr>().changeTo(Vector3.zero);
            Invoke("goWin", 0.5f);
            SoundBarScr.instance.play(10);
        }
    }

    public void come()
    {
        if (flag)
        {
            return;
        }
        // After flag is set, come stops counting, but goOut still decrements.
        count++;
        if(count >= 4)
        {
            flag = true;
            for(int i=0;i< bolls.Length; i++)
            {
                bolls[i].onlySpeed();
            }
            Invoke("mlgStart", 0.4f);
        }
    }

    public void mlgended()
    {
        Invoke("ask", 4f);
        lts.setText("text1_73");
        win.SetActive(true);
        SoundBarScr.instance.play(14);
    }

    public void mlgStart()
    {
        mlgEnd.SetActive(true);
    }

    public void ask()
    {
        SoundBarScr.instance.play(14);
        lts.setText("text1_60");
    }

    public void goWin()
    {
        StoryUIscr.instance.setUIstate(0);
        gameObject.SetActive(false);
    }

    public void goOut()
    {
        count--;
    }
}
