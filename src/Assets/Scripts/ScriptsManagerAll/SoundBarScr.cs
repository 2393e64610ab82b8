/*
 * Plays the scene's numbered sounds, gated by MyConst.isSound, either at once, after a delay or
 * with a swinging pitch. playAfter queues ids, and Invoke then calls playLater, which plays the
 * oldest queued id. Only one sound swings at a time: playSwing replaces swingId and leaves the
 * previous sound at its last pitch.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundBarScr : MonoBehaviour
{
    public static SoundBarScr instance;
    public AudioSource[] sounds;
    private Queue<int> later = new Queue<int>();
    private int swingId = -1;
    private float swingSpd, swingMin, swingMax;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (swingId < 0)
        {
            return;
        }
        float step = swingSpd * Time.deltaTime;
        // MyFunc.swing may change step through ref. When step comes back with the sign opposite to
        // swingSpd, the direction flips for the following frames.
        sounds[swingId].pitch = MyFunc.swing(sounds[swingId].pitch, swingMin, swingMax, ref step);
        if (step * swingSpd < 0)
        {
            swingSpd *= -1;
        }
    }

    public void play(int id)
    {
        if (MyConst.isSound)
        {
            sounds[id].Play();
        }
    }

    public void playAfter(int id, float delay)
    {
        later.Enqueue(id);
        Invoke("playLater", delay);
    }

    public void playLater()
    {
        play(later.Dequeue());
    }

    // the pitch swings between min and max, spd a second
    public void playSwing(int id, float spd, float min, float max)
    {
        swingId = id;
        swingSpd = spd;
        swingMin = min;
        swingMax = max;
        sounds[id].pitch = min;
        play(id);
    }
}
