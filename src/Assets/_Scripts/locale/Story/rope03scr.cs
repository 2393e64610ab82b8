/*
 * Rope that drops once the player is inside its trigger while moving downward. goDown sends it
 * down at 5 units/s, sets the UI to state 6, makes the hero goLeft then stopLeft, saves the time
 * and plays sound 1. After 0.5 s sofiti appears. At 3 s the lights come on: sound 2 plays,
 * darkness and the curtains are hidden, and both animations play.
 */
using UnityEngine;

public class rope03scr : MonoBehaviour
{
    public GameObject sofiti;
    public GameObject shtori;
    public GameObject darkness;

    public Animation anim;
    public Animation tv;

    private bool flag;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void goDown()
    {
        flag = true;
        GetComponent<Rigidbody2D>().velocity = Vector2.down * 5;
        Invoke("goSofiti", 0.5f);
        Invoke("goSvet", 3);
        StoryUIscr.instance.setUIstate(6);
        HeroScr.instance.goLeft();
        HeroScr.instance.stopLeft();
        StoryScr.instance.saveTime();
        SoundBarScr.instance.play(1);
    }

    /// <summary>
    /// The Stay callback fires every physics step while the player overlaps the trigger, so the
    /// drop still happens if the fall begins after entry.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        // flag is set in goDown, so the drop runs only once.
        if (flag)
        {
            return;
        }
        if (collision.tag == "Player")
        {
            // Only a negative y velocity, meaning the hero is falling, triggers the drop.
            if (HeroScr.instance.getRb().velocity.y < 0)
            {
                goDown();
            }
        }
    }

    public void goSofiti()
    {
        sofiti.SetActive(true);
    }

    public void goSvet()
    {
        SoundBarScr.instance.play(2);
        darkness.SetActive(false);
        shtori.SetActive(false);
        anim.Play();
        tv.Play();
    }
}
