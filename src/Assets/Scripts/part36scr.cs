// SKELETON
using UnityEngine;

public class part36scr : partScr
{
    public void load38()
    {
    }
}
