/*
 * Plays the menu or game music from one AudioSource, on an object kept across scene loads, and
 * stores the latest one woken in instance. setMusic swaps the clip only when it differs, stopping
 * the old one first. continuePlay starts playback only when nothing is playing, so asking again
 * for the music already on keeps its place.
 */
using UnityEngine;

public class MusicScr : MonoBehaviour
{
    public static MusicScr instance;
    public AudioClip menuMusic, gameMusic;
    private AudioSource aus;
    private float needPitch = 1;
    private float pitchSpeed;

    private void Awake()
    {
        instance = this;
        aus = GetComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (pitchSpeed > 0)
        {
            // pitchSpeed is a change per frame, not per second: at 0.01, the pitch goes from 1 to
            // 0.5 in 50 frames.
            aus.pitch = Mathf.MoveTowards(aus.pitch, needPitch, pitchSpeed);
        }
    }

    public void playMenu()
    {
        setMusic(menuMusic);
        continuePlay();
    }

    public void playGame()
    {
        setMusic(gameMusic);
        continuePlay();
    }

    public void setMusic(AudioClip clip)
    {
        if (aus.clip == clip)
        {
            return;
        }
        aus.Stop();
        aus.clip = clip;
    }

    public void continuePlay()
    {
        if (!aus.isPlaying)
        {
            aus.Play();
        }
    }

    public void clean()
    {
        aus.Stop();
        aus.clip = null;
    }

    public void stop()
    {
        aus.Stop();
    }

    // speed 0: at once, else this much a frame
    public void setPitch(float pitch, float speed = 0)
    {
        needPitch = pitch;
        pitchSpeed = speed;
        if (speed == 0)
        {
            aus.pitch = pitch;
        }
    }
}
