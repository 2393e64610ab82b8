/*
 * Sets this object's AudioSource volume from how far the object moved since the last frame, along
 * x or, when dy is set, along y. The source is muted while MyConst.isSound is false. Each frame
 * the volume moves toward distance × vol by at most spd. When that target is below 0.02 and the
 * volume is under 0.33, the rate becomes spd × del.
 */
using UnityEngine;

public class ShelfSoundScr : MonoBehaviour
{
    private AudioSource aus;
    public float del;
    private Transform tr;
    public bool dy;

    public float vol = 0.8f;
    public float spd = 0.01f;

    private void Awake()
    {
        tr = transform;
        aus = GetComponent<AudioSource>();

        oldx = tr.position.x;
        if (dy)
        {
            oldx = tr.position.y;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private float dx;

    private float oldx;

    // Update is called once per frame
    void Update()
    {
        if(!MyConst.isSound)
        {
            if(!aus.mute)
            {
                aus.mute = true;
            }
            // Returning here skips the oldx update, so the first frame after unmuting measures
            // movement over the whole muted span.
            return;
        }

        if(aus.mute)
        {
            aus.mute = false;
        }

        dx = tr.position.x - oldx;
        dx = Mathf.Abs(dx);
        if (dy)
        {
            dx = tr.position.y - oldx;
            dx = Mathf.Abs(dx);
        }
        float c = spd;
        // Example: with vol 0.8, a move of 0.01 gives a target of 0.008 (< 0.02); at volume 0.2
        // the step becomes spd × del.
        if(dx * vol < 0.02f && aus.volume < 0.33f)
        {
            c = spd * del;
        }

        aus.volume = Mathf.MoveTowards(aus.volume, dx * vol, c);
        oldx = tr.position.x;
        if (dy)
        {
            oldx = tr.position.y;
        }
    }
}
