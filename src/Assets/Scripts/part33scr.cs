/*
 * Appends each played note and calls StoryScr.fastAct(34) whenever the notes so far end with tune;
 * an empty tune matches on the first note.
 */
using UnityEngine;

public class part33scr : partScr
{
    // the notes to play, one after another
    public string tune;
    private string played = "";

    private void Awake()
    {
        partScr.instance = this;
    }

    public void piano(string note)
    {
        played += note;
        if (played.EndsWith(tune))
        {
            StoryScr.instance.fastAct(34);
        }
    }
}
