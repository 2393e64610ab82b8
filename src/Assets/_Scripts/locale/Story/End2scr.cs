/*
 * Second ending. The player's first entry starts an animation at the hero's spot, moves the hero
 * away, saves fin2 and switches the UI to state 2. zatem appears at 4.5 s and cam at 6.5 s.
 */
using UnityEngine;

public class End2scr : MonoBehaviour
{
    public GameObject anim;
    public GameObject cam;
    public GameObject zatem;

    private bool flag;
    private bool flag2;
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
        if (collision.tag=="Player")
        {
            if (flag)
            {
                return;
            }
            // Only the first player entry runs the sequence.
            flag = true;
            anim.SetActive(true);
            Invoke("zatuh", 4.5f);
            Invoke("cam2", 6.5f);
            StoryUIscr.instance.setUIstate(2);
            // The animation must be placed before setPlace moves the hero, or it would appear at
            // (200, 0).
            anim.transform.position = HeroScr.instance.getPlace();
            HeroScr.instance.setPlace(200, 0);
            PlayerPrefs.SetInt("fin2", 1);
        }
    }

    void zatuh()
    {
        zatem.SetActive(true);
    }

    void cam2()
    {
        cam.SetActive(true);
        flag2 = true;
    }
}
