/*
 * Writes MyConst.endTime, in seconds, to this object's TextMesh. It uses H:MM:SS when there is at
 * least one hour and M:SS otherwise. Example: 3725 gives 1:02:05, and 125 gives 2:05.
 */
using UnityEngine;

public class GameTimeScr : MonoBehaviour
{
    void Awake()
    {
        setTime();
    }

    public void setTime()
    {
        // The cast drops fractional seconds.
        int total = (int)MyConst.endTime;
        int secinmin = total % 60;
        int minutes = ((total / 60) % 60);
        int h = (total / 3600);

        string res;
        string secZero = string.Empty;
        string minZero = string.Empty;
        if (minutes < 10)
        {
            // This minute padding only appears in the hours format.
            minZero = "0";
        }
        if (secinmin < 10)
        {
            secZero = "0";
        }
        if (h > 0)
        {
            res = h.ToString() + ":" + minZero + minutes.ToString() + ":" + secZero + secinmin.ToString();
        }
        else
        {
            res = minutes.ToString() + ":" + secZero + secinmin.ToString();
        }

        GetComponent<TextMesh>().text = res;
    }
}
