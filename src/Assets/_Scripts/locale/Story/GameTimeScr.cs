using UnityEngine;

public class GameTimeScr : MonoBehaviour
{
    void Awake()
    {
        setTime();
    }

    public void setTime()
    {
        int ff = (int)MyConst.endTime;
        int secinmin = ff % 60;
        int minutes = ((ff / 60) % 60);
        int h = (ff / 3600);

        string res;
        string zerozero = string.Empty;
        string zero = string.Empty;
        if (minutes < 10)
        {
            zero = "0";
        }
        if (secinmin < 10)
        {
            zerozero = "0";
        }
        if (h > 0)
        {
            res = h.ToString() + ":" + zero + minutes.ToString() + ":" + zerozero + secinmin.ToString();
        }
        else
        {
            res = minutes.ToString() + ":" + zerozero + secinmin.ToString();
        }

        GetComponent<TextMesh>().text = res;
    }
}
