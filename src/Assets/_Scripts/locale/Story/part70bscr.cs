/*
 * Start disables toDis, enables toEnab and hides power_door. doThis loads chapter0 for id 0 and
 * opens the menu 4 s later for id 1. lose plays sound 11, refreshes every light trigger, stops the
 * hero moving left and calls setHC with fixed values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class part70bscr : partScr
{
    private bool flag;
    public GameObject[] toDis;
    public GameObject[] toEnab;
    public GameObject power_door;
    public SvetTriggerScr[] svets;


    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < toDis.Length; i++)
        {
            toDis[i].SetActive(false);
        }
        for (int i = 0; i < toEnab.Length; i++)
        {
            toEnab[i].SetActive(true);
        }
        power_door.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (flag)
        {
            return;
        }
        flag = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void doThis(int did=0)
    {
        // The ids are checked independently. Any id other than 0 or 1 does nothing.
        if (did == 0)
        {
            SceneManager.LoadScene("chapter0");
        }
        if (did==1)
        {
            Invoke("goMenu", 4);
        }
    }

    public void goMenu()
    {
        StoryUIscr.instance.clkMenu(false);
    }

    public override void lose()
    {
        SoundBarScr.instance.play(11);
        // Every SvetTriggerScr in svets is refreshed.
        foreach (SvetTriggerScr svts in svets)
        {
            svts.refresh();
        }
        HeroScr.instance.stopLeft();
        StoryScr.instance.setHC(-30,39.7f,-20,41);
    }
}
