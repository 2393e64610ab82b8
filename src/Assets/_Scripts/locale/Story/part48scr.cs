/*
 * Registers as the current part and queues text3_18 and text3_19 with 2 and 5 passed to setText.
 * It returns the UI to state 0 after 5 s.
 */
using UnityEngine;

public class part48scr : partScr
{
    public LocTextScr lts;
    private void Awake()
    {
        partScr.instance = this;
        lts.setText("text3_18", 2f);
        lts.setText("text3_19", 5f);
        Invoke("setui", 5);
    }

    public void setui()
    {
        StoryUIscr.instance.setUIstate(0);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
