// SKELETON
using UnityEngine;

public class part33scr : partScr
{
    public void piano(string note)
    {
    }
}
