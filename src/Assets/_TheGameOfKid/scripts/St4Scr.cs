// SKELETON
using UnityEngine;

public class St4Scr : MonoBehaviour
{
    public void load7()
    {
    }

    public void load8()
    {
    }

    public void load9()
    {
    }

    public void load10()
    {
    }

    public void load11()
    {
    }

    public void load7001()
    {
    }

    public void areyougoback()
    {
    }

    public void brokenOne(string name)
    {
    }

    public void warning()
    {
    }

    public void stage9()
    {
    }

    public void clkPause2()
    {
    }

    public void clkResume2()
    {
    }
}
