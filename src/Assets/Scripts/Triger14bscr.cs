/*
 * Level-13 trigger. On the player's first entry it shows two objects, sets two text lines with the
 * second delayed 2 seconds, and plays a sound. doThis saves 14 and moves the objects to y = -10
 * and y = 10. Awake registers it as partScr.instance.
 */
using UnityEngine;

public class Triger14bscr : partScr
{
    public LocTextScr lt;
    int state;
    public GameObject go1, go2;

    private void Awake()
    {
        partScr.instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(StoryScr.instance.nowLevel == 13)
        {
            // state 0 allows only the first entry; doThis sets it to 2.
            if (collision.tag == "Player" && state == 0)
            {
                state = 1;
                go1.SetActive(true);
                go2.SetActive(true);
                lt.setText("text1_3_3");
                lt.setText("text1_3_4", 2f);
                SoundBarScr.instance.play(22);
            }
        }
    }

    int i;

    public override void doThis(int did = 0)
    {
        StoryScr.instance.save(14);
        state2();
    }

    public void state2()
    {
        state = 2;
        go1.GetComponent<PositionMovingScr>().goTo(new Vector3(28.91f,-10f, 0), 0);
        go2.GetComponent<PositionMovingScr>().goTo(new Vector3(28.87f, 10f, 0), 0);
        if (go1.activeSelf)
        {
            SoundBarScr.instance.play(22);
        }        
    }
}
