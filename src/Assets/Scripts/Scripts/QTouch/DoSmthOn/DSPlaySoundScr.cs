/*
 * A DoSmthOnScr action that plays this object's AudioSource on doThis while MyConst.isSound is
 * true. id is ignored, and undoThis does nothing.
 */
using UnityEngine;

public class DSPlaySoundScr : DoSmthOnScr
{
    private AudioSource aus;

    private void Awake()
    {
        aus = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void doThis(int id)
    {
        if(MyConst.isSound)
            aus.Play();
    }

    public override void undoThis(int id)
    {
        
    }
}
