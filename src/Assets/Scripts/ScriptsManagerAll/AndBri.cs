// SKELETON
using UnityEngine;

public class AndBri : MonoBehaviour
{
    public static AndBri instance;
    public bool isWifi()
    {
        return false;
    }

    public void startMic()
    {
    }

    public void stopMic()
    {
    }

    public float getAmplitudeEMA()
    {
        return 0;
    }
}
