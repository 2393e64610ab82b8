/*
 * Keeps the latest instance in a static field and offers callers a network check and a microphone
 * level. startMic records into a looping one-second buffer at 44100 Hz.
 */
using UnityEngine;

public class AndBri : MonoBehaviour
{
    public static AndBri instance;
    private AudioClip mic;
    private float[] samples = new float[256];
    private float ema;

    private void Awake()
    {
        instance = this;
    }

    public bool isWifi()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public void startMic()
    {
        mic = Microphone.Start(null, true, 1, 44100);
    }

    public void stopMic()
    {
        Microphone.End(null);
    }

    public float getAmplitudeEMA()
    {
        // Adding mic.samples keeps the start index from going negative: at record position 100,
        // the index is (100 - 256 + 44100) % 44100 = 43944.
        mic.GetData(samples, (Microphone.GetPosition(null) - samples.Length + mic.samples) % mic.samples);
        float peak = 0;
        foreach (float s in samples)
        {
            peak = Mathf.Max(peak, Mathf.Abs(s));
        }
        ema = 0.6f * peak * 32767 / 2700 + 0.4f * ema;
        return ema;
    }
}
